/*
 * Caps the application's target frame rate at 60 once this component starts.
 */
using UnityEngine;

public class MaxFrameRate : MonoBehaviour
{
    private void Start()
    {
        Application.targetFrameRate = 60;
    }
}
