using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;

namespace Rewired.Integration.UnityUI {
		
	/// <summary>
	/// Helper component to find the Rewired Input Manager when it's not present in the Start Scene
	/// and assign it to the RewiredStandaloneInputModule.
	/// </summary>
	[AddComponentMenu("Rewired/Rewired Input Manager Finder")]
	public class RewiredInputManagerFinder : MonoBehaviour {
		
		[Header("Input Manager Finder Settings")]
		[Tooltip("Maximum number of attempts to find the Rewired Input Manager")]
		[SerializeField]
		private int maxAttempts = 20;
		
		[Tooltip("Delay between attempts in seconds")]
		[SerializeField]
		private float delayBetweenAttempts = 0.5f;
		
		[Tooltip("Whether to start searching automatically on Start")]
		[SerializeField]
		private bool startSearchingOnStart = true;
		
		[Tooltip("Whether to automatically search on every scene load")]
		[SerializeField]
		private bool searchOnSceneLoad = true;

		[Header("Debug")]
		[Tooltip("Enable debug logging")]
		[SerializeField]
		private bool enableDebugLogging = true;

		// Private fields
		private RewiredStandaloneInputModule inputModule;
		private int currentAttempts = 0;
		private bool isSearching = false;
		private bool hasFoundInputManager = false;
		
		private void Awake() {
			if(searchOnSceneLoad) {
				UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
			}
		}
		
		private void Start() {
			if(startSearchingOnStart) {
				StartSearching();
			}
		}
		
		private void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode) {
			// Reset first, because StartSearching returns early while a search runs or after a
			// manager was found, so a new scene would otherwise never be searched.
			Reset();
			StartSearching();
		}
		
		// Public methods
		
		/// <summary>
		/// Start searching for the Rewired Input Manager.
		/// </summary>
		public void StartSearching() {
			// Prevents a second concurrent search and skips searching once a manager is assigned.
			if(isSearching || hasFoundInputManager) return;
			
			// Find the RewiredStandaloneInputModule in the scene
			inputModule = UnityEngine.Object.FindObjectOfType<RewiredStandaloneInputModule>();
			// With no input module there is nowhere to assign a manager, so nothing starts and
			// isSearching stays false, letting a later call retry.
			if(inputModule == null) {
				return;
			}
			
			isSearching = true;
			currentAttempts = 0;
			StartCoroutine(SearchForInputManager());
		}
		
		/// <summary>
		/// Stop the search coroutine.
		/// </summary>
		public void StopSearching() {
			isSearching = false;
			// This stops every coroutine on this component, not only the search.
			StopAllCoroutines();
		}
		
		// Coroutine
		
		private IEnumerator SearchForInputManager() {
			// Attempts count even while Rewired is not ready. With the defaults, 20 attempts 0.5 s
			// apart give up after about 10 s; a maxAttempts of zero or less skips the loop
			// entirely.
			while(isSearching && currentAttempts < maxAttempts && !hasFoundInputManager) {
				currentAttempts++;
				
				// Check if Rewired is ready
				if(ReInput.isReady) {
					// Try to find the InputManager
					InputManager_Base foundManager = UnityEngine.Object.FindObjectOfType<InputManager_Base>();
					
					if(foundManager != null) {
						// Assign the found manager to the input module
						inputModule.RewiredInputManager = foundManager;
						
						hasFoundInputManager = true;
						isSearching = false;
						
						// Notify the input module that initialization is complete
						inputModule.SendMessage("OnRewiredInitialized", SendMessageOptions.DontRequireReceiver);
						
						yield break;
					}
				}
				
				// Wait before next attempt
				yield return new WaitForSeconds(delayBetweenAttempts);
			}
			
			// If we reach here, we've either found the manager or exhausted attempts
			if(!hasFoundInputManager && ReInput.isReady) {
				// Try to initialize with available data even if we didn't find an InputManager
				inputModule.SendMessage("OnRewiredInitialized", SendMessageOptions.DontRequireReceiver);
			}
			
			isSearching = false;
		}
		
		// Properties for external access
		
		/// <summary>
		/// Gets whether the Rewired Input Manager has been found.
		/// </summary>
		public bool HasFoundInputManager { get { return hasFoundInputManager; } }
		
		/// <summary>
		/// Gets whether the finder is currently searching.
		/// </summary>
		public bool IsSearching { get { return isSearching; } }
		
		/// <summary>
		/// Gets the current number of search attempts.
		/// </summary>
		public int CurrentAttempts { get { return currentAttempts; } }
		
		/// <summary>
		/// Gets the maximum number of search attempts.
		/// </summary>
		public int MaxAttempts { get { return maxAttempts; } }
		
		/// <summary>
		/// Manually trigger a search for the Rewired Input Manager.
		/// </summary>
		public void TryFindInputManager() {
			if(hasFoundInputManager) return;
			
			StartSearching();
		}
		
		/// <summary>
		/// Reset the finder state to allow searching again.
		/// </summary>
		public void Reset() {
			StopSearching();
			hasFoundInputManager = false;
			currentAttempts = 0;
		}
		
		private void OnDestroy() {
			StopSearching();
			if(searchOnSceneLoad) {
				// Uses the same condition as Awake so only a handler that was added is removed.
				UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
			}
		}
	}
}
