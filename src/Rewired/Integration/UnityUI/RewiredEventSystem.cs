using UnityEngine;
using UnityEngine.EventSystems;
using Rewired;

namespace Rewired.Integration.UnityUI {
	/// <summary>
	/// An EventSystem that can optionally be updated every frame even when it is not EventSystem.current.
	/// </summary>
	[AddComponentMenu("Rewired/Rewired Event System")]
    public class RewiredEventSystem : EventSystem {

        [Tooltip("If enabled, the Event System will be updated every frame even if other Event Systems are enabled. Otherwise, only EventSystem.current will be updated.")]
        [SerializeField]
        private bool _alwaysUpdate;
        public bool alwaysUpdate { get { return _alwaysUpdate; } set { _alwaysUpdate = value; } }

        /// <summary>
        /// Base Update only processes input while this object is EventSystem.current, so
        /// alwaysUpdate briefly swaps it in.
        /// </summary>
        protected override void Update() {
            if(alwaysUpdate) {

				/**
				 * To always update this EventSystem even if it is not current,
				 * this method temporarily makes it the current EventSystem
				 * and resets it to the previous value afterwards.
				 **/
                EventSystem cachedCurrentEventSystem = EventSystem.current;
                if(EventSystem.current != this) {
                    EventSystem.current = this;
                }
                try {
                    base.Update();
                } finally { // exceptions shouldn't prevent restoring the original current EventSystem
					// Set back to the previous one
                    if(cachedCurrentEventSystem != this) {
                        // Restoring inside finally keeps the other EventSystem current even if a
                        // module throws; no restore is needed when this one was already current.
                        EventSystem.current = cachedCurrentEventSystem;
                    }
                }
            } else {
                base.Update();
            }
        }
	}
}
