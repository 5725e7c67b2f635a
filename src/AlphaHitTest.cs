/*
 * At Start, makes the sibling Image ignore pointer hits wherever pixel alpha falls below
 * alphaThreshold.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Image))]
public class AlphaHitTest : MonoBehaviour
{
    public float alphaThreshold = 0.1f; // Set your alpha threshold here

    void Start()
    {
        GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }
}
