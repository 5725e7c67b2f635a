/*
 * Each frame, writes the combat manager's current state and the global time scale into two
 * on-screen text fields.
 */
using UnityEngine;
using TMPro;

public class OnScreenDebug : MonoBehaviour
{
    public TextMeshProUGUI gameStateText;
    public TextMeshProUGUI timeScaleText;
    public CombatManager combatManager;

    void Update()
    {
        gameStateText.text = "Game State: " + combatManager.currentState.ToString();
        timeScaleText.text = $"\nTime Scale: {Time.timeScale}";
    }
}
