/*
 * Applies a saved visibility mode to every CanvasGroupAlphaController in the scene, dimming them
 * always, never, or only while a registered boss switch reports active. The mode is loaded from
 * SettingsSaver and saved back when it changes. Controllers are found by scene search at startup,
 * for ten frames afterwards and on enable, and they can also register themselves. Boss switches
 * register and report changes, and the controllers are re-applied only when the combined boss
 * state flips in BossOnly mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VisibilitySettingsManager : MonoBehaviour
{
    public static VisibilitySettingsManager Instance { get; private set; }

    /// <summary>
    /// Each scene search replaces this list with what the search finds.
    /// </summary>
    private List<CanvasGroupAlphaController> alphaControllers = new List<CanvasGroupAlphaController>();
    private List<BossVisibilitySwitch> activeBossSwitches = new List<BossVisibilitySwitch>();

    private SettingsSaver.VisibilityMode currentMode;
    private bool hasBossActive = false;
    /// <summary>
    /// The number of frames after Awake during which controllers are searched for and updated
    /// again, which catches ones that appear late.
    /// </summary>
    private const int INITIALIZATION_RETRY_FRAMES = 10;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;

        currentMode = SettingsSaver.LoadVisibilityMode();

        StartCoroutine(RetryInitializationCoroutine());
    }

    private IEnumerator RetryInitializationCoroutine()
    {
        for (int i = 0; i < INITIALIZATION_RETRY_FRAMES; i++)
        {
            // Yielding null waits one frame, so the search and apply run on each of the ten frames
            // after Awake.
            yield return null;

            RefreshAlphaControllers();

            ApplyVisibilityMode();
        }

        Debug.Log($"[VisibilitySettingsManager] Finished retry initialization after {INITIALIZATION_RETRY_FRAMES} frames. Found {alphaControllers.Count} controller(s)");
    }

    private void Start()
    {
        InitializeVisibilitySettings();
    }

    public void InitializeVisibilitySettings()
    {
        currentMode = SettingsSaver.LoadVisibilityMode();

        RefreshAlphaControllers();

        ApplyVisibilityMode();

        Debug.Log($"[VisibilitySettingsManager] Initialized with mode: {currentMode}, found {alphaControllers.Count} controller(s)");
    }

    public void SetVisibilityMode(SettingsSaver.VisibilityMode mode, bool instant = true)
    {
        // Setting the current mode again does nothing, so it is neither saved nor re-applied.
        if (currentMode == mode) return;

        currentMode = mode;
        SettingsSaver.SaveVisibilityMode(mode);
        ApplyVisibilityMode(instant);
    }

    public SettingsSaver.VisibilityMode GetVisibilityMode()
    {
        return currentMode;
    }

    public void RegisterAlphaController(CanvasGroupAlphaController controller)
    {
        if (controller != null && !alphaControllers.Contains(controller))
        {
            alphaControllers.Add(controller);

            // A new controller gets the current mode at once instead of waiting for the next full
            // apply.
            ApplyModeToController(controller);
        }
    }

    public void UnregisterAlphaController(CanvasGroupAlphaController controller)
    {
        if (controller != null)
        {
            alphaControllers.Remove(controller);
        }
    }

    public void RegisterBossSwitch(BossVisibilitySwitch bossSwitch)
    {
        if (bossSwitch != null && !activeBossSwitches.Contains(bossSwitch))
        {
            activeBossSwitches.Add(bossSwitch);
            UpdateBossState();
        }
    }

    public void UnregisterBossSwitch(BossVisibilitySwitch bossSwitch)
    {
        if (bossSwitch != null)
        {
            activeBossSwitches.Remove(bossSwitch);
            UpdateBossState();
        }
    }

    public void RefreshAlphaControllers()
    {
        alphaControllers.Clear();
        alphaControllers.AddRange(FindObjectsOfType<CanvasGroupAlphaController>());
        Debug.Log($"[VisibilitySettingsManager] Found {alphaControllers.Count} CanvasGroupAlphaController(s) in scene");
    }

    private void UpdateBossState()
    {
        // True when any registered switch is non-null and active; an empty list gives false.
        bool newBossState = activeBossSwitches.Count > 0 && activeBossSwitches.Any(sw => sw != null && sw.IsSwitchActive);

        if (newBossState != hasBossActive)
        {
            hasBossActive = newBossState;

            // Only BossOnly depends on the boss state, so other modes skip the re-apply.
            if (currentMode == SettingsSaver.VisibilityMode.BossOnly)
            {
                ApplyVisibilityMode();
            }
        }
    }

    private void ApplyVisibilityMode(bool instant = true)
    {
        // Drops controllers destroyed since they were found, because Unity's null check is true
        // for destroyed objects.
        alphaControllers.RemoveAll(c => c == null);

        foreach (var controller in alphaControllers)
        {
            if (controller != null)
            {
                ApplyModeToController(controller, instant);
            }
        }
    }

    private void ApplyModeToController(CanvasGroupAlphaController controller, bool instant = true)
    {
        if (controller == null) return;

        // Off keeps controllers at max, AlwaysOn dims them, and BossOnly dims them only while a
        // boss is active.
        switch (currentMode)
        {
            case SettingsSaver.VisibilityMode.Off:

                controller.SetToMax(instant);
                break;

            case SettingsSaver.VisibilityMode.BossOnly:

                if (hasBossActive)
                {
                    controller.SetToDim(instant);
                }
                else
                {
                    controller.SetToMax(instant);
                }
                break;

            case SettingsSaver.VisibilityMode.AlwaysOn:

                controller.SetToDim(instant);
                break;
        }
    }

    public void OnBossSwitchStateChanged()
    {
        UpdateBossState();
    }

    private void OnEnable()
    {
        // Only the surviving instance refreshes, because a duplicate still gets OnEnable before
        // its deferred destroy takes effect.
        if (Instance != this) return;

        RefreshAlphaControllers();

        ApplyVisibilityMode();
    }

    public void ForceRefreshAndApply()
    {
        currentMode = SettingsSaver.LoadVisibilityMode();
        RefreshAlphaControllers();
        ApplyVisibilityMode();
        Debug.Log($"[VisibilitySettingsManager] Force refreshed - mode: {currentMode}, controllers: {alphaControllers.Count}");
    }

    /// <summary>
    /// The caller must start this as a coroutine; after the delay it reloads the mode and
    /// refreshes.
    /// </summary>
    public IEnumerator InitializeVisibilitySettingsDelayed(float delay = 0.1f)
    {
        yield return new WaitForSeconds(delay);
        ForceRefreshAndApply();
    }

    private void OnDestroy()
    {
        // Clears the static reference only for the active instance, so a destroyed duplicate
        // leaves it intact.
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
