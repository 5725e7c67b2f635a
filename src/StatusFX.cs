/*
 * Toggles indicator GameObjects over an enemy, one per status type. Start hides all of them, so
 * none show until an effect calls ShowEffect.
 */
using UnityEngine;

public class StatusFX : MonoBehaviour
{
    public GameObject slowEffectSprite;
    public GameObject poisonEffectSprite;
    public GameObject burningEffectSprite;
    public GameObject stunEffectSprite;
    public GameObject vulnerableEffectSprite;

    void Start()
    {
        // A ShowEffect call made before Start runs is undone by this reset.
        HideAllEffects();
    }

    /// <summary>
    /// All five fields must be assigned in the inspector, since each is used without a null check.
    /// </summary>
    public void HideAllEffects()
    {
        slowEffectSprite.SetActive(false);
        poisonEffectSprite.SetActive(false);
        burningEffectSprite.SetActive(false);
        stunEffectSprite.SetActive(false);
        vulnerableEffectSprite.SetActive(false);
    }

    /// <summary>
    /// The checks are independent, so several indicators can be on at once; a type without a field
    /// here changes nothing.
    /// </summary>
    public void ShowEffect(StatusEffectType effect)
    {
        if(effect == StatusEffectType.Slow)
        {
            slowEffectSprite.SetActive(true);
        }
        if (effect == StatusEffectType.Burn)
        {
            burningEffectSprite.SetActive(true);
        }
        if (effect == StatusEffectType.Poison)
        {
            poisonEffectSprite.SetActive(true);
        }
        if (effect == StatusEffectType.Stun)
        {
            stunEffectSprite.SetActive(true);
        }
        if (effect == StatusEffectType.Vulnerable)
        {
            vulnerableEffectSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Hides only the named indicator, leaving any others shown.
    /// </summary>
    public void HideEffect(StatusEffectType effect)
    {
        if (effect == StatusEffectType.Slow)
        {
            slowEffectSprite.SetActive(false);
        }
        if (effect == StatusEffectType.Burn)
        {
            burningEffectSprite.SetActive(false);
        }
        if (effect == StatusEffectType.Poison)
        {
            poisonEffectSprite.SetActive(false);
        }
        if (effect == StatusEffectType.Stun)
        {
            stunEffectSprite.SetActive(false);
        }
        if (effect == StatusEffectType.Vulnerable)
        {
            vulnerableEffectSprite.SetActive(false);
        }
    }
}
