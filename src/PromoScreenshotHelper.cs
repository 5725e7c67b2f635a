/*
 * Maps three hotkeys to three language slots for staging promotional shots. The first press
 * freezes time, using CombatManager's promo pause when it accepts, and otherwise setting
 * Time.timeScale to 0 after saving the old value. A different slot while frozen only switches
 * language, and pressing the active slot again unfreezes the same way it froze. Each press sets
 * the language through LocalizationManager, then awaits LocaleSyncManager. While that runs, the
 * busy flag blocks all input, including the screenshot key.
 */
using System;
using UnityEngine;
using Cysharp.Threading.Tasks;

/// <summary>
/// One hotkey per language: switch to that language and freeze the scene (Time.timeScale = 0).
/// Press the same language hotkey again to restore normal play.
/// Optional: F12 saves a PNG to persistentDataPath while frozen.
/// </summary>
public class PromoScreenshotHelper : MonoBehaviour
{
    public static PromoScreenshotHelper Instance { get; private set; }

    [Tooltip("Unity localization codes (must match your locales), e.g. en / zh-Hans / zh-Hant.")]
    [SerializeField] private string languageCode0 = "en";
    [SerializeField] private string languageCode1 = "zh-Hans";
    [SerializeField] private string languageCode2 = "zh-Hant";

    [SerializeField] private KeyCode hotkeyLanguage0 = KeyCode.F9;
    [SerializeField] private KeyCode hotkeyLanguage1 = KeyCode.F10;
    [SerializeField] private KeyCode hotkeyLanguage2 = KeyCode.F11;

    [Header("Optional screenshot (while frozen)")]
    [SerializeField] private KeyCode captureScreenshotKey = KeyCode.F12;
    [SerializeField] private bool logCapturePath = true;

    [Header("Behaviour")]
    [Tooltip("If true, only runs in the Unity Editor or in Development Builds. Turn off for promo capture in release/player builds.")]
    [SerializeField] private bool restrictToEditorAndDevBuild = false;

    /// <summary>
    /// promoFrozen, activeSlot and usingCombatPause together record how the freeze was made, so the
    /// matching undo is used later; activeSlot is -1 while not frozen.
    /// </summary>
    private bool promoFrozen;
    private int activeSlot = -1;
    private bool usingCombatPause;
    private float savedTimeScale = 1f;
    private bool busy;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    private void Update()
    {
        // With the flag on, input is ignored only in builds that are neither the editor nor a
        // development build.
        if (restrictToEditorAndDevBuild && !Application.isEditor && !Debug.isDebugBuild)
            return;

        if (busy)
            return;

        // Only one hotkey is handled per frame, checked in slot order, and a language hotkey
        // pressed in the same frame suppresses the screenshot key.
        if (hotkeyLanguage0 != KeyCode.None && Input.GetKeyDown(hotkeyLanguage0))
        {
            OnHotkeyPressed(0).Forget();
            return;
        }

        if (hotkeyLanguage1 != KeyCode.None && Input.GetKeyDown(hotkeyLanguage1))
        {
            OnHotkeyPressed(1).Forget();
            return;
        }

        if (hotkeyLanguage2 != KeyCode.None && Input.GetKeyDown(hotkeyLanguage2))
        {
            OnHotkeyPressed(2).Forget();
            return;
        }

        if (promoFrozen && captureScreenshotKey != KeyCode.None && Input.GetKeyDown(captureScreenshotKey))
            CapturePromoScreenshot();
    }

    private string LanguageCodeForSlot(int slot)
    {
        switch (slot)
        {
            case 0: return languageCode0;
            case 1: return languageCode1;
            case 2: return languageCode2;
            // Unknown slots fall back to "en"; Update only passes 0 to 2.
            default: return "en";
        }
    }

    private async UniTaskVoid OnHotkeyPressed(int slot)
    {
        // Cleared in finally, so an exception from SetLanguage or from the sync await still
        // releases the input lock.
        busy = true;
        try
        {
            if (promoFrozen && activeSlot == slot)
            {
                // If CombatManager made the freeze but no longer exists, time is restored from
                // savedTimeScale instead.
                if (usingCombatPause && CombatManager.instance != null)
                    CombatManager.instance.UnfreezeTime();
                else
                    Time.timeScale = savedTimeScale;

                usingCombatPause = false;
                promoFrozen = false;
                activeSlot = -1;
                Debug.Log("[PromoScreenshotHelper] Resumed. Locale left as-is.");
                return;
            }

            if (!promoFrozen)
            {
                // Saved only when entering the freeze, so switching slots while frozen keeps the
                // original scale rather than 0.
                savedTimeScale = Time.timeScale;
                bool froze = CombatManager.instance != null && CombatManager.instance.TryEnterPromoPause();

                usingCombatPause = froze;
                if (!froze)
                    Time.timeScale = 0f;

                promoFrozen = true;
                activeSlot = slot;
            }
            else
            {
                // Switching slots keeps the existing freeze method; it only changes which hotkey
                // resumes play.
                activeSlot = slot;
            }

            string code = LanguageCodeForSlot(slot);

            if (LocalizationManager.Instance != null)
                LocalizationManager.Instance.SetLanguage(code);
            else
                Debug.LogWarning("[PromoScreenshotHelper] LocalizationManager.Instance is null.");

            if (LocaleSyncManager.Instance != null)
                await LocaleSyncManager.Instance.WaitAndSyncToUnityLocale();
            else
                Debug.LogWarning("[PromoScreenshotHelper] LocaleSyncManager.Instance is null — Unity UI may update but Naninovel may not.");

            Debug.Log($"[PromoScreenshotHelper] Promo freeze active, locale '{code}'. Press same hotkey again to resume.");
        }
        finally
        {
            busy = false;
        }
    }

    private void CapturePromoScreenshot()
    {
        string timestamp = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
        string filename = $"Promo_{timestamp}.png";
        string path = System.IO.Path.Combine(Application.persistentDataPath, filename);
        // The file name has one-second resolution, so two captures within the same second write to
        // the same path.
        ScreenCapture.CaptureScreenshot(path);
        if (logCapturePath)
            Debug.Log($"[PromoScreenshotHelper] Screenshot saved: {path}");
    }
}
