/*
 * Flips the SpriteRenderer on this object horizontally each time ToggleFlip is called.
 */
using UnityEngine;

public class SpriteFlip : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void ToggleFlip()
    {
        spriteRenderer.flipX = !spriteRenderer.flipX;
    }
}
