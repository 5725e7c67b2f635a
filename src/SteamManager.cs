using UnityEngine;

/// <summary>
/// Minimal Steam integration placeholder. Place once in your main scene (e.g. on an empty GameObject).
/// Steam initialization is disabled, so Initialized always reports false.
/// </summary>
[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
    /// <summary>
    /// Always false.
    /// </summary>
    public static bool Initialized => false;
}
