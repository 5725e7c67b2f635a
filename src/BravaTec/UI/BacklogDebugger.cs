/*
 * Lets a developer check from inside the running game whether Naninovel's backlog UI can be found
 * and shown. Start launches a coroutine that waits for the engine, then caches the UI manager and
 * sets isInitialized. Update polls the test key only after that, and only while logging is
 * enabled. The key and both inspector context-menu entries all ask the UI manager for IBacklogUI,
 * and the test path also reports on other standard UIs when the backlog is missing.
 */
using UnityEngine;
using Naninovel;
using Naninovel.UI;

namespace BravaTec.UI
{
    public class BacklogDebugger : MonoBehaviour
    {
        [Header("Debug Settings")]
        [SerializeField] private bool enableDebugLogs = true;
        /// <summary>
        /// Read each frame in Update. Pressing it runs TestBacklogUI only once the engine is ready
        /// and enableDebugLogs is true.
        /// </summary>
        [SerializeField] private KeyCode testKey = KeyCode.F1;
        
        private IUIManager uiManager;
        /// <summary>
        /// Set only by the initialization coroutine, right after the manager lookup, so Update
        /// never reaches TestBacklogUI before that lookup has happened.
        /// </summary>
        private bool isInitialized = false;

        private void Start()
        {
            // Wait for Naninovel to initialize
            StartCoroutine(WaitForEngineInitialization());
        }

        private System.Collections.IEnumerator WaitForEngineInitialization()
        {
            // Checked once per frame. If the engine never finishes initializing, the coroutine
            // keeps yielding and the key test stays inactive.
            while (!Engine.Initialized)
            {
                yield return null;
            }

            uiManager = Engine.GetService<IUIManager>();
            isInitialized = true;

            if (enableDebugLogs)
            {
                Debug.Log("[BacklogDebugger] Naninovel engine initialized, UI manager ready!");
            }
        }

        private void Update()
        {
            // Turning enableDebugLogs off also disables the key test, not just the log output.
            if (!isInitialized || !enableDebugLogs) return;

            // Test BacklogUI when pressing the specified key
            if (Input.GetKeyDown(testKey))
            {
                TestBacklogUI();
            }
        }

        private void TestBacklogUI()
        {
            if (uiManager == null)
            {
                Debug.LogError("[BacklogDebugger] UI Manager is null!");
                return;
            }

            Debug.Log("[BacklogDebugger] Testing BacklogUI...");

            // Get BacklogUI
            var backlogUI = uiManager.GetUI<IBacklogUI>();
            
            if (backlogUI != null)
            {
                Debug.Log("[BacklogDebugger] BacklogUI found successfully!");
                Debug.Log($"[BacklogDebugger] BacklogUI type: {backlogUI.GetType().Name}");
                Debug.Log($"[BacklogDebugger] BacklogUI visible: {backlogUI.Visible}");
                
                // Try to show BacklogUI
                try
                {
                    backlogUI.Show();
                    Debug.Log("[BacklogDebugger] BacklogUI.Show() called successfully!");
                }
                catch (System.Exception e)
                {
                    Debug.LogError($"[BacklogDebugger] Error showing BacklogUI: {e.Message}");
                }
            }
            else
            {
                Debug.LogError("[BacklogDebugger] BacklogUI not found!");
                
                // Additional debug info
                Debug.Log("[BacklogDebugger] Checking for other common UIs...");
                
                // Probing other built-in UIs tells a missing backlog apart from a UI manager that
                // resolves no UIs at all.
                var titleUI = uiManager.GetUI<ITitleUI>();
                Debug.Log($"[BacklogDebugger] TitleUI found: {titleUI != null}");
                
                var pauseUI = uiManager.GetUI<IPauseUI>();
                Debug.Log($"[BacklogDebugger] PauseUI found: {pauseUI != null}");
                
                var saveLoadUI = uiManager.GetUI<ISaveLoadUI>();
                Debug.Log($"[BacklogDebugger] SaveLoadUI found: {saveLoadUI != null}");
            }
        }

        [ContextMenu("Test BacklogUI")]
        public void TestBacklogUIPublic()
        {
            TestBacklogUI();
        }

        [ContextMenu("Show BacklogUI")]
        public void ShowBacklogUI()
        {
            // Context-menu entries can be invoked before the coroutine has run, for example
            // outside play mode, so a null manager is reported instead of dereferenced.
            if (uiManager == null)
            {
                Debug.LogError("[BacklogDebugger] UI Manager not ready yet!");
                return;
            }

            var backlogUI = uiManager.GetUI<IBacklogUI>();
            if (backlogUI != null)
            {
                // Unlike the test path, Show is not wrapped in try/catch here, so an exception
                // from it reaches the caller.
                backlogUI.Show();
                Debug.Log("[BacklogDebugger] BacklogUI shown!");
            }
            else
            {
                Debug.LogError("[BacklogDebugger] BacklogUI not found!");
            }
        }
    }
}
