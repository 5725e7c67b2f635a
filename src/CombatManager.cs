using System.Collections;
using System.Collections.Generic;
using Naninovel;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CombatManager : MonoBehaviour
{
    public static CombatManager instance; //singleton

    public enum GameResult
    {
        None,
        Win,
        Lose,
        TimeOver
    }

    // Current game result
    public GameResult currentGameResult { get; private set; }

    public enum GameState
    {
        Gameplay,       // Normal gameplay state
        RogueChoice,    // Level up / item choice state
        Paused,        // Pause menu state
        GameOver,       // Game over state
        Dialogue,        // Dialogue state (when we're in some sort of dialogue with another character)
        PauseScreen,   //Pause Screen state
        ForcedSuspend // Forced suspend state
    }

    public bool canMove = true; // Can the player move?
    public GameState currentState;
    public GameState previousState;

    // Event for when gameplay state changes
    public static event System.Action<bool> OnGameplayStateChanged;


    public LevelingStat formation;

    Suspend suspendManager;
    Camera uiCamera;


    [Header("Screens")]
    public GameObject rogueChoice; //UI screen for level ups and other rogue choices
    public GameObject pauseScreen; //UI screen for when the game is paused
    public PauseMenu pauseMenu;
    public GameObject resultsScreen; //UI screen for when the game is over

    //current stats display
    [Header("Current Stat Displays")]
    public TextMeshProUGUI currentHealthDisplay1;
    public TextMeshProUGUI currentHealthDisplay2;
    public TextMeshProUGUI currentHealthDisplay3;
    public TextMeshProUGUI currentMoveSpeedDisplay;
    public TextMeshProUGUI currentMightDisplay;
    public TextMeshProUGUI currentMagnetDisplay;
    public TextMeshProUGUI currentCooldownSpeedDisplay;
    public TextMeshProUGUI currentYieldBonusDisplay;
    public TextMeshProUGUI currentCritChanceDisplay;
    public TextMeshProUGUI currentCritDamageDisplay;
    public TextMeshProUGUI currentFrontBackDisplay;
    public TextMeshProUGUI currentDurationDisplay;
    public TextMeshProUGUI currentAttackSizeDisplay;
    public TextMeshProUGUI currentDamageMitigationDisplay;
    public TextMeshProUGUI currentHealthBonusDisplay;
    public TextMeshProUGUI currentHealBonusDisplay;
    public TextMeshProUGUI currentEvasionDisplay;

    [Header("Game Over Screens")]
    public bool progression = false; // Is this a progression stage?
    public string progressionString; // The string to be added to PlayerDataHolder's progress
    public string unlockCharacter; // If the player is able to unlock a character after winning, put that character here
    public GameObject winScreen;
    public GameObject loseScreen;
    public GameObject timeOverScreen;
    public Canvas dimCanvas;

    [Header("Results Screen Displays")]
    public Image chosenCharacterImage1;
    public TextMeshProUGUI chosenCharacterName1;
    public Image chosenCharacterImage2;
    public TextMeshProUGUI chosenCharacterName2;
    public Image chosenCharacterImage3;
    public TextMeshProUGUI chosenCharacterName3;
    public TextMeshProUGUI levelReachedDisplay;
    public TextMeshProUGUI gameOverTimeText;
    public TextMeshProUGUI gameOverEnemySlained;
    public TextMeshProUGUI gameOverFinalLevel;
    public List<Image> chosenWeaponsUI = new List<Image>(6);
    public List<Image> chosenPassiveItemsUI = new List<Image>(6);

    public int enemiesKilled; // Tracks the number of enemies killed
    private bool shouldCountTime = false; // Determines if the in-game timer should count time or not
    private float gameTime = 0; //Set in update function depending on shouldCountTime flag
    public bool isGameOver = false; //Checks if game is over
    public bool isSceneChanging = false; //Checks if scene is changing

    [SerializeField] private CurrencyRecorder currencyRecorder;
    
    [Header("Debug Display")]
    [SerializeField] private bool showDebugDisplay = false;

    [Header("Overtime Spawning (when timer hits zero)")]
    [Tooltip("Optional. When time runs out, WinCondition calls StartOvertimeSpawning() which starts this spawner. Assign an OvertimeSpawner in the scene (e.g. on the same GameObject as your stage spawners).")]
    [SerializeField] private OvertimeSpawner overtimeSpawner;

    bool lastDialogueState = false; // Track dialogue state changes

    void Start()
    {
        // Singleton logic is handled in Awake, so Start just confirms state
        Debug.Log($"CombatManager awake. In DontDestroyOnLoad: {transform.root.gameObject.scene.name == "DontDestroyOnLoad"}", this);

    }


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Reset the shared choice pool so reroll item selections can reappear on stage load.
            RogueChoice.RogueChoiceReRoll.ResetSharedPoolForNewCombat();
        }
        else
        {
            // A duplicate is destroyed before any field setup, so it never disables screens or
            // changes state. `this == null` uses Unity's overloaded equality.
            string CMName = "EXTRA " + (this == null ? null : this.ToString()) + " DELETED";
            Debug.LogWarning(CMName);
            Destroy(gameObject);
            return;
        }
        

        
        // Try to find the UI camera in the scene
        uiCamera = GameObject.Find("UI Cam")?.GetComponent<Camera>();
        if (uiCamera == null)
        {
            Debug.LogWarning("UI Camera not found! Make sure it's named 'UI Camera' in the scene.");
        }
        
        // Get the Suspend component
        suspendManager = GetComponent<Suspend>();
        if (suspendManager == null)
        {
            Debug.LogError("Suspend component not found on the same GameObject as CombatManager!");
        }
        
        // Disable screens and set initial state
        DisableScreens();
        // isGameOver starts false, so this change is always accepted. It also fires
        // OnGameplayStateChanged(true) during Awake.
        ChangeState(GameState.Gameplay);
    }

    void Update()
    {
        // gameTime uses scaled deltaTime, so it only stops while timeScale is 0. Dialogue and
        // ForcedSuspend keep counting unless Suspend changes timeScale.
        if (shouldCountTime)
        {
          gameTime += Time.deltaTime;
        }
        switch (currentState)
        {
            case GameState.Gameplay:
                // Gameplay forces timeScale to 1 every frame. Anything that slows time during
                // Gameplay has to leave this state first.
                Time.timeScale = 1f;
                CheckForPauseAndResume();
                break;

            case GameState.RogueChoice:
            case GameState.Paused:
                EnforcePausedTimeScale();
                break;

            case GameState.GameOver:
                // isGameOver is set one frame after ChangeState(GameOver), in Update. Until that
                // frame, ChangeState still accepts non-GameOver states.
                if (!isGameOver)
                {
                    isGameOver = true;
                }
                break;

            case GameState.PauseScreen:
                // PauseScreen is not handled by EnforcePausedTimeScale, so it sets 0 itself. It
                // still polls input so the same button can resume.
                Time.timeScale = 0;
                    
                CheckForPauseAndResume();
                break;

            case GameState.Dialogue:
                break;
                        
            case GameState.ForcedSuspend:
                break;

            default:
                Debug.LogWarning("STATE DOES NOT EXIST");
                break;
        }
    }


    // When CombatManager is deactivated
    public void Deactivate()
    {
      gameObject.SetActive(false);
    }

    // When CombatManager is reactivated
    public void Reactivate()
    {
      gameObject.SetActive(true);
    }

    void EnforcePausedTimeScale()
    {
        // Simple check to enforce paused time scale and prevent other systems from changing it
        if ((currentState == GameState.RogueChoice || currentState == GameState.PauseScreen|| currentState == GameState.Paused) && Time.timeScale != 0)
        {
            Time.timeScale = 0f;
            Debug.Log("Enforcing TimeScale 0 in " + currentState
            +" state"); 
        }
 
    }

    public void ChangeState(GameState newState)
    {
        // If we're in a game over state and trying to change to anything else, ignore it
        if (isGameOver && newState != GameState.GameOver)
        {
            Debug.Log("Attempted to change state during end game sequence. Ignoring. 🚫");
            return;
        }

        // Check if this is a gameplay state change
        bool isGameplayState = (newState == GameState.Gameplay);
        // This fires before the early-return checks below and before currentState changes, so
        // listeners see the new value even when the switch does nothing for that state, as with
        // Paused and PauseScreen.
        OnGameplayStateChanged?.Invoke(isGameplayState);

        // Check if we're transitioning from RogueChoice to Gameplay and update accordingly
        if (currentState == GameState.RogueChoice && newState == GameState.Gameplay)
        {
            // Notify LevelingStat that the upgrade choice was completed
            if (LevelingStat.Instance != null)
            {
                LevelingStat.Instance.NotifyUpgradeChosen();
            }
            
            // Force an immediate PartyHUD update when choosing the new item
            if (PartyHUD.Instance != null)
            {
                PartyHUD.Instance.updateHUDControllerWeapon();
            }
            
            // Check for level deficit and trigger another level-up if needed
            LevelingStat.Instance.CheckForLevelUp(true);  
        }

        switch (newState)
        {
            case GameState.Gameplay:
                // Resume time and enable player input
                shouldCountTime = true;
                if (suspendManager != null)
                {
                    suspendManager.ResumeFromPause();
                }
                else
                {
                    Debug.LogError("Failed to trigger suspend: Suspend component is null!");
                }
                break;
            
            case GameState.RogueChoice:
                // Pause time logic
                Time.timeScale = 0f;
                break;

            case GameState.Dialogue:
                // Pause time logic.
                if (suspendManager != null)
                {
                    suspendManager.NonFreezePause();
                }
                else
                {
                    Debug.LogError("Failed to trigger suspend: Suspend component is null!");
                }
                break;

            case GameState.GameOver:
                if (suspendManager != null)
                {
                    suspendManager.NonFreezePause();
                }
                
                System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(gameTime);
                // Hours are shown with two digits but wrap past 99. Days are dropped, so 25 hours
                // shows as 01.
                gameOverTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                gameOverEnemySlained.text = enemiesKilled.ToString();
                gameOverFinalLevel.text = formation.level.ToString();
                if (suspendManager != null)
                {
                    suspendManager.NonFreezePause();
                }
                else
                {
                    Debug.LogError("Failed to trigger suspend: Suspend component is null!");
                }
                break;
            
            case GameState.ForcedSuspend:
                // Pause time logic.
                if (suspendManager != null)
                {
                    suspendManager.NonFreezePause();
                }
                else
                {
                    Debug.LogError("Failed to trigger suspend: Suspend component is null!");
                }
                break;
        }

        // The assignment happens last, so every handler above still reads the old currentState
        // through instance.currentState.
        currentState = newState; //changes the state to the specified state
        Debug.Log("current State = " + currentState);
    }

    // Freeze time while preserving UI updates
    public void FreezeTime()
    {
        if (currentState != GameState.Paused)
        {
            // previousState is only captured when not already Paused, so nested freezes keep the
            // first state to return to.
            previousState = currentState;
            ChangeState(GameState.Paused);
            
            // Disable the UI camera to prevent UI updates
            if (uiCamera != null)
            {
                uiCamera.enabled = false;
                Debug.Log("UI Camera disabled during time freeze");
            }
            else
            {
                Debug.LogWarning("UI Camera reference is missing, cannot disable!");
            }
            
            Debug.Log($"Time frozen. Previous state: {previousState}, Current state: {currentState}");
        }
    }

    // Resume time and restore previous state
    public void UnfreezeTime()
    {
        if (currentState == GameState.Paused)
        {
            // Re-enable the UI camera
            if (uiCamera != null)
            {
                uiCamera.enabled = true;
                Debug.Log("UI Camera re-enabled after time unfreeze");
            }
            else
            {
                Debug.LogWarning("UI Camera reference is missing, cannot enable!");
            }
            
            // Returning to Gameplay runs ChangeState's Gameplay branch again, which calls
            // ResumeFromPause.
            ChangeState(previousState);
            Debug.Log($"Time unfrozen. Returned to state: {currentState}");
        }
    }

    /// <summary>
    /// Freezes gameplay for a promo overlay.
    /// </summary>
    public bool TryEnterPromoPause()
    {
        if (isGameOver)
        {
            return false;
        }

        if (currentState == GameState.Paused)
        {
            return true;
        }

        previousState = currentState;
        ChangeState(GameState.Paused);
        // This returns false when ChangeState refused the change, in case isGameOver became true
        // in between. Paused never calls Suspend, so time stops only through Update's
        // EnforcePausedTimeScale on the next frame.
        return currentState == GameState.Paused;
    }

    public void PauseGame()
    {
        // Pausing is only allowed from Gameplay, so RogueChoice, Dialogue and GameOver cannot open
        // the pause screen.
        if (currentState != GameState.Gameplay)
        {
            return; // Can't pause during level up
        }

        previousState = currentState;
        ChangeState(GameState.PauseScreen);
        Time.timeScale = 0;
        pauseScreen.SetActive(true);  // Show pause UI
        Debug.Log("Game is paused");
    }

    public void ResumeGame()
    {
        if (currentState == GameState.PauseScreen)
        {
            // previousState is always Gameplay here, because PauseGame only runs from Gameplay.
            ChangeState(previousState);
            Time.timeScale = 1;  // Resume time
            pauseScreen.SetActive(false);
            Debug.Log("Game is resumed");
        }
    }

    void CheckForPauseAndResume()
    {
        // This is unreachable from Update, which only calls it in Gameplay and PauseScreen. It
        // guards other callers.
        if (currentState == GameState.Paused)
        {
            return;
        }

        // Check if dialogue is active - if so, let NaninovelPauseHandler manage pause input exclusively
        if (IsNaninovelDialogueActive())
        {
            Debug.Log("CombatManager: Pause input ignored - dialogue is active, letting Naninovel handle it");
            return;
        }

        // Use Rewired input system alongside the Escape key
        Rewired.Player player = ReInput.players.GetPlayer(0); // Get the first player
        // If player 0 is missing, Escape is ignored too, because the key check sits inside this
        // branch.
        if (player != null)
        {
            bool rewiredPauseDetected = player.GetButtonDown("Pause");
            bool unityEscapeDetected = Input.GetKeyDown(KeyCode.Escape);
            
            if (rewiredPauseDetected)
            {
                Debug.Log("CombatManager: Rewired detected 'Pause' button press");
            }
            
            if (unityEscapeDetected)
            {
                Debug.Log("CombatManager: Unity Input detected Escape key press");
            }
            
            if (rewiredPauseDetected || unityEscapeDetected)
            {
                Debug.Log($"CombatManager: Pause action triggered - Rewired: {rewiredPauseDetected}, Escape: {unityEscapeDetected}");
                
                // Check if pause screen is open and close it
                if (currentState == GameState.PauseScreen)
                {
                    Debug.Log("resuming");
                    ResumeGame();
                }
                // Otherwise, pause the game
                else if (currentState == GameState.Gameplay)
                {
                    Debug.Log("entering pause");
                    PauseGame();
                }
            }
        }
        else
        {
            Debug.LogWarning("CombatManager: Rewired player is null!");
        }
    }

    private void DisableScreens()
    {
        pauseScreen.SetActive(false);
        resultsScreen.SetActive(false);
    }

    //End the game
    public IEnumerator GameOver(string result)
    {
        Debug.Log("GameOver coroutine started with result: " + result);
        
        // Character rank tracking: finalize or discard pending updates based on game result
        if (CharacterRankTracker.Instance != null)
        {
            if (CharacterRankTracker.Instance.HasPendingUpdates())
            {
                // Pending rank updates are committed only on a case-insensitive "win". Lose,
                // timeover and any unknown string discard them.
                if (string.Equals(result, "win", System.StringComparison.OrdinalIgnoreCase))
                {
                    Debug.Log($"[CombatManager] Finalizing {CharacterRankTracker.Instance.GetPendingUpdateCount()} character rank updates after stage win...");
                    CharacterRankTracker.Instance.FinalizeRankUpdates();
                    Debug.Log("[CombatManager] Character rank updates finalized and saved");
                }
                else
                {
                    Debug.Log($"[CombatManager] Discarding pending character rank updates (result: {result}, stage not won)");
                    CharacterRankTracker.Instance.ClearPendingUpdates();
                }
            }
            else
            {
                Debug.Log("[CombatManager] No pending character rank updates");
            }
        }
        else
        {
            Debug.LogWarning("[CombatManager] CharacterRankTracker.Instance is null during game over");
        }
        
        // Set game result based on the string parameter
        switch(result.ToLower())
        {
            case "win":
                currentGameResult = GameResult.Win;
                break;
            case "lose":
                currentGameResult = GameResult.Lose;
                break;
            case "timeover":
                currentGameResult = GameResult.TimeOver;
                break;
            default:
                // Keep current result if invalid parameter
                break;
        }
        
        // set the game state to GAME OVER
        ChangeState(GameState.GameOver);
        Debug.Log("Changed state to GameOver");
        
        // First check if dimCanvas is assigned
        if (dimCanvas == null)
        {
            Debug.LogError("Dim Canvas is not assigned in the inspector!");
            yield break;
        }
        
        // Get the dim image component
        Image dimImage = dimCanvas.GetComponentInChildren<Image>();
        if (dimImage == null)
        {
            Debug.LogError("No Image component found in Dim Canvas!");
            yield break;
        }
        Debug.Log("Dim Canvas and Image component found");
        
        // Enable the dim canvas
        dimCanvas.enabled = true;
        Debug.Log("Dim Canvas enabled");
        
        // Gradually fade in dim effect if it's not already at full opacity
        if (dimImage.color.a < 0.99f)
        {
            float elapsedTime = 0f;
            float fadeDuration = 1f;
            float startAlpha = dimImage.color.a;
            Debug.Log($"Starting fade in of Dim Canvas from alpha {startAlpha}");
            
            while (elapsedTime < fadeDuration)
            {
                elapsedTime += Time.deltaTime;
                // elapsedTime can pass fadeDuration on the last frame. Lerp clamps t to 1, so
                // alpha never goes beyond 0.6.
                float alpha = Mathf.Lerp(startAlpha, 0.6f, elapsedTime / fadeDuration);
                dimImage.color = new Color(dimImage.color.r, dimImage.color.g, dimImage.color.b, alpha);
                yield return null;
            }
            Debug.Log("Fade in complete");
        }
        else
        {
            Debug.Log("Dim Canvas already at full opacity, skipping fade-in");
        }
        
        // Ensure final alpha is set
        dimImage.color = new Color(dimImage.color.r, dimImage.color.g, dimImage.color.b, dimImage.color.a);
        
        // Waits for one second
        Debug.Log("Waiting for 1 second");
        yield return new WaitForSeconds(1f);
        Debug.Log("Wait complete");
        
        // turns on appropriate screen (either winScreen or loseScreen)
        GameObject correspondingScreen = null;
        
        switch(result.ToLower())
        {
            case "win":
                correspondingScreen = winScreen;
                Debug.Log("Win screen selected");
                
                if(PlayerDataHolder.Instance != null)
                {
                    PlayerDataHolder.Instance.ResetConsecutiveLoss();
                }
                //save the currency earned!!!
                SaveStageCurrency();
                
                // Check if the current stage is a progression stage
                if (progression)
                {
                    if (string.IsNullOrEmpty(progressionString))
                    {
                        Debug.LogWarning("❌ Progression string is empty but progression is true!");
                    }
                    else
                    {
                        //add to progress in PlayerDataHolder
                        PlayerDataHolder.Instance.AddProgress(progressionString);
                        Debug.Log($"✨ Progress saved: {progressionString}");
                        
                        // If a character is to be unlocked, add them to the list too
                        if (!string.IsNullOrEmpty(unlockCharacter))
                        {
                            PlayerDataHolder.Instance.AddCharacter(unlockCharacter);
                            Debug.Log($"🎭 New character unlocked: {unlockCharacter}");
                        }
                    }
                }

                break;
            case "lose":
                correspondingScreen = loseScreen;
                Debug.Log("Lose screen selected");
                
                // Save currency even on lose
                if(PlayerDataHolder.Instance != null)
                {
                    PlayerDataHolder.Instance.IncrementConsecutiveLoss();
                }
                // Currency is saved on every valid result, and the consecutive-loss counter only
                // changes on win or lose. Timeover leaves it untouched.
                SaveStageCurrency();

                break;
            case "timeover":
                correspondingScreen = timeOverScreen;
                Debug.Log("Time Over screen selected");
                //save the currency earned!!!
                SaveStageCurrency();
                break;

            default:
                Debug.LogError("Invalid result passed to GameOver method: " + result);
                yield break;
        }
        
        if (correspondingScreen != null)
        {
            Debug.Log($"Showing {result} screen");
            correspondingScreen.SetActive(true);
            
            // Total delay before results is about 1 second of fade, plus 1, plus 3.5 seconds of
            // scaled time.
            float waitTime = 3.5f;
            Debug.Log($"Waiting for {waitTime} seconds before showing results");
            yield return new WaitForSeconds(waitTime);
            Debug.Log($"{waitTime} second wait complete, triggering DisplayResults");
            
            DisplayResults();
        }
        else
        {
            Debug.LogError($"The {result} screen is not assigned in the inspector!");
        }
        
        Debug.Log("GameOver coroutine completed");
    }

    public void RogueChoiceAvailable()
    {
        ChangeState(GameState.RogueChoice);
        rogueChoice.SetActive(true);
    }
    
    // Shows the results screen
    public void DisplayResults()
    {
        resultsScreen.SetActive(true);
    }


    public void AssignChosenCharacterUI1(CharacterScriptableObject chosenCharacterData)
    {
    }

    public void AssignChosenCharacterUI2(CharacterScriptableObject chosenCharacterData)
    {
    }

    public void AssignChosenCharacterUI3(CharacterScriptableObject chosenCharacterData)
    {
    }

    public void AssignLevelReachedUI(int levelReachedData)
    {
        levelReachedDisplay.text = levelReachedData.ToString();
    }

    public void AssignChosenWeaponsAndPassiveItemsUI(List<Image> chosenWeaponsData, List<Image> chosenPassiveItemsData)
    {
        // Both incoming lists must match the UI list lengths exactly. Otherwise nothing is shown.
        if (chosenWeaponsData.Count != chosenWeaponsUI.Count || chosenPassiveItemsData.Count != chosenPassiveItemsUI.Count)
        {
            Debug.LogError("Chosen weapons and passive items data lists have different lengths");
            return;
        }
        
        // Display weapons
        for (int i = 0; i < chosenWeaponsUI.Count; i++)
        {
            // A null sprite hides the slot instead of showing a blank image.
            if(chosenWeaponsData[i].sprite)
            {
                chosenWeaponsUI[i].enabled = true;
                chosenWeaponsUI[i].sprite = chosenWeaponsData[i].sprite;
            }
            else
            {
                chosenWeaponsUI[i].enabled = false;
            }
        }

        // Display passive items
        for (int i = 0; i < chosenPassiveItemsUI.Count; i++)
        {
            if(chosenPassiveItemsData[i].sprite)
            {
                chosenPassiveItemsUI[i].enabled = true;
                chosenPassiveItemsUI[i].sprite = chosenPassiveItemsData[i].sprite;
            }
            else
            {
                chosenPassiveItemsUI[i].enabled = false;
            }
        }
    }



    public void RestartGame()
    {
        SceneManager.LoadScene("Menu");
    }

    public void EnemyKilled()
    {
        enemiesKilled++;
    }
    public float GetCurrentGameTime()
    {
      return gameTime;
    }


    // Method to save the stage's currency to the player data
    public void SaveStageCurrency()
    {
        if (currencyRecorder != null)
        {
            // The recorder is reset after adding its amount, so a second SaveStageCurrency call in
            // the same run adds 0.
            int stageCurrency = currencyRecorder.GetCurrentStageCurrency();
            
            // Add to player's total currency
            PlayerDataHolder.Instance.UpdateCurrency(stageCurrency);
            
            Debug.Log($"💰 Added {stageCurrency} currency to player data");
            
            // Reset stage currency for next run
            currencyRecorder.ResetStageCurrency();
        }
        else
        {
            Debug.LogWarning("⚠\uFE0F CurrencyRecorder not assigned in CombatManager!");
        }
    }

    /// <summary>
    /// Starts the overtime spawner when the timer runs out.
    /// </summary>
    public void StartOvertimeSpawning()
    {
        if (overtimeSpawner == null)
        {
            Debug.LogWarning("CombatManager: StartOvertimeSpawning called but Overtime Spawner is not assigned.", this);
            return;
        }
        overtimeSpawner.StartSpawning();
    }

    /// <summary>
    /// Stops the overtime spawner without destroying any enemies.
    /// </summary>
    public void StopOvertimeSpawning()
    {
        if (overtimeSpawner != null)
        {
            overtimeSpawner.StopSpawning();
        }
    }

    public void StopOvertimeSpawningAndDestroyAll()
    {
        if (overtimeSpawner != null)
        {
            overtimeSpawner.StopSpawningAndDestroyAll();
        }
    }

    public void StopOvertimeSpawningAndDespawnAll()
    {
        if (overtimeSpawner != null)
        {
            overtimeSpawner.StopSpawningAndDespawnAll();
        }
    }

    /// <summary>
    /// Call when a boss or other special encounter ends. If the timer is count-down and has reached 0, starts overtime spawning.
    /// </summary>
    public void RecheckOvertimeSpawningAfterBossEnd()
    {
        // A missing spawner, HUD or timer makes this a silent no-op.
        if (overtimeSpawner == null) return;
        Timer timer = HUDManager.Instance != null ? HUDManager.Instance.timer : null;
        if (timer == null) return;
        // Overtime applies only to a count-down timer that has reached 0 or below.
        if (timer.IsCountingUp) return;
        if (timer.TimeRemaining <= 0f)
        {
            StartOvertimeSpawning();
        }
    }

    private void OnGUI()
    {
        if (!showDebugDisplay) return;

        // Create a draggable window with a fixed position
        float windowWidth = 300f;
        float windowHeight = 250f;
        float padding = 20f;
        // The window is anchored 20 px from the right edge at y 200. It is rebuilt from this rect
        // every frame, so dragging does not persist.
        Rect windowRect = new Rect(Screen.width - windowWidth - padding, 200, windowWidth, windowHeight);

        GUI.backgroundColor = new Color(0f, 0f, 0f, 0.8f);
        GUI.Window(0, windowRect, DrawDebugWindow, "Combat Manager Debug");
    }

    private void DrawDebugWindow(int windowID)
    {
        GUILayout.BeginVertical();
        
        // Title
        GUIStyle titleStyle = new GUIStyle(GUI.skin.label);
        titleStyle.fontSize = 14;
        titleStyle.fontStyle = FontStyle.Bold;
        titleStyle.normal.textColor = Color.yellow;
        GUILayout.Label("Game State Monitor", titleStyle);
        
        GUILayout.Space(10);

        // Game State Information
        GUIStyle infoStyle = new GUIStyle(GUI.skin.label);
        infoStyle.normal.textColor = Color.white;
        infoStyle.fontSize = 11;

        GUIStyle valueStyle = new GUIStyle(GUI.skin.label);
        valueStyle.normal.textColor = Color.cyan;
        valueStyle.fontSize = 11;

        // Current State
        GUILayout.BeginHorizontal();
        GUILayout.Label("Current State:", infoStyle, GUILayout.Width(100));
        GUILayout.Label(currentState.ToString(), valueStyle);
        GUILayout.EndHorizontal();

        // Previous State
        GUILayout.BeginHorizontal();
        GUILayout.Label("Previous State:", infoStyle, GUILayout.Width(100));
        GUILayout.Label(previousState.ToString(), valueStyle);
        GUILayout.EndHorizontal();

        // Game Time
        GUILayout.BeginHorizontal();
        GUILayout.Label("Game Time:", infoStyle, GUILayout.Width(100));
        System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(gameTime);
        GUILayout.Label($"{timeSpan.Hours:D2}:{timeSpan.Minutes:D2}:{timeSpan.Seconds:D2}", valueStyle);
        GUILayout.EndHorizontal();

        // Time Scale
        GUILayout.BeginHorizontal();
        GUILayout.Label("Time Scale:", infoStyle, GUILayout.Width(100));
        GUILayout.Label(Time.timeScale.ToString("F2"), valueStyle);
        GUILayout.EndHorizontal();

        // Enemies Killed
        GUILayout.BeginHorizontal();
        GUILayout.Label("Enemies Killed:", infoStyle, GUILayout.Width(100));
        GUILayout.Label(enemiesKilled.ToString(), valueStyle);
        GUILayout.EndHorizontal();

        // Game Over
        GUILayout.BeginHorizontal();
        GUILayout.Label("Game Over:", infoStyle, GUILayout.Width(100));
        Color gameOverColor = isGameOver ? Color.red : Color.green;
        GUIStyle gameOverStyle = new GUIStyle(valueStyle);
        gameOverStyle.normal.textColor = gameOverColor;
        GUILayout.Label(isGameOver.ToString(), gameOverStyle);
        GUILayout.EndHorizontal();
        
        // Game Result
        GUILayout.BeginHorizontal();
        GUILayout.Label("Game Result:", infoStyle, GUILayout.Width(100));
        GUILayout.Label(currentGameResult.ToString(), valueStyle);
        GUILayout.EndHorizontal();

        // Can Move
        GUILayout.BeginHorizontal();
        GUILayout.Label("Can Move:", infoStyle, GUILayout.Width(100));
        Color canMoveColor = canMove ? Color.green : Color.red;
        GUIStyle canMoveStyle = new GUIStyle(valueStyle);
        canMoveStyle.normal.textColor = canMoveColor;
        GUILayout.Label(canMove.ToString(), canMoveStyle);
        GUILayout.EndHorizontal();

        // Formation Level
        if (formation != null)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("Formation Level:", infoStyle, GUILayout.Width(100));
            GUILayout.Label(formation.level.ToString(), valueStyle);
            GUILayout.EndHorizontal();
        }

        GUILayout.EndVertical();
        GUI.DragWindow();
    }

    public void ForceGameplayState()
    {
        Debug.Log($"ForceGameplayState called. Current state: {currentState}");
        
        // Reset game over state
        if (isGameOver)
        {
            // Clearing the flag first is required, or ChangeState would refuse Gameplay.
            isGameOver = false;
            Debug.Log("Game over flag reset to false");
        }
        
        DisableScreens();
        
        // Re-enable UI camera that might have been disabled during pause
        if (uiCamera != null)
        {
            uiCamera.enabled = true;
            Debug.Log("UI Camera enabled during force gameplay");
        }
        
        // timeScale is set before ChangeState, because Gameplay's branch relies on Suspend and
        // Update to restore time.
        Time.timeScale = 1;
        ChangeState(GameState.Gameplay);
        Debug.Log($"Game state forced to gameplay. New state: {currentState}");
    }

    /// <summary>
    /// Checks if any Naninovel dialogue is currently active
    /// </summary>
    /// <returns>True if dialogue is active</returns>
    private bool IsNaninovelDialogueActive()
    {
        // Try to find NaninovelDialogueMonitor if available
        NaninovelDialogueMonitor dialogueMonitor = UnityEngine.Object.FindObjectOfType<NaninovelDialogueMonitor>();
        if (dialogueMonitor != null && dialogueMonitor.IsInitialized)
        {
            var state = dialogueMonitor.CurrentState;
            // Dialogue counts as active only while a script is playing and text is printing or
            // printers are active.
            bool isDialogueActive = state.Playing && (state.IsTextPrinting || state.HasActivePrinters);
            
            // Log dialogue state changes for debugging
            if (isDialogueActive != lastDialogueState)
            {
                Debug.Log($"CombatManager: Dialogue State Changed - Playing: {state.Playing}, TextPrinting: {state.IsTextPrinting}, ActivePrinters: {state.HasActivePrinters}, IsDialogueActive: {isDialogueActive}");
                lastDialogueState = isDialogueActive;
            }
            
            return isDialogueActive;
        }
        
        // Fallback: Check if CombatManager is in Dialogue state
        if (currentState == GameState.Dialogue)
        {
            Debug.Log("CombatManager: Dialogue detected via CombatManager state");
            return true;
        }
        
        Debug.Log("CombatManager: No dialogue detected - pause input should work");
        return false;
    }

}
