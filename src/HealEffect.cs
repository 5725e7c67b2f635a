using UnityEngine;

/// <summary>
/// Plays the heal sound once on spawn, then tracks HealController.unitToHeal every frame.
/// </summary>
public class HealEffect : MonoBehaviour
{
    private HealController healController;
    public AudioClip healSound;

    void Start()
    {
        healController = FindObjectOfType<HealController>();
        if (healController == null)
        {
            Debug.LogError("HealController not found in the scene!");
        }

        // Play the heal sound when the effect starts
        if (healSound != null)
        {
            SoundManager.Instance.PlaySound(healSound, AudioEnums.SoundCategory.SFX, 0.65f, false, false, 0, false);
        }
    }

    void Update()
    {
        if (healController != null && healController.unitToHeal != null)
        {
            // Tracks the latest target, so a heal firing before this effect ends moves it to the
            // new unit.
            transform.position = healController.unitToHeal.position;  // Follow the healed unit
        }
    }

    public void DestroySelf()
    {
        // The parent is referenced since the current object is a child of the flash object
        // This way the coroutine keeps running (and is not interruped by destroying the HealEffect itsel) 
        if (transform.parent != null)
        {
            // Destroying the parent also removes this effect, since children go with it.
            Destroy(transform.parent.gameObject);
        }
        else
        {
            // If somehow the heal effect has no parent, just destroy it normally.
            Destroy(gameObject);
        }
    }
}
