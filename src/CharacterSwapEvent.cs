using System;

/// <summary>
/// Static event system for character swaps.
/// </summary>
public static class CharacterSwapEvent
{
    public static event Action<string> OnCharacterSwap;
    
    /// <summary>
    /// Subscribers receive only the new character name; with no subscribers the call does nothing.
    /// </summary>
    public static void InvokeCharacterSwap(string newCharacterName)
    {
        OnCharacterSwap?.Invoke(newCharacterName);
    }
}
