/*
 * Keeps a stage's player controls, HUD, enemy spawner, camera and timer inactive at scene start,
 * plays a short walk animation on every Player-tagged object, and then enables them all after a
 * start text flash. Start resolves scene references in InitializeComponents before
 * DisableInitialObjects uses them. The start sequence runs either automatically once the walk
 * animation's time has passed or when GameStartTrigger is called. The CombatManager state is
 * switched to Gameplay before anything is enabled, so objects that read the state when they
 * activate find it already set. A static Instance gives other scripts access to the first
 * GameStart created.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class GameStart : MonoBehaviour
{
    public GameObject enemySpawner;
    public GameObject hud;
    public GameObject cameraMovementObject;
    /// <summary>
    /// Found by name in InitializeComponents rather than assigned in the Inspector; its alpha is 0
    /// while hidden and 0.4 once play starts.
    /// </summary>
    private SpriteRenderer directionRenderer;
    private PlayerInput playerInput;
    private PlayerMovement playerMovement;
    private CameraMovement cameraMovement;
    public GameObject gameStartText;
    public GameObject timer;
    private Timer timerScript;

    // ゲーム開始時のテキストのCanvasGroup
    private CanvasGroup gameStartTextCanvasGroup;

    [Header("Game Start Settings")]
    public bool startGameImmediately = false;

    [Header("Walk Animation Settings")]
    [Range(0.1f, 5f)]
    public float walkAnimationDuration = 1.6f;
    [Range(0f, 2f)]
    public float walkAnimationDelay = 0.15f;

    // PauseMenuController への参照
    public PauseMenuController pauseMenuController;
    public BaseEnemySpawner enemySpawnerScript;

    // シングルトンパターン
    public static GameStart Instance { get; private set; }

    private void Awake()
    {
        // シングルトンパターンの実装
        if (Instance == null)
        {
            // Only the first instance is kept; later ones schedule their GameObject for
            // destruction, which Unity carries out at the end of the frame.
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // PauseMenuController の参照が未設定の場合、自動で取得
        if (pauseMenuController == null)
        {
            // Scene search used when the Inspector field is empty; if it fails, GameStartCoroutine
            // still runs and logs again when it reaches the null controller.
            pauseMenuController = FindObjectOfType<PauseMenuController>();
            if (pauseMenuController == null)
            {
                Debug.LogError("PauseMenuController not found in the scene!");
            }
        }
    }

    private void Start()
    {
        InitializeComponents();
        DisableInitialObjects();
        // ここでコルーチンを開始
        StartCoroutine(PlayWalkAnimationForPlayers());
        // Only the automatic start depends on this flag; the walk animation above starts on every
        // scene load.
        if (startGameImmediately)
        {
            StartCoroutine(AutoStartGame());
        }
    }

    private IEnumerator AutoStartGame()
    {
        // Walkアニメーションが終わるまで待つ
        yield return new WaitForSeconds(walkAnimationDelay + walkAnimationDuration);
        StartCoroutine(GameStartCoroutine());
    }

    private void InitializeComponents()
    {
        // GameObject.Find matches by name and returns only active objects, so these lookups depend
        // on the scene's object names and on Direction and Formation being active at Start.
        GameObject direction = GameObject.Find("Direction");
        if (direction != null)
        {
            directionRenderer = direction.GetComponent<SpriteRenderer>();
            if (directionRenderer != null)
            {
                Color color = directionRenderer.color;
                color.a = 0f;
                directionRenderer.color = color;
            }
            else
            {
                Debug.Log("SpriteRenderer not found on Direction");
            }
        }
        else
        {
            Debug.Log("Direction object not found");
        }

        GameObject formation = GameObject.Find("Formation");
        if (formation != null)
        {
            playerInput = formation.GetComponent<PlayerInput>();
            playerMovement = formation.GetComponent<PlayerMovement>();
        }
        else
        {
            Debug.Log("Formation object not found");
        }

        if (gameStartText != null)
        {
            gameStartTextCanvasGroup = gameStartText.GetComponent<CanvasGroup>();
            if (gameStartTextCanvasGroup == null)
            {
                // Added at runtime when missing, so GameStartCoroutine can show and hide the text
                // through alpha alone.
                gameStartTextCanvasGroup = gameStartText.AddComponent<CanvasGroup>();
            }
            gameStartTextCanvasGroup.alpha = 0f;
        }
        else
        {
            Debug.Log("GameStartText GameObject not found");
        }

        if (timer != null)
        {
            timerScript = timer.GetComponent<Timer>();
            if (timerScript == null)
            {
                Debug.Log("Timer script not found on the timer GameObject");
            }
        }
        else
        {
            Debug.Log("Timer GameObject not found");
        }

        if (cameraMovementObject != null)
        {
            cameraMovement = cameraMovementObject.GetComponent<CameraMovement>();
            if (cameraMovement == null)
            {
                Debug.Log("CameraMovement script not found on the cameraMovementObject");
            }
        }
        else
        {
            Debug.Log("CameraMovementObject not found");
        }
    }

    private void DisableInitialObjects()
    {
        if (enemySpawner != null)
        {
            enemySpawner.SetActive(false);
        }

        if (hud != null)
        {
            hud.SetActive(false);
        }

        if (directionRenderer != null)
        {
            Color color = directionRenderer.color;
            color.a = 0f;
            directionRenderer.color = color;
        }

        if (playerInput != null)
        {
            playerInput.enabled = false;
        }

        if (playerMovement != null)
        {
            playerMovement.enabled = false;
        }

        if (cameraMovement != null)
        {
            cameraMovement.enabled = false;
        }
        if (gameStartTextCanvasGroup != null)
        {
            gameStartTextCanvasGroup.alpha = 0f;
        }

        // Players are collected by tag now, so only Player-tagged objects present at Start have
        // their direction checker disabled; EnableAllObjects searches again later.
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject player in players)
        {
            PlayerAnimator playerAnimator = player.GetComponent<PlayerAnimator>();
            if (playerAnimator != null)
            {
                playerAnimator.DisableSpriteDirectionChecker();
            }
        }
    }

    private IEnumerator GameStartCoroutine()
    {
        // Uses the canvas group set up in InitializeComponents, so gameStartText must be assigned
        // before this sequence starts.
        gameStartTextCanvasGroup.alpha = 1f;

        // The start text stays fully visible for 1.5 s of scaled time before gameplay objects are
        // enabled.
        yield return new WaitForSeconds(1.5f);

        gameStartTextCanvasGroup.alpha = 0f;

        // Set game state to Gameplay BEFORE enabling objects that check the state
        // This prevents race conditions with BossTrigger and OccupiedGateDoor
        if (CombatManager.instance != null)
        {
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
            Debug.Log("Game state set to Gameplay (before enabling gameplay objects)");
        }
        else
        {
            Debug.LogWarning("CombatManager instance not found - cannot set game state to Gameplay");
        }

        EnableAllObjects();

        if (pauseMenuController != null)
        {
            pauseMenuController.UpdateAllSlots();
            Debug.Log("pauseMenuController data initialized");
        }
        else
        {
            Debug.LogError("pauseMenuController is null, cannot initialize menu data");
        }
    }

    public void GameStartTrigger()
    {
        // Runs the same sequence AutoStartGame runs, and each call starts a new instance of the
        // coroutine.
        StartCoroutine(GameStartCoroutine());
    }

    /// <summary>
    /// Public and callable on its own, so it forces Gameplay itself instead of relying on
    /// GameStartCoroutine having done so.
    /// </summary>
    public void EnableAllObjects()
    {
        // Safety check: verify game state is Gameplay before enabling spawner
        if (CombatManager.instance != null && CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
        {
            Debug.LogWarning($"⚠️ GameStart: CombatManager state is {CombatManager.instance.currentState} when enabling gameplay objects. Forcing to Gameplay.");
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
        }

        // Activated before StartSpawning is called, so if enemySpawnerScript lives on this object
        // it is active when asked to spawn.
        if (enemySpawner != null)
        {
            enemySpawner.SetActive(true);
        }

        // Start the enemy spawner using the new standardized interface
        if (enemySpawnerScript != null)
        {
            enemySpawnerScript.StartSpawning();
            Debug.Log("Enemy spawning started");
        }
        else
        {
            Debug.LogError("EnemySpawner script is not assigned!");
        }

        if (hud != null )
        {
            hud.SetActive(true);
        }

        if (directionRenderer != null)
        {
            Color color = directionRenderer.color;
            color.a = 0.4f;
            directionRenderer.color = color;
        }

        if (playerInput != null)
        {
            playerInput.enabled = true;
        }

        if (playerMovement != null)
        {
            playerMovement.enabled = true;
        }

        if (cameraMovement != null)
        {
            cameraMovement.enabled = true;
        }

        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject player in players)
        {
            PlayerAnimator playerAnimator = player.GetComponent<PlayerAnimator>();
            if (playerAnimator != null)
            {
                playerAnimator.EnableSpriteDirectionChecker();
            }
        }

        // Only start timer if no boss spawn event is active
        // If a boss spawn event is active, BossTrigger will handle starting/stopping the timer
        if (timerScript != null && !BossTrigger.HasActiveBoss())
        {
            timerScript.StartTimer();
        }
    }

    private IEnumerator PlayWalkAnimationForPlayers()
    {
        // Wait for the configured delay (timing sync with camera movement)
        yield return new WaitForSeconds(walkAnimationDelay);

        // The same array is reused after the wait, so exactly the objects that started walking are
        // switched back to Idle.
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject player in players)
        {
            Animator animator = player.GetComponent<Animator>();
            if (animator != null)
            {
                // The state name must match a state in each player's Animator controller.
                animator.Play("WalkTL");
            }
        }

        yield return new WaitForSeconds(walkAnimationDuration);

        foreach (GameObject player in players)
        {
            Animator animator = player.GetComponent<Animator>();
            if (animator != null)
            {
                animator.Play("Idle");
            }
        }
    }
}
