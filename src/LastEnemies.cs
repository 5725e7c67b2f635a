using UnityEngine;


/// <summary>
/// Final-phase controller. It turns off spawning and the HUD, then ends the scene when no tagged
/// enemy remains.
/// </summary>
public class LastEnemies : MonoBehaviour
{
    public GameObject enemySpawner;
    public GameObject dialogue3;
    public GameObject partyHUD; // Add reference to the Party HUD
    public GameObject combatManager;
    public BGMController bgmController; // Reference to the BGMController (nullable in testing scenarios)

    private Suspend suspendComponent;
    private DialogueTrigger dialogueTriggerComponent;
    private bool sceneEnded;

    void Start()
    {
        // Disable the enemy spawner at the start
        DisableEnemySpawner();

        // Disable the Party HUD at the start
        DisablePartyHUD();

        // Initialize dialogue component
        if (dialogue3 != null)
        {
            dialogueTriggerComponent = dialogue3.GetComponent<DialogueTrigger>();
        }
        else
        {
            Debug.LogError("dialogue3 GameObject is not assigned in the inspector.");
        }

        // Initialize combatManager script
        if (combatManager != null)
        {
            suspendComponent = combatManager.GetComponent<Suspend>();
        }
        else
        {
            Debug.LogError("combatManager GameObject is not assigned in the inspector.");
        }

        // bgmController is nullable in testing scenarios - guard references to it
        if (bgmController == null)
        {
            Debug.LogError("BGMController is not assigned in the inspector.");
        }
    }

    void Update()
    {
        // Once enemies are gone, EndScene runs a single time and checking stops.
        if (sceneEnded) return;
        CheckForEnemiesAndLoadScene();
    }

    void DisableEnemySpawner()
    {
        if (enemySpawner != null)
        {
            enemySpawner.SetActive(false); // Disable the spawner GameObject
            Debug.Log("Enemy spawner has been successfully disabled.");
        }
        else
        {
            Debug.Log("Enemy spawner is not assigned in the inspector.");
        }
    }

    void DisablePartyHUD()
    {
        if (partyHUD != null)
        {
            partyHUD.SetActive(false); // Disable the Party HUD GameObject
            Debug.Log("Party HUD has been successfully disabled.");
        }
        else
        {
            Debug.LogError("Party HUD is not assigned in the inspector.");
        }
    }

    void CheckForEnemiesAndLoadScene()
    {
        // Only objects tagged AirEnemy or GroundEnemy count. FindWithTag ignores inactive objects.
        GameObject airEnemy = GameObject.FindWithTag("AirEnemy");
        GameObject groundEnemy = GameObject.FindWithTag("GroundEnemy");

        // Check if no enemy of either kind remains
        if (airEnemy == null && groundEnemy == null)
        {
            Debug.Log("No active enemies found. Ending scene.");
            sceneEnded = true;
            EndScene();
        }
        else
        {
            Debug.Log("Active enemy found.");
        }
    }

    void EndScene()
    {
        // Trigger dialogue
        if (dialogueTriggerComponent != null)
        {
            dialogueTriggerComponent.TriggerDialogue();
        }
        else
        {
            Debug.LogError("DialogueTrigger component is not found on dialogue3 GameObject.");
        }

        // Force suspend state
        if (combatManager != null)
        {
            // Looked up on each call rather than cached, unlike Suspend.
            CombatManager combatManagerComponent = combatManager.GetComponent<CombatManager>();
            if (combatManagerComponent != null)
            {
                combatManagerComponent.ChangeState(CombatManager.GameState.ForcedSuspend);
                Debug.Log("Successfully changed to ForcedSuspend state");
            }
            else
            {
                Debug.LogError("CombatManager component not found on combatManager GameObject");
            }
        }
        else
        {
            Debug.LogError("Combat Manager GameObject is not assigned");
        }

        // Stop BGM - guard call as bgmController is nullable in testing scenarios
        if (bgmController != null)
        {
            bgmController.StopBGM();
            Debug.Log("BGM has been stopped.");
        }
        else
        {
            Debug.LogError("BGMController is not assigned, unable to stop BGM.");
        }
    }
}
