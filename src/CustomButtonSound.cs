/*
 * Holds per-button hover and click clips that UISoundController plays instead of its defaults,
 * falling back to the default when a clip is left null.
 */
using UnityEngine;

public class CustomButtonSound : MonoBehaviour
{
    public AudioClip hoverSound;
    public AudioClip clickSound;
}
