using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;

namespace RogueChoice
{
public class RogueChoiceReRoll : MonoBehaviour
{
    [Header("Re-Roll Settings")]
    [SerializeField] private string shopRerollKey = "ShopReroll";
    [SerializeField] private string reRollTextFormat = "{0}"; // {0} = current re-rolls remaining

    [Header("References")]
    [SerializeField] private RogueChoiceWeaponController weaponController;
    [SerializeField] private RogueChoiceCharController charController;
    [SerializeField] private Button reRollButton;

    /// <summary>
    /// Example: saved level 2 reads levels[1].modifier; 2.6 rounds to 3 re-rolls.
    /// </summary>
    [Tooltip("Same ShopReroll asset as the Inn. Reroll attempts = modifier on the row for the current shop level (levels[level-1].modifier), not the level index.")]
    [SerializeField] private ShopUpgrade shopRerollUpgradeData;

    [Header("UI Feedback")]
    [SerializeField] private TextMeshProUGUI reRollCountText;

    [Header("UI Layering")]
    [Tooltip("CharRogueBox puts a Canvas on character portraits with overrideSorting (see focused/unfocused/selectedSortingOrder). Enable this so the re-roll button sorts above those layers.")]
    [SerializeField] private bool ensureReRollButtonOnTop = true;
    /// <summary>
    /// This canvas needs a raycaster of its own or clicks on the button are not registered once
    /// override sorting is on.
    /// </summary>
    [Tooltip("Must be greater than CharRogueBox portrait Canvas sorting (e.g. higher than selectedSortingOrder).")]
    [SerializeField] private int reRollButtonCanvasSortingOrder = 50;

    /// <summary>
    /// Per-instance copies mirror the static pool for display; every decision reads the static
    /// fields.
    /// </summary>
    private PlayerDataHolder playerDataHolder;
    private int currentReRolls = 0;
    private int maxReRolls = 0;

    // One pool for the whole rogue-choice screen: do not use a per-instance OnEnable overwrite,
    // or the second controller would reset available rerolls to its own max after the first one used one.
    private static bool s_stageRerollInitialized;
    private static int s_remainingRerolls;
    private static int s_maxRerolls;

    /// <summary>
    /// Clears the shared pool when a scene is loaded in single mode, so a new combat
    /// does not keep the previous fight's exhausted reroll count.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    private static void RegisterSharedPoolResetOnSceneLoad()
    {
        // Removing first keeps the handler registered once even if this hook runs again in the
        // same domain.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoadedResetSharedRerollPool;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoadedResetSharedRerollPool;
    }

    private static void OnSceneLoadedResetSharedRerollPool(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        // Additive loads keep the running fight's pool, so only single-mode loads count as a new
        // combat.
        if (mode != UnityEngine.SceneManagement.LoadSceneMode.Single)
            return;
        ResetSharedPoolForNewCombat();
    }

    /// <summary>
    /// Clears the shared per-combat re-roll pool; next refresh re-reads PlayerDataHolder and modifier.
    /// </summary>
    public static void ResetSharedPoolForNewCombat()
    {
        // Only clears the flag; the next InitializeReRollCount, click or
        // BeginNewRogueChoiceSession reads the shop level again.
        s_stageRerollInitialized = false;
        s_remainingRerolls = 0;
        s_maxRerolls = 0;
    }

    private void Awake()
    {
        if (weaponController == null)
            weaponController = FindObjectOfType<RogueChoiceWeaponController>();

        if (charController == null)
            charController = FindObjectOfType<RogueChoiceCharController>();

        if (reRollButton == null)
            reRollButton = GetComponent<Button>();

        playerDataHolder = FindObjectOfType<PlayerDataHolder>();
        if (playerDataHolder == null)
            Debug.LogError("[RogueChoiceReRoll] PlayerDataHolder not found! Make sure it exists in the scene.");
    }

    private void Start()
    {
        InitializeReRollCount();
        EnsureReRollButtonCanvasOnTop();

        if (reRollButton != null)
            reRollButton.onClick.AddListener(OnReRollButtonClicked);

        UpdateReRollUI();
    }

    /// <summary>
    /// Before the pool exists OnEnable leaves the display alone; Start fills it.
    /// </summary>
    private void OnEnable()
    {
        // Sync button text/state with the shared pool when refreshed (never overwrite the pool from shop on every refresh).
        if (s_stageRerollInitialized)
        {
            currentReRolls = s_remainingRerolls;
            maxReRolls = s_maxRerolls;
            UpdateReRollUI();
        }
    }

    /// <summary>
    /// Call when arriving at a new rogue-choice / weapon-choice session (e.g. after victory) so the pool matches ShopReroll level again.
    /// </summary>
    public static void BeginNewRogueChoiceSession()
    {
        // The key and asset come from the first instance found, including inactive ones, so all
        // instances should share one configuration.
        var pdh = PlayerDataHolder.Instance != null ? PlayerDataHolder.Instance : FindObjectOfType<PlayerDataHolder>();
        var instances = FindObjectsOfType<RogueChoiceReRoll>(true);
        // Used only when no instance exists, in which case cfg stays null and the saved level
        // itself becomes the count.
        string key = "ShopReroll";
        ShopUpgrade cfg = null;
        // Example: saved level 3 with no instances returns 3 re-rolls; saved level 0 returns 0
        // either way.
        if (instances != null && instances.Length > 0)
        {
            key = instances[0].shopRerollKey;
            cfg = instances[0].shopRerollUpgradeData;
        }

        s_maxRerolls = GetRerollAttemptsForShop(pdh, key, cfg);
        s_remainingRerolls = s_maxRerolls;
        s_stageRerollInitialized = true;

        if (pdh != null)
            Debug.Log($"[RogueChoiceReRoll] New rogue-choice session: {s_remainingRerolls}/{s_maxRerolls} re-rolls (ShopReroll level={pdh.GetShopItem(key)})");
        else
            Debug.LogWarning("[RogueChoiceReRoll] BeginNewRogueChoiceSession: PlayerDataHolder missing; rerolls set to 0.");

        SyncAllInstancesFromShared();
    }

    /// <summary>
    /// Inn ShopReroll row's reroll count is stored per shop level in modifier (level index is what is saved in PlayerDataHolder).
    /// When shopRerollUpgradeData is missing, falls back to the saved shop level (legacy behavior).
    /// </summary>
    private static int GetRerollAttemptsForShop(PlayerDataHolder pdh, string shopKey, ShopUpgrade shopRerollUpgradeData)
    {
        // With no player data there is no purchase, so no re-rolls are granted.
        if (pdh == null) return 0;
        int currentShopLevel = pdh.GetShopItem(shopKey);
        // Level 0 = never purchased / default: Inn shows and counts reroll as 0. Do not let
        // ShopUpgrade's level[0].modifier (often 1) grant a reroll until they pay to unlock the upgrade.
        if (currentShopLevel <= 0)
            return 0;
        if (shopRerollUpgradeData == null || shopRerollUpgradeData.levels == null || shopRerollUpgradeData.levels.Length == 0)
        {
            Debug.LogWarning("[RogueChoiceReRoll] shopRerollUpgradeData not assigned — using shop level as reroll count (legacy). Assign ShopReroll ShopUpgrade to use per-level modifiers.");
            return currentShopLevel;
        }

        // Levels above the table length use the last row; level 1 maps to row 0.
        int levelIndex = Mathf.Clamp(currentShopLevel - 1, 0, shopRerollUpgradeData.levels.Length - 1);
        float m = shopRerollUpgradeData.levels[levelIndex].modifier;
        // Negative modifiers are clamped to zero, so the count never starts negative.
        return Mathf.Max(0, Mathf.RoundToInt(m));
    }

    private static void SyncAllInstancesFromShared()
    {
        var all = FindObjectsOfType<RogueChoiceReRoll>(true);
        for (int i = 0; i < all.Length; i++)
        {
            all[i].currentReRolls = s_remainingRerolls;
            all[i].maxReRolls = s_maxRerolls;
            all[i].UpdateReRollUI();
        }
    }

    /// <summary>
    /// CharRogueBox sets a Canvas on the portrait root with overrideSorting for focus bringing-to-front.
    /// Those canvases stack above elements without sorting, so the button must sit on a higher sorting order.
    /// </summary>
    private void EnsureReRollButtonCanvasOnTop()
    {
        if (!ensureReRollButtonOnTop || reRollButton == null) return;
        var go = reRollButton.gameObject;
        var canvas = go.GetComponent<Canvas>();
        if (canvas == null)
            canvas = go.AddComponent<Canvas>();
        canvas.overrideSorting = true;
        canvas.sortingOrder = reRollButtonCanvasSortingOrder;
        if (go.GetComponent<GraphicRaycaster>() == null)
            go.AddComponent<GraphicRaycaster>();
    }

    /// <summary>
    /// Only the first instance to get here reads the shop; later instances copy the shared values.
    /// </summary>
    private void InitializeReRollCount()
    {
        if (s_stageRerollInitialized)
        {
            currentReRolls = s_remainingRerolls;
            maxReRolls = s_maxRerolls;
            return;
        }

        if (playerDataHolder != null)
        {
            // Set after the value is read so a failure in the lookup leaves the pool uninitialized
            // and a later call retries.
            s_maxRerolls = GetRerollAttemptsForCurrentShopLevel();
            s_remainingRerolls = s_maxRerolls;
            s_stageRerollInitialized = true;
            Debug.Log($"[RogueChoiceReRoll] Initialized shared pool for this stage: {s_remainingRerolls}/{s_maxRerolls} re-rolls (ShopReroll level={playerDataHolder.GetShopItem(shopRerollKey)})");
        }
        else
        {
            Debug.LogError("[RogueChoiceReRoll] PlayerDataHolder not found - cannot initialize re-roll count!");
            s_maxRerolls = 0;
            s_remainingRerolls = 0;
            // Marked initialized even without data, so re-rolls stay at 0 for this stage rather
            // than being retried on every click.
            s_stageRerollInitialized = true;
        }

        currentReRolls = s_remainingRerolls;
        maxReRolls = s_maxRerolls;
        // Instances that enabled earlier showed stale values; pushing the fresh pool to all of
        // them keeps every button the same.
        SyncAllInstancesFromShared();
    }

    private int GetRerollAttemptsForCurrentShopLevel()
    {
        return GetRerollAttemptsForShop(playerDataHolder, shopRerollKey, shopRerollUpgradeData);
    }

    private void OnDestroy()
    {
        if (reRollButton != null)
        {
            reRollButton.onClick.RemoveListener(OnReRollButtonClicked);
        }
    }

    /// <summary>
    /// Called when the Re-Roll button is clicked
    /// </summary>
    public void OnReRollButtonClicked()
    {
        // Covers a click through the helper before this instance's Start has run.
        if (!s_stageRerollInitialized)
            InitializeReRollCount();

        Debug.Log($"[RogueChoiceReRoll] Re-Roll button clicked! Current re-rolls: {s_remainingRerolls}/{s_maxRerolls}");

        // Only checked here; the count is decremented at the end of the coroutine, so two clicks
        // in one frame can both pass and drive the pool below zero.
        if (s_remainingRerolls <= 0)
        {
            Debug.LogWarning("[RogueChoiceReRoll] No re-rolls remaining!");
            return;
        }

        StartCoroutine(PerformReRoll());
    }

    /// <summary>
    /// Performs the re-roll operation: clears current boxes and rolls new ones
    /// </summary>
    private IEnumerator PerformReRoll()
    {
        Debug.Log("[RogueChoiceReRoll] Starting re-roll process...");

        // Step 1: Clear LayoutGroupFlyInController modules to allow re-registration
        Debug.Log("[RogueChoiceReRoll] Step 1: Clearing LayoutGroupFlyInController registrations...");
        // Modules are cleared before the old boxes go, so the fly-in controller does not keep
        // handles to destroyed boxes.
        LayoutGroupFlyInController layoutController = FindObjectOfType<LayoutGroupFlyInController>();
        if (layoutController != null)
        {
            layoutController.ClearModules();
            Debug.Log("[RogueChoiceReRoll] ✅ LayoutGroupFlyInController modules cleared");
        }
        else
        {
            Debug.LogWarning("[RogueChoiceReRoll] ⚠️ LayoutGroupFlyInController not found - animation may not work properly!");
        }

        // Resolve active controllers at click time without overwriting the serialized fields.
        RogueChoiceWeaponController activeWeapon = weaponController != null ? weaponController : FindObjectOfType<RogueChoiceWeaponController>();
        RogueChoiceCharController activeChar = charController != null ? charController : FindObjectOfType<RogueChoiceCharController>();

        bool weaponActive = activeWeapon != null && activeWeapon.isActiveAndEnabled;
        bool charActive = activeChar != null && activeChar.isActiveAndEnabled;

        // The weapon flow wins when both are active, so only one set of boxes is cleared and
        // rolled.
        if (weaponActive && charActive)
            Debug.LogWarning("[RogueChoiceReRoll] Both RogueChoiceWeaponController and RogueChoiceCharController are active; using weapon flow.");

        // Step 2: Clear current RogueBoxes
        Debug.Log("[RogueChoiceReRoll] Step 2: Clearing current RogueBoxes...");

        if (weaponActive)
        {
            activeWeapon.ClearAllRogueBoxes();
            Debug.Log("[RogueChoiceReRoll] ✅ Weapon RogueBoxes cleared");
        }
        else if (charActive)
        {
            activeChar.ClearAllRogueBoxes();
            Debug.Log("[RogueChoiceReRoll] ✅ Character RogueBoxes cleared");
        }
        else
        {
            Debug.LogError("[RogueChoiceReRoll] ❌ No active RogueChoiceWeaponController or RogueChoiceCharController!");
            // Exiting here leaves the count unchanged and also skips the decrement.
            yield break;
        }

        // Step 3: Roll for new RogueBoxes
        Debug.Log("[RogueChoiceReRoll] Step 3: Rolling for new RogueBoxes...");

        if (weaponActive)
        {
            // The weapon roll method is not public, so it is looked up by name; renaming it makes
            // every weapon re-roll stop here without using a re-roll.
            var method = typeof(RogueChoiceWeaponController).GetMethod("RollForRogueBoxes",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (method != null)
            {
                // An exception inside the invoked method ends the coroutine before the decrement,
                // so that re-roll is not charged.
                method.Invoke(activeWeapon, null);
                Debug.Log("[RogueChoiceReRoll] ✅ New weapon RogueBoxes rolled");
            }
            else
            {
                Debug.LogError("[RogueChoiceReRoll] ❌ Could not find RollForRogueBoxes on RogueChoiceWeaponController!");
                yield break;
            }
        }
        else
        {
            activeChar.RollForRogueBoxes();
            Debug.Log("[RogueChoiceReRoll] ✅ New character RogueBoxes rolled");
        }

        // Step 3.5: Refresh LayoutGroupFlyInAnimatable items list to include newly created boxes
        Debug.Log("[RogueChoiceReRoll] Step 3.5: Refreshing LayoutGroupFlyInAnimatable items list...");
        // Without a fly-in animatable, the wait is skipped and the re-roll is still charged.
        if (layoutController != null && layoutController.flyInAnimatable != null)
        {
            // Wait a frame for all new boxes to be fully set up and registered
            yield return new WaitForEndOfFrame();
            
            layoutController.flyInAnimatable.RefreshItemList();
            Debug.Log("[RogueChoiceReRoll] ✅ LayoutGroupFlyInAnimatable items list refreshed");
        }
        else
        {
            Debug.LogWarning("[RogueChoiceReRoll] ⚠️ LayoutGroupFlyInAnimatable not found - animations may not work properly!");
        }

        // Step 4: Decrement shared re-roll counter and keep all instances in sync
        s_remainingRerolls--;
        Debug.Log($"[RogueChoiceReRoll] Step 4: Shared re-roll counter updated to {s_remainingRerolls}/{s_maxRerolls}");
        SyncAllInstancesFromShared();

        Debug.Log("[RogueChoiceReRoll] 🎉 Re-roll process completed successfully!");
    }

    /// <summary>
    /// Update the UI to reflect the current re-roll state
    /// </summary>
    private void UpdateReRollUI()
    {
        // Update text display
        if (reRollCountText != null)
        {
            // Example: with reRollTextFormat "{0} left" and 2 remaining the label reads "2 left".
            reRollCountText.text = string.Format(reRollTextFormat, s_remainingRerolls);
        }

        // Update button interactability
        if (reRollButton != null)
        {
            // The button turns off at zero, which also keeps clicks away while the pool is empty.
            reRollButton.interactable = (s_remainingRerolls > 0);
        }
    }

    /// <summary>
    /// Get current re-roll count
    /// </summary>
    public int GetCurrentReRolls()
    {
        return s_remainingRerolls;
    }

    /// <summary>
    /// Get maximum re-roll count
    /// </summary>
    public int GetMaxReRolls()
    {
        return s_maxRerolls;
    }

    /// <summary>
    /// Check if re-rolls are available
    /// </summary>
    public bool CanReRoll()
    {
        return s_remainingRerolls > 0;
    }

    /// <summary>
    /// Force reset re-roll count (useful for debugging or special cases)
    /// </summary>
    public void ResetForNewStage()
    {
        // Affects the shared pool of every instance, not just this one.
        BeginNewRogueChoiceSession();
    }
}

/// <summary>
/// Helper class to call ReRoll functionality from Naninovel or other systems
/// </summary>
public static class RogueChoiceReRollHelper
{
    /// <summary>
    /// The cached instance is dropped once its object is destroyed, because Unity's null check then
    /// returns true and a new search runs.
    /// </summary>
    private static RogueChoiceReRoll _reRollInstance;

    private static RogueChoiceReRoll GetReRollInstance()
    {
        if (_reRollInstance == null)
        {
            // The lookup skips inactive objects, so calls made while the only re-roll object is
            // inactive find nothing.
            _reRollInstance = Object.FindObjectOfType<RogueChoiceReRoll>();
            if (_reRollInstance == null)
            {
                Debug.LogError("[RogueChoiceReRollHelper] RogueChoiceReRoll not found! Make sure it's attached to a GameObject in the scene.");
            }
        }
        return _reRollInstance;
    }

    /// <summary>
    /// Call this from Naninovel to trigger a re-roll
    /// </summary>
    public static void ReRoll()
    {
        var instance = GetReRollInstance();
        if (instance != null)
        {
            instance.OnReRollButtonClicked();
        }
    }

    /// <summary>
    /// Get current re-roll count
    /// </summary>
    public static int GetCurrentReRolls()
    {
        var instance = GetReRollInstance();
        return instance != null ? instance.GetCurrentReRolls() : 0;
    }

    /// <summary>
    /// Get maximum re-roll count
    /// </summary>
    public static int GetMaxReRolls()
    {
        var instance = GetReRollInstance();
        return instance != null ? instance.GetMaxReRolls() : 0;
    }

    /// <summary>
    /// Check if re-rolls are available
    /// </summary>
    public static bool CanReRoll()
    {
        var instance = GetReRollInstance();
        return instance != null ? instance.CanReRoll() : false;
    }

    /// <summary>
    /// Reset re-rolls for new stage
    /// </summary>
    public static void ResetForNewStage()
    {
        // Does not need an instance, so it works even when no re-roll object is in the scene.
        RogueChoiceReRoll.BeginNewRogueChoiceSession();
    }

    /// <summary>
    /// Looks up the re-roll instance and reads its current count
    /// </summary>
    public static void UpdateReRollUI()
    {
        var instance = GetReRollInstance();
        if (instance != null)
        {
            // The return value is discarded; nothing on screen changes here.
            instance.GetCurrentReRolls();
        }
    }
}
}
