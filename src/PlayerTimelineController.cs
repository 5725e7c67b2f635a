using UnityEngine;

/// <summary>
/// Toggles weight on animator layer index 1; the Animator must have at least two layers.
/// </summary>
public class PlayerTimelineController : MonoBehaviour
{
    Animator am;

    void Start()
    {
        am = GetComponent<Animator>();
    }


    void Update()
    {
    }

    /// <summary>
    /// Activates Layer 1 of the Animator (used during timeline playback)
    /// </summary>
    public void ActivateTimelineLayer()
    {
        if (am == null)
        {
            Debug.LogError("Animator component not found!");
            return;
        }

        // Weight 1 fully overrides the base layer for the bones that layer animates.
        am.SetLayerWeight(1, 1f);
    }

    /// <summary>
    /// Deactivates Layer 1 of the Animator
    /// </summary>
    public void DeactivateTimelineLayer()
    {
        if (am == null)
        {
            Debug.LogError("Animator component not found!");
            return;
        }

        am.SetLayerWeight(1, 0f);
    }
}
