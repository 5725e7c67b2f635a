/*
 * Keeps one persistent manager that scans for CubismModel objects. For each model name not seen
 * before, it places a clone under a hidden child container and turns on the clone's
 * CubismPhysicsController. The scan runs once in the first instance's Awake and again after every
 * scene load through the sceneLoaded subscription. A set of recorded model names decides what is
 * skipped, so models sharing a name get a single clone between them.
 */
using System.Collections.Generic;
using UnityEngine;
using Live2D.Cubism.Core;
using Live2D.Cubism.Framework.Physics;

public class Live2DPhysicsManager : MonoBehaviour
{
    /// <summary>
    /// Set either by Awake or by the Instance getter. The getter's AddComponent runs Awake first,
    /// which finds the field still null and so builds the container and runs the first scan.
    /// </summary>
    private static Live2DPhysicsManager _instance;
    private Transform physicsContainer;
    /// <summary>
    /// Keyed by GameObject name, not by object. A name is added only when a clone with a physics
    /// controller was kept.
    /// </summary>
    private HashSet<string> initializedModels = new HashSet<string>();

    // ===== ADVANCED SETTINGS =====
    [Header("Auto-Detection Settings")]
    [SerializeField] private bool scanActiveAndInactive = true;
    [SerializeField] private bool debugMode = true;

    public static Live2DPhysicsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                var obj = new GameObject("Live2DPhysicsManager");
                _instance = obj.AddComponent<Live2DPhysicsManager>();
                DontDestroyOnLoad(obj);
            }
            return _instance;
        }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
            SetupPhysicsContainer();
            AutoInitializeLive2DPhysics();
        }
        else
        {
            // Later copies destroy themselves, so only the first instance keeps its container and
            // runs scans.
            Destroy(gameObject);
        }
    }

    private void SetupPhysicsContainer()
    {
        // Create invisible (inactive) container
        var container = new GameObject("Live2D_Physics_Container");
        physicsContainer = container.transform;
        physicsContainer.SetParent(transform);
        // The container is inactive, so every clone placed under it stays inactive in the
        // hierarchy.
        container.SetActive(false);
    }

    private void AutoInitializeLive2DPhysics()
    {
        // Find Live2D models in scene (optionally including inactive ones)
        CubismModel[] allModels;

        if (scanActiveAndInactive)
        {
            // Resources.FindObjectsOfTypeAll also returns inactive objects, including the clones
            // under the container, which the loop below skips.
            allModels = Resources.FindObjectsOfTypeAll<CubismModel>();
        }
        else
        {
            allModels = FindObjectsOfType<CubismModel>();
        }

        if (debugMode)
        {
            Debug.Log($"Found {allModels.Length} Live2D models in scene 🔍");
        }

        // Initialize physics for each discovered model
        foreach (var model in allModels)
        {
            // Skipping the clones stops later refreshes from cloning the clones, whose
            // "_PhysicsInit" names are never in the set.
            if (physicsContainer != null && model.transform.IsChildOf(physicsContainer)) continue;
            InitializeLive2DModel(model.gameObject);
        }
    }

    private void InitializeLive2DModel(GameObject modelObject)
    {
        if (modelObject == null) return;

        string modelId = modelObject.name;

        // Skip if already initialized
        if (initializedModels.Contains(modelId))
        {
            if (debugMode) Debug.Log($"Model {modelId} already initialized ✅");
            return;
        }

        // Clone model for physics initialization
        GameObject initClone = Instantiate(modelObject, Vector3.zero, Quaternion.identity, physicsContainer);
        initClone.name = modelId + "_PhysicsInit";

        // Enable physics on the clone
        var physics = initClone.GetComponent<CubismPhysicsController>();
        if (physics != null)
        {
            physics.enabled = true;
            initializedModels.Add(modelId);

            if (debugMode) Debug.Log($"Successfully initialized physics for {modelId} ✨");
        }
        else
        {
            // Without a physics controller the clone is removed and the name is not recorded, so
            // the next scan clones that model again.
            Destroy(initClone);
            if (debugMode) Debug.LogWarning($"No physics controller found on {modelId} ⚠️");
        }
    }

    // ===== PUBLIC METHODS =====

    // Call this when new Live2D models are added to scene
    public void RefreshPhysicsInitialization()
    {
        AutoInitializeLive2DPhysics();
    }

    // Check if specific model is initialized
    public bool IsModelInitialized(string modelId)
    {
        return initializedModels.Contains(modelId);
    }

    // Subscribe to scene load events
    private void OnEnable()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        RefreshPhysicsInitialization();
    }
}
