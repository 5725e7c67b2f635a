/*
 * Start finds or creates a listener, registers the two test panels with it and subscribes a
 * logging lambda to the static visibility event. The context-menu method only logs the listener's
 * current visibility.
 */
using UnityEngine;
using BravaTec.UI;

public class QuickUITest : MonoBehaviour
{
    [Header("Test UI Elements")]
    public GameObject testPanel1;
    public GameObject testPanel2;

    void Start()
    {
        // Simple setup test
        var listener = FindObjectOfType<BravaTec.UI.NaninovelUIEventListener>();
        if (listener == null)
        {
            // A new listener is made only when none is active in the scene.
            GameObject obj = new GameObject("UIEventListener");
            listener = obj.AddComponent<BravaTec.UI.NaninovelUIEventListener>();
        }
        
        // Register test panels if assigned
        if (testPanel1 != null)
            listener.AddSubMenu(testPanel1);
            
        if (testPanel2 != null)
            listener.AddSubMenu(testPanel2);
            
        // Subscribe to events
        BravaTec.UI.NaninovelUIEventListener.OnNaninovelUIVisibilityChanged += (visible) => {
            Debug.Log($"TEST: Naninovel UI is {(visible ? "VISIBLE" : "HIDDEN")}");
        };
        
        Debug.Log("Quick UI test setup complete!");
    }

    [ContextMenu("Test Hide UI")]
    public void TestHideUI()
    {
        var listener = FindObjectOfType<BravaTec.UI.NaninovelUIEventListener>();
        // Reports false when no active listener exists, because the null-conditional call then
        // yields null.
        Debug.Log($"Current UI state: {listener?.IsNaninovelUIVisible() ?? false}");
    }
}
