using Rewired;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves each listed object toward a point inside its min/max box, mapping the mouse or stick
/// position across the screen onto that range.
/// </summary>
public class DoorCrack : MonoBehaviour
{
    [System.Serializable]
    public class ControlledObject
    {
        public GameObject gameObject;      // The object to control
        
        [Header("Axis Control")]
        public bool controlX = true;       // Whether to control horizontal movement
        public bool controlY = true;       // Whether to control vertical movement

        [Header("Position Limits")]
        public Vector2 minPosition = new Vector2(-5f, -5f);
        public Vector2 maxPosition = new Vector2(5f, 5f);

        [Header("Movement Settings")]
        public float smoothSpeed = 5f;

        public bool invertX;               // Whether to invert horizontal control
        public bool invertY;               // Whether to invert vertical control

        [HideInInspector]
        public Vector3 initialPosition;
        [HideInInspector]
        public Vector3 targetPosition;
    }

    [Header("Control Settings")]
    [SerializeField] private float mouseSensitivity = 1.0f;
    [SerializeField] private bool useScreenBounds = true;
    
    [Header("Gamepad Settings")]
    [SerializeField] private float gamepadSensitivity = 1.0f;
    [SerializeField] private float gamepadDeadzone = 0.1f;
    [SerializeField] private bool enableGamepadControl = true;
    
    [SerializeField] private Vector2 gamepadNeutralOffset = Vector2.zero;
    
    [Header("Controlled Objects")]
    [SerializeField] private List<ControlledObject> controlledObjects = new List<ControlledObject>();

    private Vector2 screenBounds;
    private Player rewiredPlayer;
    private const int PLAYER_ID = 0;
    private bool usingGamepad = false;

    private void Start()
    {
        // Get Rewired player
        rewiredPlayer = ReInput.players.GetPlayer(PLAYER_ID);
        if (rewiredPlayer == null)
        {
            Debug.LogError("[DoorCrack] Rewired Player not found! Make sure Rewired is properly initialized.");
        }
        
        // Subscribe to input device changes
        CursorSwitcher.OnInputDeviceChanged += OnInputDeviceChanged;
        
        // Check if CursorSwitcher is already using gamepad
        if (CursorSwitcher.instance != null)
        {
            usingGamepad = CursorSwitcher.instance.IsUsingGamepad;
        }
        
        // Calculate screen bounds in world space if needed
        if (useScreenBounds)
        {
            // Screen bounds are computed once here and are not used anywhere in the code shown.
            Vector2 screenMax = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
            screenBounds = new Vector2(screenMax.x, screenMax.y);
        }

        // Store initial positions
        foreach (var controlled in controlledObjects)
        {
            if (controlled.gameObject != null)
            {
                // Axes an object does not control stay at this start position, since each frame
                // begins from it.
                controlled.initialPosition = controlled.gameObject.transform.position;
                controlled.targetPosition = controlled.initialPosition;
            }
        }
    }
    
    private void OnDestroy()
    {
        // Unsubscribe from events
        CursorSwitcher.OnInputDeviceChanged -= OnInputDeviceChanged;
    }
    
    private void OnInputDeviceChanged(bool isGamepad)
    {
        usingGamepad = isGamepad;
    }

    private void Update()
    {
        HandleMouseInput();
        UpdateObjectPositions();
    }

    private void HandleMouseInput()
    {
        Vector2 inputPosition;
        
        // Get input position based on active device
        if (usingGamepad && enableGamepadControl)
        {
            inputPosition = GetGamepadInput();
        }
        else
        {
            // Use mouse position directly
            inputPosition = Input.mousePosition;
        }
        
        // Check whether any object follows Y movement
        bool anyHasYControl = controlledObjects.Exists(obj => obj.controlY);
        
        // Calculate positions for each controlled object
        foreach (var controlled in controlledObjects)
        {
            if (controlled.gameObject == null) continue;

            Vector3 newTargetPosition = controlled.initialPosition;

            // Calculate X position if this object can control horizontal movement
            if (controlled.controlX)
            {
                // Maps screen pixels to 0..1; for example, x=480 on a 1920-wide screen gives 0.25,
                // which becomes -2.5 with the default -5..5 range.
                float normalizedX = inputPosition.x / Screen.width;
                if (controlled.invertX)
                {
                    normalizedX = 1f - normalizedX;
                }
                // Lerp clamps its factor, so a pointer outside the window pins the object at its
                // limit.
                float targetX = Mathf.Lerp(controlled.minPosition.x, controlled.maxPosition.x, normalizedX);
                newTargetPosition.x = targetX;
            }

            // Calculate Y position if this object should follow Y movement
            // Process Y movement independently of X
            if (anyHasYControl && controlled.controlY)
            {
                float normalizedY = inputPosition.y / Screen.height;
                if (controlled.invertY)
                {
                    normalizedY = 1f - normalizedY;
                }
                float targetY = Mathf.Lerp(controlled.minPosition.y, controlled.maxPosition.y, normalizedY);
                newTargetPosition.y = targetY;
            }

            controlled.targetPosition = newTargetPosition;
        }
    }
    
    /// <summary>
    /// Returns a screen-space point in pixels, so the same mapping works for mouse and stick.
    /// </summary>
    private Vector2 GetGamepadInput()
    {
        // Calculate the offset neutral position
        Vector2 screenCenter = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        Vector2 offsetNeutralPosition = screenCenter + gamepadNeutralOffset;
        
        if (rewiredPlayer == null)
        {
            return offsetNeutralPosition;
        }
        
        // Get stick input
        float horizontalInput = rewiredPlayer.GetAxis("MovementHorizontal");
        float verticalInput = rewiredPlayer.GetAxis("MovementVertical");
        
        Vector2 rightStick = new Vector2(horizontalInput, verticalInput);
        
        // Get magnitude for deadzone calculation
        float magnitude = rightStick.magnitude;
        
        // Check deadzone
        if (magnitude < gamepadDeadzone || (Mathf.Abs(horizontalInput) < gamepadDeadzone && Mathf.Abs(verticalInput) < gamepadDeadzone))
        {
            // Return offset neutral position when stick is in deadzone
            return offsetNeutralPosition;
        }
        
        // Apply deadzone scaling and sensitivity
        Vector2 normalizedInput = rightStick;
        // Rescales the length past the deadzone to 0..1; for example, with a 0.1 deadzone, a
        // length of 0.55 becomes 0.5.
        normalizedInput = normalizedInput.normalized * ((magnitude - gamepadDeadzone) / (1f - gamepadDeadzone));
        
        // Apply sensitivity
        normalizedInput.x = Mathf.Clamp(normalizedInput.x * gamepadSensitivity, -1f, 1f);
        normalizedInput.y = Mathf.Clamp(normalizedInput.y * gamepadSensitivity, -1f, 1f);
        
        // If the processed input is very small, return offset neutral position to prevent constant micro-adjustments
        if (normalizedInput.magnitude < 0.05f)
        {
            return offsetNeutralPosition;
        }
        
        // Convert from [-1, 1] range to [0, 1] range for realistic movement calculation
        float realisticX = (normalizedInput.x + 1f) * 0.5f; // Convert -1..1 to 0..1
        float realisticY = (normalizedInput.y + 1f) * 0.5f; // Convert -1..1 to 0..1
        
        // Calculate target position
        Vector2 targetPosition = new Vector2(
            realisticX * Screen.width,
            realisticY * Screen.height
        );
        
        // Apply offset scaling based on how far from center the stick is
        // This allows the offset to work even with full stick deflection
        float offsetInfluenceX = 1f - Mathf.Abs(realisticX - 0.5f) * 2f; // 1 at center, 0 at edges
        float offsetInfluenceY = 1f - Mathf.Abs(realisticY - 0.5f) * 2f; // 1 at center, 0 at edges
        
        // Apply gentle offset influence (reduced effect at full deflection)
        targetPosition.x += gamepadNeutralOffset.x * offsetInfluenceX;
        targetPosition.y += gamepadNeutralOffset.y * offsetInfluenceY;
        
        // Clamp to screen bounds
        targetPosition.x = Mathf.Clamp(targetPosition.x, 0f, Screen.width);
        targetPosition.y = Mathf.Clamp(targetPosition.y, 0f, Screen.height);
        
        return targetPosition;
    }

    private void UpdateObjectPositions()
    {
        foreach (var controlled in controlledObjects)
        {
            if (controlled.gameObject == null) continue;
            // Exponential smoothing: each frame covers deltaTime*smoothSpeed of the remaining gap,
            // so values of 1 or more land on the target in one step.
            controlled.gameObject.transform.position = Vector3.Lerp(
                controlled.gameObject.transform.position,
                controlled.targetPosition,
                Time.deltaTime * controlled.smoothSpeed
            );
        }
    }

    /// <summary>
    /// The start position is taken now, so the object's axes are measured from wherever it is at
    /// the moment it is added.
    /// </summary>
    public void AddObject(GameObject newObject, bool controlX = true, bool controlY = true)
    {
        ControlledObject controlled = new ControlledObject
        {
            gameObject = newObject,
            controlX = controlX,
            controlY = controlY,
            initialPosition = newObject.transform.position,
            targetPosition = newObject.transform.position
        };
        controlledObjects.Add(controlled);
    }

    public void RemoveObject(GameObject objectToRemove)
    {
        // Removes every entry for that object, including duplicates.
        controlledObjects.RemoveAll(obj => obj.gameObject == objectToRemove);
    }

    public void SetAxisControl(GameObject targetObject, bool controlX, bool controlY)
    {
        ControlledObject obj = controlledObjects.Find(o => o.gameObject == targetObject);
        if (obj != null)
        {
            obj.controlX = controlX;
            obj.controlY = controlY;
        }
    }

    public void SetInversion(GameObject targetObject, bool invertX, bool invertY)
    {
        ControlledObject obj = controlledObjects.Find(o => o.gameObject == targetObject);
        if (obj != null)
        {
            obj.invertX = invertX;
            obj.invertY = invertY;
        }
    }

    public void SetBounds(GameObject targetObject, Vector2 min, Vector2 max)
    {
        ControlledObject obj = controlledObjects.Find(o => o.gameObject == targetObject);
        if (obj != null)
        {
            obj.minPosition = min;
            obj.maxPosition = max;
        }
    }
    
    public void SetGamepadEnabled(bool enabled)
    {
        enableGamepadControl = enabled;
    }
    
    public void SetGamepadSensitivity(float sensitivity)
    {
        gamepadSensitivity = Mathf.Clamp(sensitivity, 0.1f, 5f);
    }
    
    public void SetGamepadDeadzone(float deadzone)
    {
        gamepadDeadzone = Mathf.Clamp(deadzone, 0f, 0.9f);
    }
    
    public void SetGamepadNeutralOffset(Vector2 offset)
    {
        gamepadNeutralOffset = offset;
    }
    
    public Vector2 GetGamepadNeutralOffset()
    {
        return gamepadNeutralOffset;
    }
    
    public bool IsUsingGamepad()
    {
        return usingGamepad && enableGamepadControl;
    }
    
    public Vector2 GetCurrentInputPosition()
    {
        if (usingGamepad && enableGamepadControl)
        {
            return GetGamepadInput();
        }
        else
        {
            return Input.mousePosition;
        }
    }
    
    public bool HasActiveInput()
    {
        if (usingGamepad && enableGamepadControl)
        {
            // Compares against zero, but gamepad input never returns zero (neutral is the screen
            // centre), so this is true whenever gamepad mode is active.
            return GetGamepadInput() != Vector2.zero;
        }
        else
        {
            return Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0;
        }
    }
    
    // Helper method to get the neutral screen position for external scripts
    public Vector2 GetGamepadNeutralScreenPosition()
    {
        Vector2 screenCenter = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        return screenCenter + gamepadNeutralOffset;
    }
}
