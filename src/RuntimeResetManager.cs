/*
 * Calls ResetState on every live registered IResettable when the application quits. A GameObject
 * carrying this component is created before the first scene loads so OnApplicationQuit is
 * received, and the static list and quit flag are cleared at subsystem registration so entries
 * from an earlier play session do not remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RuntimeResetManager : MonoBehaviour
{
    /// <summary>
    /// Weak references let collected objects drop out; dead entries are pruned on unregister and
    /// before a reset.
    /// </summary>
    private static readonly List<WeakReference> managersToReset = new List<WeakReference>();
    private static bool isQuitting = false;

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    private static void OnRuntimeLoad()
    {
        managersToReset.Clear();
        isQuitting = false;
    }

    public static void RegisterManager(IResettable manager)
    {
        managersToReset.Add(new WeakReference(manager));
    }

    public static void UnregisterManager(IResettable manager)
    {
        // Also prunes every dead entry while removing this one.
        managersToReset.RemoveAll(weakRef => !weakRef.IsAlive || weakRef.Target == manager);
    }

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    private static void InstallResetHandler()
    {
        var go = new GameObject("RuntimeResetManager");
        DontDestroyOnLoad(go);
        go.AddComponent<RuntimeResetManager>();
    }

    private void OnApplicationQuit()
    {
        isQuitting = true;
        ForceResetAll();
    }

    public static void ForceResetAll()
    {
        // Clean up dead references first
        managersToReset.RemoveAll(weakRef => !weakRef.IsAlive);

        // Reset all alive managers
        foreach (var weakRef in managersToReset)
        {
            if (weakRef.Target is IResettable resettable)
            {
                resettable.ResetState();
            }
        }
        
        // Clear the list after reset
        managersToReset.Clear();
    }

    public interface IResettable
    {
        void ResetState();
    }

    public abstract class ResettableManager : MonoBehaviour, IResettable
    {
        public abstract void ResetState();
        
        protected virtual void Awake()
        {
            RuntimeResetManager.RegisterManager(this);
        }
        
        protected virtual void OnDestroy()
        {
            // During quit the list is cleared by ForceResetAll, so unregistering is skipped.
            if (!RuntimeResetManager.isQuitting)
            {
                RuntimeResetManager.UnregisterManager(this);
            }
        }
    }
}
