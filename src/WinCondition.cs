/*
 * Decides how a stage ends on a win, a loss or time over, and what the game-over button does
 * afterwards. Each Trigger method returns early once an end has been triggered or CombatManager
 * reports game over. Otherwise it records the condition, then runs an inspector-assigned
 * UnityEvent or falls back to a CombatManager.GameOver coroutine, some paths after endGameDelay.
 * Time over can instead keep the stage going with overtime spawning. HandleGameOverButton reads
 * the recorded condition to pick the button event, redirecting to a named script when
 * PlayerDataHolder asks for it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class WinCondition : MonoBehaviour
{
    private static WinCondition _instance;
    /// <summary>
    /// If none exists, this creates a bare WinCondition that has no configured events and no
    /// LevelingStat.
    /// </summary>
    public static WinCondition Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<WinCondition>();
                if (_instance == null)
                {
                    GameObject go = new GameObject("WinCondition");
                    _instance = go.AddComponent<WinCondition>();
                }
            }
            return _instance;
        }
    }

    private CombatManager combatManager;

    [Header("Customizable Events")]
    [SerializeField]
    private UnityEvent onWin;
    [SerializeField]
    private UnityEvent onTimeOver;
    [SerializeField]
    private UnityEvent onLose;

    [Header("Time Over Behavior")]
    [Tooltip("If true, time over ends the stage (time-over screen). If false, stage continues with overtime enemy spawning (CombatManager). Custom 'On Time Over' event always overrides this.")]
    [SerializeField]
    private bool endStageOnTimeOver = false;

    [Header("Button Action Events")]
    [SerializeField]
    private UnityEvent onWinButtonPressed;
    [SerializeField]
    private UnityEvent onLoseButtonPressed;
    [SerializeField]
    private UnityEvent onTimeOverButtonPressed;

    [Header("Delay Settings")]
    [SerializeField]
    private float endGameDelay = 2f;

    // AVG script name for consecutive losses
    private const string CONSECUTIVE_LOSS_AVG_SCRIPT_NAME = "CheatTips";

    // Game end condition tracking
    private enum GameEndCondition
    {
        None,
        Win,
        Lose,
        TimeOver
    }

    /// <summary>
    /// Read only by HandleGameOverButton, to choose which button event to run.
    /// </summary>
    private GameEndCondition currentCondition = GameEndCondition.None;
    private bool hasTriggeredEndGame = false;

    [SerializeField]
    private LevelingStat levelingStat;

    public static event System.Action OnWinTriggered;
    public static event System.Action OnLoseTriggered;

    /// <summary>
    /// True only after a win, a loss, or a time over with endStageOnTimeOver set. The custom
    /// time-over path and the overtime path leave it false.
    /// </summary>
    public bool HasGameEnded => hasTriggeredEndGame;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            // Destroys the duplicate's whole GameObject, including any other components on it.
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        // Cached once. When it is null the triggers still run, but the default sequences only log
        // an error.
        combatManager = CombatManager.instance;
        if (combatManager == null)
        {
            Debug.LogError("CombatManager not found in the scene! 😱");
        }
    }

    public void TriggerWin()
    {
        // Once hasTriggeredEndGame is set, later calls to any Trigger method do nothing until
        // ResetEndGameState is called.
        if (hasTriggeredEndGame || (combatManager != null && combatManager.isGameOver))
        {
            return;
        }

        hasTriggeredEndGame = true;
        currentCondition = GameEndCondition.Win;
        // Listeners run before enemies are destroyed and before either win path starts.
        OnWinTriggered?.Invoke();

        // Destroy all enemies and pickups before showing win screen
        DestroyEnemiesAndPickups();

        // Check if we have custom win event configured, otherwise use default
        if (onWin != null && onWin.GetPersistentEventCount() > 0)
        {
            // GetPersistentEventCount counts only listeners assigned in the inspector. Listeners
            // added with AddListener at runtime do not select this path.
            Debug.Log("Custom win event found, executing... 🎯");
            onWin.Invoke();
        }
        else
        {
            Debug.Log("Starting default win sequence... 🏆");
            // The custom win event runs at once, while this default path waits endGameDelay
            // seconds (2 by default) before CombatManager.GameOver.
            StartCoroutine(DelayedWinSequence());
        }
    }

    public void TriggerLose()
    {
        if (hasTriggeredEndGame || (combatManager != null && combatManager.isGameOver))
        {
            return;
        }

        hasTriggeredEndGame = true;
        currentCondition = GameEndCondition.Lose;
        OnLoseTriggered?.Invoke();

        if (onLose != null && onLose.GetPersistentEventCount() > 0)
        {
            Debug.Log("Custom lose event found, executing with delay... 💔");
            // The order is the reverse of win: the custom event waits endGameDelay, while the
            // default sequence below starts immediately. No enemies or pickups are destroyed on a
            // loss.
            StartCoroutine(DelayedLoseSequence());
        }
        else
        {
            Debug.Log("Executing default lose sequence... 😢");
            ExecuteLoseSequence();
        }
    }

    public void TriggerTimeOver()
    {
        if (hasTriggeredEndGame || (combatManager != null && combatManager.isGameOver))
        {
            return;
        }

        // The condition is recorded on every path, including overtime. A button press during
        // overtime therefore acts as time over, unless a later win or loss overwrites it.
        currentCondition = GameEndCondition.TimeOver;

        // If a custom On Time Over event exists, always use it (overrides endStageOnTimeOver)
        if (onTimeOver != null && onTimeOver.GetPersistentEventCount() > 0)
        {
            // This path and the overtime path leave hasTriggeredEndGame false, so TriggerWin,
            // TriggerLose or another TriggerTimeOver can still run afterwards.
            DestroyEnemiesAndPickups();
            Debug.Log("Custom time over event found, executing... ⏰");
            onTimeOver.Invoke();
        }
        else if (endStageOnTimeOver)
        {
            // End stage: time-over screen, no overtime spawning
            hasTriggeredEndGame = true;
            DestroyEnemiesAndPickups();
            Debug.Log("Time over: ending stage (End Stage On Time Over is true). ⌛");
            StartCoroutine(DelayedTimeOverSequence());
        }
        else
        {
            // Default: continue stage with overtime spawning
            if (combatManager != null)
            {
                // The stage continues, so enemies and pickups are left in place.
                combatManager.StartOvertimeSpawning();
                Debug.Log("Time over: starting overtime spawning (default). ⏰");
            }
            else
            {
                Debug.LogError("Cannot start overtime spawning: CombatManager is null! 😖");
            }
        }
    }

    public void HandleGameOverButton()
    {
        switch (currentCondition)
        {
            case GameEndCondition.Win:
                Debug.Log("Executing win button actions... 🎯");
                onWinButtonPressed?.Invoke();
                break;

            case GameEndCondition.Lose:
                // Check if player should be redirected to AVG script after consecutive losses
                if (PlayerDataHolder.ShouldRedirectToAVG())
                {
                    Debug.Log($"Consecutive loss threshold reached! Redirecting to AVG script: {CONSECUTIVE_LOSS_AVG_SCRIPT_NAME} 💔");
                    // The redirect is marked complete before the scene change starts, so it is
                    // recorded even when GameManager is missing and the fallback runs.
                    PlayerDataHolder.MarkAVGRedirectComplete();

                    // Load the AVG script via direct scene change (with loading screen but no map fade)
                    if (GameManager.Instance != null)
                    {
                        GameManager.Instance.SafeChangeSceneWithScriptAndFade(CONSECUTIVE_LOSS_AVG_SCRIPT_NAME);
                    }
                    else
                    {
                        Debug.LogError("GameManager.Instance is null! Cannot load AVG script.");
                        // Fallback to normal lose behavior
                        onLoseButtonPressed?.Invoke();
                    }
                    break;
                }

                // Normal lose behavior - goto map
                Debug.Log("Executing lose button actions... 💔");
                onLoseButtonPressed?.Invoke();
                break;

            case GameEndCondition.TimeOver:
                Debug.Log("Executing time over button actions... ⏰");
                onTimeOverButtonPressed?.Invoke();
                break;

            // None means no Trigger method has recorded a condition yet, or ResetEndGameState has
            // cleared it.
            default:
                Debug.LogWarning("No game end condition set! 😕");
                break;
        }
    }



    private IEnumerator DelayedWinSequence()
    {
        // WaitForSeconds uses scaled time, so this delay does not finish while Time.timeScale is
        // zero.
        yield return new WaitForSeconds(endGameDelay);
        
        if (combatManager != null)
        {
            StartCoroutine(combatManager.GameOver("win"));
            Debug.Log("Starting default GameOver coroutine for win. 🏆");
        }
        else
        {
            Debug.LogError("Cannot trigger win: CombatManager is null! 😖");
        }
    }

    private IEnumerator DelayedTimeOverSequence()
    {
        yield return new WaitForSeconds(endGameDelay);

        if (combatManager != null)
        {
            StartCoroutine(combatManager.GameOver("timeover"));
            Debug.Log("Starting default GameOver coroutine for time over. ⌛");
        }
        else
        {
            Debug.LogError("Cannot trigger timeover: CombatManager is null! 😖");
        }
    }

    private IEnumerator DelayedLoseSequence()
    {
        yield return new WaitForSeconds(endGameDelay);
        onLose?.Invoke();
        Debug.Log("Custom lose event triggered after delay. 💔");
    }

    private void ExecuteLoseSequence()
    {
        if (combatManager != null)
        {
            StartCoroutine(combatManager.GameOver("lose"));
            Debug.Log("Starting default GameOver coroutine for lose. 💔");
        }
        else
        {
            Debug.LogError("Cannot trigger lose: CombatManager is null! 😖");
        }
    }

    public void DestroyEnemiesAndPickups()
    {
        // First, disable LevelingStats to prevent level-ups during cleanup
        if (levelingStat != null)
        {
            // ResetEndGameState does not turn this back on.
            levelingStat.enabled = false;
            Debug.Log("LevelingStats has been disabled. 📊❌");
        }
        else
        {
            Debug.LogWarning("Couldn't disable LevelingStats: reference is null. 😕");
        }

        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        int airEnemiesDestroyed = 0;
        foreach (GameObject enemy in airEnemies)
        {
            // An enemy that has a BossDeathController, or sits under one, is kept. For example, a
            // boss part tagged GroundEnemy whose root holds the controller survives.
            if (HasBossDeathController(enemy))
            {
                continue;
            }

            Destroy(enemy);
            airEnemiesDestroyed++;
        }

        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        int groundEnemiesDestroyed = 0;
        foreach (GameObject enemy in groundEnemies)
        {
            if (HasBossDeathController(enemy))
            {
                continue;
            }

            Destroy(enemy);
            groundEnemiesDestroyed++;
        }

        GameObject[] pickups = GameObject.FindGameObjectsWithTag("Pickup");
        foreach (GameObject pickup in pickups)
        {
            // Pickups are destroyed without any boss check. Destroy takes effect at the end of the
            // frame, so the counts logged below are requested removals.
            Destroy(pickup);
        }

        Debug.Log($"Destroyed {airEnemiesDestroyed} air enemies, {groundEnemiesDestroyed} ground enemies, and {pickups.Length} pickups! 💥");
    }

    private bool HasBossDeathController(GameObject obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (obj.GetComponent<BossDeathController>() != null)
        {
            return true;
        }

        // Walks up to the scene root. For an enemy under an arm under a boss root that holds the
        // controller, this returns true on the second step.
        Transform parent = obj.transform.parent;
        while (parent != null)
        {
            if (parent.GetComponent<BossDeathController>() != null)
            {
                return true;
            }

            parent = parent.parent;
        }

        return false;
    }

    /// <summary>
    /// Clears only the two end-state fields. The disabled LevelingStat and any delayed sequence
    /// already running are left as they are.
    /// </summary>
    public void ResetEndGameState()
    {
        hasTriggeredEndGame = false;
        currentCondition = GameEndCondition.None;
    }

    // Helper method to check if custom lose event is configured
    public bool HasCustomLoseEvent()
    {
        // Uses the same persistent-listener test as the Trigger methods, so its answer matches the
        // path they would take.
        return onLose != null && onLose.GetPersistentEventCount() > 0;
    }

    // Helper method to check if custom win event is configured
    public bool HasCustomWinEvent()
    {
        return onWin != null && onWin.GetPersistentEventCount() > 0;
    }

    // Helper method to check if custom timeover event is configured
    public bool HasCustomTimeOverEvent()
    {
        return onTimeOver != null && onTimeOver.GetPersistentEventCount() > 0;
    }
}
