/*
 * Shows one of two sprites on an Image, depending on whether the player last used a gamepad or the
 * mouse. On each enable it decides once whether CursorSwitcher exists. If it does, the component
 * subscribes to its device-change event and takes its current state; otherwise Update polls
 * DetectGamepadFallback every frame. ApplySprite is the shared sink and records lastKnownGamepad,
 * which the fallback compares against so the same sprite isn't reapplied.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

/// <summary>
/// Switches this Image's sprite between mouse/keyboard and gamepad based on CursorSwitcher.
/// Shows the gamepad sprite when controller input is used and the mouse/keyboard sprite
/// when mouse or keyboard input is used.
/// Falls back to its own input detection when CursorSwitcher is not in the scene.
/// </summary>
[RequireComponent(typeof(Image))]
public class InputMethodImageSwitcher : MonoBehaviour
{
    [Header("Target")]
    [Tooltip("Leave empty to use the Image on this GameObject.")]
    [SerializeField] private Image targetImage;

    [Header("Sprites by input method")]
    [SerializeField] private Sprite mouseKeyboardSprite;
    [SerializeField] private Sprite gamepadSprite;

    [Header("Fallback detection (when CursorSwitcher is not in scene)")]
    [SerializeField, Tooltip("Mouse movement threshold for fallback detection.")]
    private float mouseThreshold = 0.1f;
    [SerializeField, Tooltip("Gamepad axis threshold for fallback detection.")]
    private float gamepadThreshold = 0.3f;

    /// <summary>
    /// Changed only by ApplySprite, so with no Image it never updates.
    /// </summary>
    private bool lastKnownGamepad;
    /// <summary>
    /// Fixed in OnEnable. OnDisable reads the same value, keeping subscribe and unsubscribe paired
    /// even if CursorSwitcher appears or vanishes in between.
    /// </summary>
    private bool useFallback;
    private Player rewiredPlayer;
    /// <summary>
    /// Time.time of the latest mouse and gamepad activity. The later of the two decides the device.
    /// </summary>
    private float lastMouseTime;
    private float lastGamepadTime;

    private void Awake()
    {
        if (targetImage == null)
        {
            targetImage = GetComponent<Image>();
        }

        if (targetImage == null)
        {
            Debug.LogWarning("[InputMethodImageSwitcher] No Image found on this GameObject.", this);
        }

        // Always Rewired player 0; a null result makes the fallback report mouse/keyboard.
        rewiredPlayer = ReInput.players.GetPlayer(0);
    }

    private void OnEnable()
    {
        useFallback = CursorSwitcher.instance == null;
        if (useFallback)
        {
            // Zeroing both times makes them equal, so until new input arrives detection keeps the
            // previous lastKnownGamepad.
            lastMouseTime = 0f;
            lastGamepadTime = 0f;
            ApplySprite(DetectGamepadFallback());
        }
        else
        {
            CursorSwitcher.OnInputDeviceChanged += OnInputDeviceChanged;
            ApplySprite(CursorSwitcher.instance.IsUsingGamepad);
        }
    }

    private void OnDisable()
    {
        if (!useFallback)
        {
            CursorSwitcher.OnInputDeviceChanged -= OnInputDeviceChanged;
        }
    }

    private void Update()
    {
        if (!useFallback || targetImage == null)
        {
            return;
        }

        bool isGamepad = DetectGamepadFallback();
        if (isGamepad != lastKnownGamepad)
        {
            ApplySprite(isGamepad);
        }
    }

    /// <summary>
    /// Gamepad checks run only when a joystick is listed. They try sticks, then both spellings of
    /// the D-pad actions, then named action buttons, then raw joystick buttons, stopping at the
    /// first hit. For example, mouse movement at 10.0s and a stick push at 10.5s return true. Equal
    /// times, such as both input types in one frame, keep the last result.
    /// </summary>
    private bool DetectGamepadFallback()
    {
        if (rewiredPlayer == null)
        {
            return false;
        }

        float now = Time.time;

        // Uses Unity's legacy mouse axes. Any movement whose combined magnitude exceeds
        // mouseThreshold counts.
        Vector2 mouse = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        if (mouse.magnitude > mouseThreshold)
        {
            lastMouseTime = now;
        }

        bool anyGamepad = ReInput.controllers.GetJoysticks().Length > 0;
        bool gamepadInputDetected = false;

        if (anyGamepad)
        {
            float horizontalAxisValue = rewiredPlayer.GetAxis("MovementHorizontal");
            float verticalAxisValue = rewiredPlayer.GetAxis("MovementVertical");
            Vector2 movement = new Vector2(horizontalAxisValue, verticalAxisValue);

            float rotationHorizontalAxisValue = rewiredPlayer.GetAxis("RotationHorizontal");
            float rotationVerticalAxisValue = rewiredPlayer.GetAxis("RotationVertical");
            Vector2 rotation = new Vector2(rotationHorizontalAxisValue, rotationVerticalAxisValue);

            // Magnitude is used, so a diagonal of (0.25, 0.25) gives about 0.354 and passes a 0.3
            // threshold even though neither axis does.
            if (movement.magnitude > gamepadThreshold || rotation.magnitude > gamepadThreshold)
            {
                gamepadInputDetected = true;
            }

            if (!gamepadInputDetected)
            {
                string[] dpadButtons = { "DPadUp", "DPadDown", "DPadLeft", "DPadRight", "DpadUp", "DpadDown", "DpadLeft", "DpadRight" };
                foreach (var button in dpadButtons)
                {
                    if (rewiredPlayer.GetButton(button) || rewiredPlayer.GetButtonDown(button))
                    {
                        gamepadInputDetected = true;
                        break;
                    }
                }
            }

            if (!gamepadInputDetected)
            {
                string[] actionButtons = { "Submit", "Cancel", "Pause", "Dash", "ToggleUI", "Jump", "Attack", "Interact" };
                foreach (var buttonName in actionButtons)
                {
                    if (rewiredPlayer.GetButton(buttonName) || rewiredPlayer.GetButtonDown(buttonName))
                    {
                        gamepadInputDetected = true;
                        break;
                    }
                }
            }

            if (!gamepadInputDetected)
            {
                foreach (var joystick in ReInput.controllers.GetJoysticks())
                {
                    if (joystick.isConnected)
                    {
                        for (int i = 0; i < joystick.buttonCount; i++)
                        {
                            if (joystick.GetButton(i) || joystick.GetButtonDown(i))
                            {
                                gamepadInputDetected = true;
                                break;
                            }
                        }
                        if (gamepadInputDetected) break;
                    }
                }
            }

            if (gamepadInputDetected)
            {
                lastGamepadTime = now;
            }
        }

        if (lastMouseTime > lastGamepadTime)
        {
            return false;
        }

        if (lastGamepadTime > lastMouseTime)
        {
            return true;
        }

        return lastKnownGamepad;
    }

    private void OnInputDeviceChanged(bool isGamepad)
    {
        ApplySprite(isGamepad);
    }

    /// <summary>
    /// The state is recorded even when the chosen sprite is unassigned; in that case the current
    /// sprite is left in place.
    /// </summary>
    private void ApplySprite(bool isGamepad)
    {
        if (targetImage == null)
        {
            return;
        }

        lastKnownGamepad = isGamepad;
        Sprite sprite = isGamepad ? gamepadSprite : mouseKeyboardSprite;
        if (sprite != null)
        {
            targetImage.sprite = sprite;
        }
    }
}
