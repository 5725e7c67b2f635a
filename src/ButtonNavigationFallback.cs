using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Custom navigation fallback for a single Selectable. When this button has vanilla Navigation
/// = None on a direction (on the Button in Inspector), set the Fallback references here.
/// RewiredUINavigator will use these when the button is focused and Up/Down/Left/Right is pressed.
/// Add this component to each button that should have custom per-direction fallbacks (e.g. Applay, Lebel).
/// </summary>
[RequireComponent(typeof(Selectable))]
public class ButtonNavigationFallback : MonoBehaviour
{
    [Tooltip("Use when the Up navigation target is unavailable.")]
    [SerializeField] private Selectable fallbackOnUp;
    
    [Tooltip("Use when the Down navigation target is unavailable.")]
    [SerializeField] private Selectable fallbackOnDown;
    
    [Tooltip("Use when the Left navigation target is unavailable.")]
    [SerializeField] private Selectable fallbackOnLeft;
    
    [Tooltip("Use when the Right navigation target is unavailable.")]
    [SerializeField] private Selectable fallbackOnRight;

    [Tooltip("If set, used for any direction that has no specific fallback assigned.")]
    [SerializeField] private Selectable fallbackAnyDirection;

    /// <summary>
    /// Returns the configured fallback for the given direction, or null if none assigned.
    /// </summary>
    public Selectable GetFallback(RewiredUINavigator.NavigationDirection direction)
    {
        // A direction-specific fallback wins, and fallbackAnyDirection only fills directions left
        // empty. For example, with Up and Any both set, Up returns fallbackOnUp and Down returns
        // fallbackAnyDirection.
        Selectable primary = null;
        // Any direction outside these four cases gets only fallbackAnyDirection, or null.
        switch (direction)
        {
            case RewiredUINavigator.NavigationDirection.Up:    primary = fallbackOnUp; break;
            case RewiredUINavigator.NavigationDirection.Down:  primary = fallbackOnDown; break;
            case RewiredUINavigator.NavigationDirection.Left:  primary = fallbackOnLeft; break;
            case RewiredUINavigator.NavigationDirection.Right: primary = fallbackOnRight; break;
        }
        if (primary == null && fallbackAnyDirection != null)
            primary = fallbackAnyDirection;
        return primary;
    }

    /// <summary>
    /// Returns true if any fallback is configured.
    /// </summary>
    public bool HasAnyFallback()
    {
        // Lets a caller skip GetFallback entirely when nothing is configured.
        return fallbackOnUp != null || fallbackOnDown != null || fallbackOnLeft != null ||
               fallbackOnRight != null || fallbackAnyDirection != null;
    }
}
