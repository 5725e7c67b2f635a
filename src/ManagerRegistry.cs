/*
 * Persistent resettable manager that, on reset, logs the type of each entry in activeManagers,
 * empties the list and clears instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagerRegistry : RuntimeResetManager.ResettableManager
{
    private List<RuntimeResetManager.IResettable> activeManagers = new List<RuntimeResetManager.IResettable>();
    private static ManagerRegistry instance;

    protected override void Awake()
    {
        base.Awake();
        // Only the first registry claims instance and survives scene loads; later ones are kept
        // but not registered.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public override void ResetState()
    {
        Debug.Log("=== Manager Reset Summary ===");
        foreach (var manager in activeManagers)
        {
            Debug.Log($"Resetting: {manager.GetType().Name}");
        }
        
        activeManagers.Clear();
        instance = null;
    }
}
