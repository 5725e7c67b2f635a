/*
 * Cycles a UI Image through a sprite array at a set rate, using two coroutines: a plain one from
 * StartAnimation, and an indefinite one started in Start and by ToggleAnimation. The indefinite
 * flag blocks StartAnimation while that mode runs. The stored handles prevent double starts and
 * tell OnEnable what to restart after reactivation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimatedImage : MonoBehaviour
{
    // animation fps rate

    public float fps = 10;
    // the sprites of the animation
    public Sprite[] sprites;

    private Image image;

    private Coroutine animateSpriteCoroutine;

    private Coroutine animateSpriteIndefiniteCoroutine;

    /// <summary>
    /// Set only while the indefinite coroutine runs; StartAnimation does nothing while it is true.
    /// </summary>
    private bool indefinite = false;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        StartAnimationIndefinitely();
    }

    // Unity stops coroutines when the object is deactivated; the handles kept from before
    // mark which animations were running, so they are started again here.
    void OnEnable()
    {
        if (animateSpriteIndefiniteCoroutine != null)
        {
            animateSpriteIndefiniteCoroutine = StartCoroutine(AnimateSpriteIndefinitely());
        }
        if (animateSpriteCoroutine != null)
        {
            animateSpriteCoroutine = StartCoroutine(AnimateSprite());
        }
    }

    public void StartAnimation()
    {
        if (!indefinite)
        {
            if (animateSpriteCoroutine == null)
            {
                animateSpriteCoroutine = StartCoroutine(AnimateSprite());
            }
        }
    }

    /// <summary>
    /// Uses unscaled time, so it keeps running when Time.timeScale is zero. The delay is read once,
    /// so a new fps applies only after a restart, and a restart begins again at the first sprite.
    /// </summary>
    private IEnumerator AnimateSprite()
    {
        int spriteIndex = 0;
        float delay = 1f / fps;
        float counter = 0f;

        while (true)
        {
            yield return new WaitForEndOfFrame();
            counter += Time.unscaledDeltaTime;
            if (counter >= delay)
            {
                image.sprite = sprites[spriteIndex];
                spriteIndex = (spriteIndex + 1) % sprites.Length;
                // Resetting to zero drops the leftover time: at fps 10 with 0.016 s frames, the
                // counter first passes 0.1 at 0.112, so sprites change about every 0.112 s.
                counter = 0f;
            }
        }
    }

    #region public

    public void StopAnimation()
    {
        if (animateSpriteCoroutine != null)
        {
            StopCoroutine(animateSpriteCoroutine);
            animateSpriteCoroutine = null;
        }
    }

    public void StartAnimationIndefinitely()
    {
        if (animateSpriteIndefiniteCoroutine == null)
        {
            indefinite = true;
            animateSpriteIndefiniteCoroutine = StartCoroutine(AnimateSpriteIndefinitely());
        }
    }

    /// <summary>
    /// Same stepping as AnimateSprite; only its handle and the indefinite flag set the two modes
    /// apart.
    /// </summary>
    private IEnumerator AnimateSpriteIndefinitely()
    {
        int spriteIndex = 0;
        float delay = 1f / fps;
        float counter = 0f;

        while (true)
        {
            yield return new WaitForEndOfFrame();
            counter += Time.unscaledDeltaTime;
            if (counter >= delay)
            {
                image.sprite = sprites[spriteIndex];
                spriteIndex = (spriteIndex + 1) % sprites.Length;
                counter = 0f;
            }
        }
    }

    public void StopAnimationIndefinitely()
    {
        if (animateSpriteIndefiniteCoroutine != null)
        {
            indefinite = false;
            StopCoroutine(animateSpriteIndefiniteCoroutine);
            animateSpriteIndefiniteCoroutine = null;
        }
    }

    public void ResetAnimation()
    {
        StopAnimation();
        StopAnimationIndefinitely();
        // Shows the first sprite only when the array has one, leaving the image unchanged
        // otherwise.
        if (sprites.Length > 0)
            image.sprite = sprites[0];
    }

    public void ToggleAnimation()
    {
        if (!indefinite)
        {
            StartAnimationIndefinitely();
        }
        else
        {
            StopAnimationIndefinitely();
        }
    }
    #endregion
}
