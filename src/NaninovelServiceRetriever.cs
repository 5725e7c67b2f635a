using UnityEngine;
using System;
using Naninovel;

/// <summary>
/// Utility class for retrying Naninovel Engine.GetService<T>() calls when services are not available
/// </summary>
public static class NaninovelServiceRetriever
{
    /// <summary>
    /// Retrieves a Naninovel service without waiting; GetServiceAsync retries
    /// </summary>
    /// <typeparam name="T">Type of the Naninovel service</typeparam>
    /// <param name="maxRetries">Not a retry count here: each phase is checked once; 0 or less returns null</param>
    /// <param name="retryDelay">Not used: this version does not wait between attempts</param>
    /// <param name="enableDebugLogs">Enable debug logging (default: false)</param>
    /// <returns>The requested service or null if it is not available yet</returns>
    public static T GetService<T>(
        int maxRetries = DefaultSettings.MaxRetries, 
        float retryDelay = DefaultSettings.RetryDelay, 
        bool enableDebugLogs = false) where T : class, IEngineService
    {
        // Does not wait: sleeping here would block the thread the engine needs to finish
        // initializing. Each phase is checked once and null is returned if it is not ready;
        // use GetServiceAsync to wait.
        T service = null;
        
        // Wait for Engine to be initialized first
        var engineInitRetries = 0;
        // If the engine is not initialized, null is returned after a single check.
        while (!Engine.Initialized && engineInitRetries < maxRetries)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"⏳ NaninovelServiceRetriever: Waiting for Engine to initialize... ({engineInitRetries + 1}/{maxRetries})");
            }
            
            engineInitRetries++;
            if (engineInitRetries >= maxRetries)
            {
                Debug.LogError($"❌ NaninovelServiceRetriever: Engine failed to initialize after {maxRetries} attempts!");
                return null;
            }
            
            Debug.LogWarning("⚠️ NaninovelServiceRetriever: Engine is not initialized yet; use GetServiceAsync to wait for it.");
            return null;
        }
        
        // Now retry getting the service
        var retryCount = 0;
        // With maxRetries of 0 or less both loops are skipped, so the error is logged and null is
        // returned.
        while (service == null && retryCount < maxRetries)
        {
            service = Engine.GetService<T>();
            
            if (service == null)
            {
                retryCount++;
                
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"⚠️ NaninovelServiceRetriever: {typeof(T).Name} not available, retry {retryCount}/{maxRetries}...");
                }
                
                // There is no sleep between attempts; the service is tried only once.
                if (retryCount < maxRetries)
                {
                    break;
                }
            }
        }
        
        if (service != null)
        {
            if (enableDebugLogs)
            {
                // retryCount counts failed attempts before success, so 0 means the first call
                // succeeded.
                Debug.Log($"✅ NaninovelServiceRetriever: Successfully retrieved {typeof(T).Name} after {retryCount} retries");
            }
        }
        else
        {
            Debug.LogError($"❌ NaninovelServiceRetriever: Failed to retrieve {typeof(T).Name} after {maxRetries} retries!");
        }
        
        return service;
    }
    
    /// <summary>
    /// Retrieves a Naninovel service with automatic retry mechanism (async version)
    /// </summary>
    /// <typeparam name="T">Type of the Naninovel service</typeparam>
    /// <param name="maxRetries">Maximum number of retry attempts (default: 100)</param>
    /// <param name="retryDelay">Delay between retries in seconds (default: 0.1)</param>
    /// <param name="enableDebugLogs">Enable debug logging (default: false)</param>
    /// <returns>Task that provides the service</returns>
    public static async UniTask<T> GetServiceAsync<T>(
        int maxRetries = DefaultSettings.MaxRetries, 
        float retryDelay = DefaultSettings.RetryDelay, 
        bool enableDebugLogs = false) where T : class, IEngineService
    {
        T service = null;
        
        // Wait for Engine to be initialized first
        var engineInitRetries = 0;
        // Each phase gets its own maxRetries budget; null is returned as soon as the count reaches
        // maxRetries. It awaits UniTask.Delay, so the caller's thread is not blocked.
        while (!Engine.Initialized && engineInitRetries < maxRetries)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"⏳ NaninovelServiceRetriever: Waiting for Engine to initialize... ({engineInitRetries + 1}/{maxRetries})");
            }
            
            engineInitRetries++;
            if (engineInitRetries >= maxRetries)
            {
                Debug.LogError($"❌ NaninovelServiceRetriever: Engine failed to initialize after {maxRetries} attempts!");
                return null;
            }
            
            await UniTask.Delay((int)(retryDelay * 1000));
        }
        
        // Now retry getting the service
        var retryCount = 0;
        while (service == null && retryCount < maxRetries)
        {
            service = Engine.GetService<T>();
            
            if (service == null)
            {
                retryCount++;
                
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"⚠️ NaninovelServiceRetriever: {typeof(T).Name} not available, retry {retryCount}/{maxRetries}...");
                }
                
                if (retryCount < maxRetries)
                {
                    await UniTask.Delay((int)(retryDelay * 1000));
                }
            }
        }
        
        if (service != null)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"✅ NaninovelServiceRetriever: Successfully retrieved {typeof(T).Name} after {retryCount} retries");
            }
        }
        else
        {
            Debug.LogError($"❌ NaninovelServiceRetriever: Failed to retrieve {typeof(T).Name} after {maxRetries} retries!");
        }
        
        return service;
    }
    
    /// <summary>
    /// Retrieves multiple Naninovel services with automatic retry mechanism
    /// </summary>
    /// <typeparam name="T1">First service type</typeparam>
    /// <typeparam name="T2">Second service type</typeparam>
    /// <param name="maxRetries">Maximum number of retry attempts (default: 100)</param>
    /// <param name="retryDelay">Delay between retries in seconds (default: 0.1)</param>
    /// <param name="enableDebugLogs">Enable debug logging (default: false)</param>
    /// <returns>Tuple containing both services</returns>
    public static (T1, T2) GetServices<T1, T2>(
        int maxRetries = DefaultSettings.MaxRetries, 
        float retryDelay = DefaultSettings.RetryDelay, 
        bool enableDebugLogs = false) where T1 : class, IEngineService where T2 : class, IEngineService
    {
        // Sequential: the worst-case waits add up. A null first service does not stop the attempt
        // for the second, and either element may be null.
        var service1 = GetService<T1>(maxRetries, retryDelay, enableDebugLogs);
        var service2 = GetService<T2>(maxRetries, retryDelay, enableDebugLogs);
        
        return (service1, service2);
    }
    
    /// <summary>
    /// Retrieves multiple Naninovel services with automatic retry mechanism (async version)
    /// </summary>
    /// <typeparam name="T1">First service type</typeparam>
    /// <typeparam name="T2">Second service type</typeparam>
    /// <param name="maxRetries">Maximum number of retry attempts (default: 100)</param>
    /// <param name="retryDelay">Delay between retries in seconds (default: 0.1)</param>
    /// <param name="enableDebugLogs">Enable debug logging (default: false)</param>
    /// <returns>Task that provides both services</returns>
    public static async UniTask<(T1, T2)> GetServicesAsync<T1, T2>(
        int maxRetries = DefaultSettings.MaxRetries, 
        float retryDelay = DefaultSettings.RetryDelay, 
        bool enableDebugLogs = false) where T1 : class, IEngineService where T2 : class, IEngineService
    {
        // Awaited one after another, so the second lookup starts only after the first has finished
        // or given up.
        var service1 = await GetServiceAsync<T1>(maxRetries, retryDelay, enableDebugLogs);
        var service2 = await GetServiceAsync<T2>(maxRetries, retryDelay, enableDebugLogs);
        
        return (service1, service2);
    }
    
    /// <summary>
    /// Waits until a service becomes available
    /// </summary>
    /// <typeparam name="T">Type of the Naninovel service</typeparam>
    /// <param name="timeoutSeconds">Maximum time to wait for service (default: 10 seconds)</param>
    /// <param name="checkInterval">Interval between checks (default: 0.1 seconds)</param>
    /// <param name="enableDebugLogs">Enable debug logging (default: false)</param>
    /// <returns>True if service became available, false on timeout</returns>
    public static async UniTask<bool> WaitForService<T>(
        float timeoutSeconds = 10f, 
        float checkInterval = DefaultSettings.RetryDelay, 
        bool enableDebugLogs = false) where T : class, IEngineService
    {
        // Uses scaled Time.time; while timeScale is 0 the elapsed time does not advance, so the
        // timeout does not run out.
        var startTime = Time.time;
        
        // A timeout of 0 or less returns false without checking even once.
        while (Time.time - startTime < timeoutSeconds)
        {
            var service = Engine.GetService<T>();
            
            if (service != null)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"✅ NaninovelServiceRetriever: {typeof(T).Name} became available after {Time.time - startTime:F2} seconds");
                }
                return true;
            }
            
            if (enableDebugLogs)
            {
                Debug.Log($"⏳ NaninovelServiceRetriever: Waiting for {typeof(T).Name}... ({Time.time - startTime:F1}s/{timeoutSeconds}s)");
            }
            
            await UniTask.Delay((int)(checkInterval * 1000));
        }
        
        Debug.LogWarning($"⚠️ NaninovelServiceRetriever: Timeout waiting for {typeof(T).Name} after {timeoutSeconds} seconds");
        return false;
    }
    
    /// <summary>
    /// Default configuration constants
    /// </summary>
    public static class DefaultSettings
    {
        /// <summary>
        /// These are the parameter defaults of the methods above.
        /// </summary>
        public const int MaxRetries = 100;
        public const float RetryDelay = 0.1f;
        public const float EngineInitWaitTime = 0.2f;
    }
}
