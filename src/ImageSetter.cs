/*
 * Empty component; its Start method runs but does nothing.
 */
using UnityEngine;

public class ImageSetter : MonoBehaviour
{
    private void Start()
    {
    }
}
