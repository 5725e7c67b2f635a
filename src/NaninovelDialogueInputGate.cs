using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Naninovel;

/// <summary>
/// Gates Naninovel input while keeping gameplay controls alive.
/// Allows Naninovel input while a printer is visible and a script is playing; otherwise allows it only when
/// no block is requested, no game menu is blocking, and (if gating) a printer is visible or a script is playing.
/// </summary>
[DefaultExecutionOrder(30000)]
public class NaninovelDialogueInputGate : MonoBehaviour
{
    public static NaninovelDialogueInputGate Instance { get; private set; }

    [Header("Configuration")]
    [Tooltip("When true, input is allowed only while in dialogue: printer visible OR script playing (so hiding the box still lets the player bring it back). Default: true.")]
    [SerializeField] private bool gateWhenNoDialogueVisible = true;

    [Tooltip("When true, also block Naninovel input when game is in RogueChoice/PauseScreen/Paused so the pause button doesn't open Naninovel's menu. Set to false to dial back if it blocks too much.")]
    [SerializeField] private bool blockWhenGameMenuActive = true;

    [Tooltip("Optional: log when gate state changes (block/unblock).")]
    [SerializeField] private bool logStateChanges = false;

    [Header("Status (Read-Only)")]
    [SerializeField] private bool engineReady = false;
    [SerializeField] private bool gateInitialized = false;
    [SerializeField] private bool inputCurrentlyBlocked = false;
    [SerializeField] private bool anyPrinterVisible = false;
    [SerializeField] private bool scriptPlaying = false;

    /// <summary>When any system requests an input lock (e.g. puzzle MiniGame/Note), ProcessInput stays false until clear.</summary>
    private static readonly HashSet<string> BlockRequesters = new HashSet<string>();

    /// <summary>
    /// Starts true so the first evaluation after init compares against the real ProcessInput value
    /// read in initialization.
    /// </summary>
    private bool _lastDesiredProcessInput = true;
    /// <summary>Set to true when we have a valid IInputManager; false until initialized.</summary>
    private bool _initialized = false;
    private IInputManager _inputManager;
    private ITextPrinterManager _textPrinterManager;
    private IScriptPlayer _scriptPlayer;
    private IUIManager _uiManager;

    private void Awake()
    {
        // Keeps one persistent gate across scene loads; a second copy destroys its whole
        // GameObject, not just this component.
        if (Instance != null && Instance != this)
        {
            if (logStateChanges) Debug.Log($"[NaninovelDialogueInputGate] Duplicate in scene; destroying {gameObject.name}");
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        if (logStateChanges) Debug.Log("[NaninovelDialogueInputGate] Persistent instance created (DontDestroyOnLoad).");
    }

    private void Start()
    {
        StartCoroutine(InitializeWhenEngineReady());
    }

    private void Update()
    {
        engineReady = Engine.Initialized;
        gateInitialized = _initialized;
    }

    private void LateUpdate()
    {
        if (!_initialized || _inputManager == null || _textPrinterManager == null) return;

        bool printerVisible = IsAnyTextPrinterVisible();
        bool isScriptPlaying = GetScriptPlayingState();
        anyPrinterVisible = printerVisible;
        scriptPlaying = isScriptPlaying;

        // Allow input when in dialogue: printer visible OR script playing (so hiding the box still lets the player bring it back)
        bool hasBlockRequesters = BlockRequesters.Count > 0;
        // Dialogue here needs both a visible printer and a playing script, and any block requester
        // cancels it; the "OR" rule applies only in the fallback branch of shouldAllow below.
        bool inDialogue = printerVisible && isScriptPlaying && !hasBlockRequesters;
        // Skipped while in dialogue, so an open game menu never blocks an active printer with a
        // playing script.
        bool gameMenuBlock = blockWhenGameMenuActive && !inDialogue && IsGameMenuBlockingNaninovelInput();
        // Block requesters always win: with any id registered this is false, whatever dialogue or
        // menu state holds.
        bool shouldAllow = inDialogue || (!hasBlockRequesters && !gameMenuBlock && (!gateWhenNoDialogueVisible || printerVisible || isScriptPlaying));

        // On a blocked-to-allowed transition, hide Naninovel's pause UI so a menu opened by the
        // same input while gated doesn't stay on screen once input returns.
        if (shouldAllow && !_lastDesiredProcessInput && _uiManager != null)
        {
            try
            {
                var reader = _uiManager.GetUI<Naninovel.UI.IPauseUI>();
                if (reader != null)
                    reader.Hide();
            }
            catch (Exception) { }
        }

        if (shouldAllow != _lastDesiredProcessInput)
        {
            _lastDesiredProcessInput = shouldAllow;
            inputCurrentlyBlocked = !shouldAllow;
            if (logStateChanges)
                Debug.Log($"[NaninovelDialogueInputGate] {(shouldAllow ? "UNBLOCKED" : "BLOCKED")} (printer visible: {printerVisible}, script playing: {isScriptPlaying}, gameMenuBlock: {gameMenuBlock})");
        }
        else
            inputCurrentlyBlocked = !shouldAllow;

        // Written every frame, not only on change, so this late pass overrides anything else that
        // set ProcessInput earlier in the frame.
        _inputManager.ProcessInput = shouldAllow;
        gateInitialized = true;
    }

    private bool IsAnyTextPrinterVisible()
    {
        try
        {
            // Any failure while reading printers counts as not visible, which leans toward
            // blocking when gating is on.
            var printers = _textPrinterManager?.GetAllActors();
            if (printers == null || printers.Count == 0)
                return false;

            return printers.Any(p => p != null && p.Visible);
        }
        catch
        {
            return false;
        }
    }

    private bool GetScriptPlayingState()
    {
        try
        {
            return _scriptPlayer != null && _scriptPlayer.Playing;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// True when the game's own menu is open (RogueChoice, PauseScreen, Paused). Used to block Naninovel from
    /// also opening its reader menu on the same input (e.g. pause button).
    /// </summary>
    private static bool IsGameMenuBlockingNaninovelInput()
    {
        // Falls back to a scene search when the static instance is null; this can run every
        // LateUpdate while outside dialogue.
        var cm = CombatManager.instance ?? UnityEngine.Object.FindObjectOfType<CombatManager>();
        // No combat manager means no game menu can block.
        if (cm == null)
            return false;
        var state = cm.currentState;
        return state == CombatManager.GameState.RogueChoice ||
               state == CombatManager.GameState.PauseScreen ||
               state == CombatManager.GameState.Paused;
    }

    private IEnumerator InitializeWhenEngineReady()
    {
        // Polls every quarter second until the engine reports initialized; there is no timeout.
        while (!Engine.Initialized)
            yield return new WaitForSeconds(0.25f);

        try
        {
            _inputManager = Engine.GetService<IInputManager>();
            _textPrinterManager = Engine.GetService<ITextPrinterManager>();
            _scriptPlayer = Engine.GetService<IScriptPlayer>();
            _uiManager = Engine.GetService<IUIManager>();

            // Both services are required by LateUpdate; without them the gate never initializes
            // and leaves ProcessInput untouched.
            if (_inputManager == null || _textPrinterManager == null)
            {
                Debug.LogError("[NaninovelDialogueInputGate] Could not get IInputManager or ITextPrinterManager.");
                yield break;
            }

            _initialized = true;
            // Seeds the change tracker from the manager's current value so the first LateUpdate
            // logs and hides the pause UI only on a real change.
            _lastDesiredProcessInput = _inputManager.ProcessInput;
            if (logStateChanges)
                Debug.Log("[NaninovelDialogueInputGate] Initialized; gating input when no printer visible and no script playing.");
        }
        catch (Exception e)
        {
            Debug.LogError($"[NaninovelDialogueInputGate] Init failed: {e.Message}");
        }
    }

    private void OnDestroy()
    {
        // Only the live instance clears the static reference, so destroying a duplicate leaves it
        // intact.
        if (Instance == this) Instance = null;
    }

    public bool IsInputBlocked => inputCurrentlyBlocked;
    public bool IsDialogueVisible => anyPrinterVisible;
    public bool IsScriptPlaying => scriptPlaying;
    public bool IsInitialized => _initialized;

    /// <summary>
    /// Register that some system needs Naninovel input locked. Input stays locked until ALL requesters release.
    /// Use a unique id (e.g. "MiniGame_123" or the Note's gameObject name).
    /// </summary>
    public static void RegisterBlockRequester(string id)
    {
        // Null or empty ids are ignored, so they can neither lock nor unlock input.
        if (string.IsNullOrEmpty(id)) return;
        BlockRequesters.Add(id);
    }

    /// <summary>
    /// Release a block request. Input is re-allowed when no requesters remain and dialogue/script allow.
    /// </summary>
    public static void UnregisterBlockRequester(string id)
    {
        if (string.IsNullOrEmpty(id)) return;
        BlockRequesters.Remove(id);
    }

    public static bool HasActiveBlockRequesters => BlockRequesters.Count > 0;
}
