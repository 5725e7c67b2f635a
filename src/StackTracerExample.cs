/*
 * Test harness that moves, rotates and scales its own transform so that a QuickStackTracer or
 * GameObjectStackTracer on the same object has changes to record. Start captures the initial
 * transform, which the motions and the reset are measured from. Keys and an on-screen panel toggle
 * the tests and forward ForceCheck, ClearLog and log reads to a tracer, using QuickStackTracer
 * when both are present. A continuous test runs only while both its inspector flag and its key
 * toggle are true.
 */
using UnityEngine;


public class StackTracerExample : MonoBehaviour
{
    [Header("Movement Test Settings")]
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float rotationSpeed = 90f;
    [SerializeField] private float scaleSpeed = 2f;
    
    [Header("Test Controls")]
    [SerializeField] private KeyCode toggleMovementKey = KeyCode.M;
    [SerializeField] private KeyCode toggleRotationKey = KeyCode.R;
    [SerializeField] private KeyCode toggleScaleKey = KeyCode.S;
    [SerializeField] private KeyCode forceCheckKey = KeyCode.F;
    [SerializeField] private KeyCode clearLogKey = KeyCode.C;
    
    /// <summary>
    /// These inspector flags gate the continuous tests; pressing a toggle key changes nothing
    /// visible while its flag is false.
    /// </summary>
    [SerializeField] private bool enableContinuousMovement = false;
    [SerializeField] private bool enableRotationTest = false;
    [SerializeField] private bool enableScaleTest = false;
    
    private Vector3 initialPosition;
    private Quaternion initialRotation;
    private Vector3 initialScale;
    /// <summary>
    /// Key-driven toggles that always start off, whatever the inspector flags say.
    /// </summary>
    private bool isMoving = false;
    private bool isRotating = false;
    private bool isScaling = false;
    
    private QuickStackTracer quickTracer;
    private GameObjectStackTracer stackTracer;
    
    void Start()
    {
        // 📍 Store initial transform values
        initialPosition = transform.position;
        initialRotation = transform.rotation;
        initialScale = transform.localScale;
        
        // 🔍 Get components
        quickTracer = GetComponent<QuickStackTracer>();
        stackTracer = GetComponent<GameObjectStackTracer>();
        
        // The tests still run without a tracer, but ForceCheck and ClearLog then forward nothing
        // and OnGUI draws no panel.
        if (quickTracer == null && stackTracer == null)
        {
            Debug.LogWarning("No stack tracer found! Add QuickStackTracer or GameObjectStackTracer to test movement tracking.");
        }
        
        Debug.Log("🎮 StackTracerExample Controls:");
        Debug.Log($"  {toggleMovementKey} - Toggle continuous movement");
        Debug.Log($"  {toggleRotationKey} - Toggle rotation test");
        Debug.Log($"  {toggleScaleKey} - Toggle scale test");
        Debug.Log($"  {forceCheckKey} - Force position check");
        Debug.Log($"  {clearLogKey} - Clear movement log");
    }
    
    void Update()
    {
        // ⌨️ Handle input for testing
        HandleInput();
        
        // 🚀 Continuous movement test
        if (enableContinuousMovement && isMoving)
        {
            // The position traces a circle of radius 2 around the start point. At angle 0 the
            // offset is (0,2,0) and at pi/2 it is (2,0,0). Because the angle comes from Time.time,
            // turning the test on can jump the object.
            float angle = Time.time * moveSpeed;
            Vector3 offset = new Vector3(Mathf.Sin(angle), Mathf.Cos(angle), 0) * 2f;
            transform.position = initialPosition + offset;
        }
        
        // 🔄 Rotation test
        if (enableRotationTest && isRotating)
        {
            // Rotates about the local z axis at rotationSpeed degrees per second; scaling by
            // deltaTime keeps the speed frame-rate independent.
            transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
        }
        
        // 📏 Scale test
        if (enableScaleTest && isScaling)
        {
            // The factor swings between 0.5 and 1.5 of the initial scale; with scaleSpeed 2 one
            // full cycle takes pi seconds.
            float scale = 1f + Mathf.Sin(Time.time * scaleSpeed) * 0.5f;
            transform.localScale = initialScale * scale;
        }
    }
    
    private void HandleInput()
    {
        // 🎯 Toggle continuous movement
        if (Input.GetKeyDown(toggleMovementKey))
        {
            // GetKeyDown is true only on the frame a key goes down, so each press flips the toggle
            // exactly once.
            isMoving = !isMoving;
            Debug.Log($"Movement test: {(isMoving ? "ON" : "OFF")}");
        }
        
        // 🎯 Toggle rotation test
        if (Input.GetKeyDown(toggleRotationKey))
        {
            isRotating = !isRotating;
            Debug.Log($"Rotation test: {(isRotating ? "ON" : "OFF")}");
        }
        
        // 🎯 Toggle scale test
        if (Input.GetKeyDown(toggleScaleKey))
        {
            isScaling = !isScaling;
            Debug.Log($"Scale test: {(isScaling ? "ON" : "OFF")}");
        }
        
        // 🎯 Force check
        if (Input.GetKeyDown(forceCheckKey))
        {
            ForceCheck();
        }
        
        // 🎯 Clear log
        if (Input.GetKeyDown(clearLogKey))
        {
            ClearLog();
        }
    }
    
    [ContextMenu("Test Instant Move")]
    public void TestInstantMove()
    {
        // Jumps to a random point within 3 units of the start position on x and y, ignoring the
        // current position.
        Vector3 randomOffset = new Vector3(
            Random.Range(-3f, 3f),
            Random.Range(-3f, 3f),
            0f
        );
        
        transform.position = initialPosition + randomOffset;
        Debug.Log("🎯 Instant move test executed!");
    }
    
    [ContextMenu("Test Translate Move")]
    public void TestTranslateMove()
    {
        // Normalizing makes the step always 2 units long along a random direction in the object's
        // own axes, because Translate defaults to self space.
        Vector3 direction = new Vector3(
            Random.Range(-1f, 1f),
            Random.Range(-1f, 1f),
            0f
        ).normalized;
        
        transform.Translate(direction * 2f);
        Debug.Log("🎯 Translate move test executed!");
    }
    
    [ContextMenu("Test Lerp Move")]
    public void TestLerpMove()
    {
        Vector3 targetPosition = initialPosition + new Vector3(
            Random.Range(-2f, 2f),
            Random.Range(-2f, 2f),
            0f
        );
        
        // Moves halfway toward a random target near the start. For example, from (0,0,0) toward a
        // target of (2,-2,0) it lands at (1,-1,0).
        transform.position = Vector3.Lerp(transform.position, targetPosition, 0.5f);
        Debug.Log("🎯 Lerp move test executed!");
    }
    
    [ContextMenu("Reset Position")]
    public void ResetPosition()
    {
        // An active continuous test overwrites these values again on the next Update.
        transform.position = initialPosition;
        transform.rotation = initialRotation;
        transform.localScale = initialScale;
        Debug.Log("🔄 Position reset!");
    }
    
    private void ForceCheck()
    {
        // When both tracer components exist, only QuickStackTracer is called.
        if (quickTracer != null)
        {
            quickTracer.ForceCheck();
        }
        else if (stackTracer != null)
        {
            stackTracer.ForceCheck();
        }
        
        Debug.Log("🔍 Force check executed!");
    }
    
    private void ClearLog()
    {
        if (quickTracer != null)
        {
            quickTracer.ClearLog();
        }
        else if (stackTracer != null)
        {
            stackTracer.ClearLog();
        }
        
        Debug.Log("🗑️ Movement log cleared!");
    }
    
    // 🎯 Print movement statistics
    public void PrintMovementStats()
    {
        // Duration is the last entry's timestamp minus the first's. For example, entries at 1.250s
        // and 4.000s report 2.750s.
        if (quickTracer != null)
        {
            var log = quickTracer.GetMovementLog();
            Debug.Log($"📊 Movement Statistics:");
            Debug.Log($"  Total movements: {log.Count}");
            
            if (log.Count > 0)
            {
                var firstEntry = log[0];
                var lastEntry = log[log.Count - 1];
                Debug.Log($"  First movement: Frame {firstEntry.frame} at {firstEntry.timestamp:F3}s");
                Debug.Log($"  Last movement: Frame {lastEntry.frame} at {lastEntry.timestamp:F3}s");
                Debug.Log($"  Duration: {lastEntry.timestamp - firstEntry.timestamp:F3}s");
            }
        }
        else if (stackTracer != null)
        {
            var log = stackTracer.GetMovementLog();
            Debug.Log($"📊 Movement Statistics:");
            Debug.Log($"  Total movements: {log.Count}");
            
            if (log.Count > 0)
            {
                var firstEntry = log[0];
                var lastEntry = log[log.Count - 1];
                Debug.Log($"  First movement: Frame {firstEntry.frame} at {firstEntry.timestamp:F3}s");
                Debug.Log($"  Last movement: Frame {lastEntry.frame} at {lastEntry.timestamp:F3}s");
                Debug.Log($"  Duration: {lastEntry.timestamp - firstEntry.timestamp:F3}s");
            }
        }
    }
    
    // 🎯 GUI for manual testing
    void OnGUI()
    {
        // With no tracer present the panel is never drawn, so its buttons are unavailable.
        if (stackTracer == null && quickTracer == null) return;
        
        // The area is 240 by 200 pixels, with its right edge 10 pixels in from the screen's right
        // edge.
        GUILayout.BeginArea(new Rect(Screen.width - 250, 10, 240, 200));
        
        GUILayout.Label("🎮 Stack Tracer Example", GUI.skin.box);
        GUILayout.Label($"Movement: {(isMoving ? "ON" : "OFF")}");
        GUILayout.Label($"Rotation: {(isRotating ? "ON" : "OFF")}");
        GUILayout.Label($"Scale: {(isScaling ? "ON" : "OFF")}");
        
        if (GUILayout.Button("Test Instant Move"))
        {
            TestInstantMove();
        }
        
        if (GUILayout.Button("Test Translate Move"))
        {
            TestTranslateMove();
        }
        
        if (GUILayout.Button("Test Lerp Move"))
        {
            TestLerpMove();
        }
        
        if (GUILayout.Button("Reset Position"))
        {
            ResetPosition();
        }
        
        if (GUILayout.Button("Print Stats"))
        {
            PrintMovementStats();
        }
        
        // This must pair with BeginArea; returning early between the two would unbalance the
        // GUILayout stack.
        GUILayout.EndArea();
    }
}
