using UnityEngine;

// Runs early (-10000) to ensure the system prefab exists before other scripts initialize
[DefaultExecutionOrder(-10000)]
public class SystemPrefabEnsurer : MonoBehaviour
{
    [Header("Assign your system prefab here")]
    public GameObject systemPrefab;

    [Tooltip("Set a unique tag for your system object (optional but robust)")]
    public string systemTag = "SystemSingleton";

    void Awake()
    {
        // Check for existing system object by tag
        GameObject existingSystem = GameObject.FindWithTag(systemTag);
        if (existingSystem == null)
        {
            // A null systemPrefab makes Instantiate throw here.
            GameObject newSystem = Instantiate(systemPrefab);
            // Tagging the instance lets later scenes find it, provided it outlives scene loads.
            newSystem.tag = systemTag;
            Debug.Log($"[SystemPrefabEnsurer] Instantiated system prefab: {newSystem.name} ✅");
        }
        else
        {
            Debug.Log($"[SystemPrefabEnsurer] System prefab already exists: {existingSystem.name} 🟢");
        }
    }
}
