/*
 * Initializes the Naninovel runtime when the scene starts, then enters adventure mode without
 * resetting state.
 */
using Naninovel;
using UnityEngine;

public class SetupGame : MonoBehaviour
{
    public Camera AdventureModeCamera;

    async void Start()
    {
        await RuntimeInitializer.InitializeAsync();
        
        await new SwitchToAdventureMode { ResetState = false }.ExecuteAsync();
    }
}
