using UnityEngine;

public class TimeController : MonoBehaviour
{
    // Singleton pattern for easier access
    public static TimeController Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
    }

    // Function to pause the game
    public void PauseTime()
    {
        // Instead of directly setting Time.timeScale, use CombatManager to transition state
        if (CombatManager.instance != null)
        {
            // Overwrites previousState even if already paused, so calling this twice makes
            // ResumeTime return to PauseScreen.
            CombatManager.instance.previousState = CombatManager.instance.currentState;
            CombatManager.instance.ChangeState(CombatManager.GameState.PauseScreen);
            Debug.Log("Time Paused via ForcedSuspend state");
        }
        else
        {
            Debug.LogError("CombatManager instance not found!");
        }
    }

    // Function to resume the game
    public void ResumeTime()
    {
        if (CombatManager.instance != null)
        {
            // Resume to the previous state (which should typically be Gameplay)
            CombatManager.instance.ChangeState(CombatManager.instance.previousState);
            Debug.Log($"Time Resumed to previous state: {CombatManager.instance.previousState}");
        }
        else
        {
            Debug.LogError("CombatManager instance not found!");
        }
    }
}
