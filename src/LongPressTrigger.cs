/*
 * Turns a held input into a timed charge. Each frame, Update asks IsAnyTriggerKeyHeld whether any
 * configured key or Rewired action is down. It raises or lowers _currentFill by the matching speed
 * and mirrors the value into the radial image. When the fill reaches 1 it fires
 * onLongPressTriggered once. _hasTriggeredThisHold is a latch shared by Update and ResetFill that
 * keeps one hold from firing twice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Rewired;

/// <summary>
/// Detects a long press on configured keyboard keys (e.g., E) or Rewired actions.
/// While any trigger input is held, drives a radial fill from 0 to 1 over time.
/// When the fill completes, invokes the configured UnityEvent.
/// </summary>
public class LongPressTrigger : MonoBehaviour
{
    [Header("Input (Keyboard)")]
    [Tooltip("Any of these keys held will increase the fill. Leave empty to use only Rewired.")]
    [SerializeField] private KeyCode[] triggerKeys = new KeyCode[] { KeyCode.E };

    [Tooltip("Rewired action names. Any of these held (keyboard or gamepad mapped in Rewired) will increase the fill. Add your action name(s) from the Rewired Input Manager.")]
    [SerializeField] private string[] rewiredActionNames = new string[0];
    [Header("Input (Rewired / Controller)")]
    [Tooltip("Rewired Player ID (usually 0 for single player).")]
    [SerializeField] private int rewiredPlayerId = 0;

    [Header("Radial Fill")]
    [Tooltip("Image must have Image Type = Filled, Fill Method = Radial 360 (or Radial 90/180).")]
    [SerializeField] private Image radialFillImage;

    [Header("Fill / Decay")]
    [Tooltip("Fill amount added per second while any trigger key is held.")]
    [SerializeField] private float fillSpeedPerSecond = 1f;
    [Tooltip("Fill amount subtracted per second when no trigger key is held.")]
    [SerializeField] private float decaySpeedPerSecond = 2f;

    [Header("Trigger")]
    [SerializeField] private UnityEvent onLongPressTriggered;

    private float _currentFill;
    private bool _hasTriggeredThisHold;
    private Player _rewiredPlayer;

    void Awake()
    {
        if (radialFillImage != null)
        {
            // Awake overrides the image's inspector settings with a radial fill starting at the
            // top, whatever fill method was chosen in the inspector.
            radialFillImage.type = Image.Type.Filled;
            radialFillImage.fillMethod = Image.FillMethod.Radial360;
            radialFillImage.fillOrigin = (int)Image.Origin360.Top;
            radialFillImage.fillAmount = 0f;
        }
        _currentFill = 0f;
        _hasTriggeredThisHold = false;
        // If Rewired is not ready yet, the player stays null here and IsAnyTriggerKeyHeld fetches
        // it lazily on a later call.
        if (ReInput.isReady)
            _rewiredPlayer = ReInput.players.GetPlayer(rewiredPlayerId);
    }

    void Update()
    {
        // Without an image nothing is tracked: the fill stays where it is and the event cannot
        // fire.
        if (radialFillImage == null) return;

        bool isHeld = IsAnyTriggerKeyHeld();

        if (isHeld)
        {
            // With the default speed of 1, the fill goes from 0 to 1 in one second of holding; a
            // speed of 2 halves that time.
            _currentFill += fillSpeedPerSecond * Time.deltaTime;
            _currentFill = Mathf.Clamp01(_currentFill);

            // After firing, the fill sits at 1 while the input stays held, and the latch blocks a
            // second invoke until the input is released.
            if (_currentFill >= 1f && !_hasTriggeredThisHold)
            {
                _currentFill = 1f;
                _hasTriggeredThisHold = true;
                onLongPressTriggered?.Invoke();
            }
        }
        else
        {
            // Any frame without input re-arms the trigger, and the fill only drains gradually.
            // With decay 2, a full ring falls to 0.8 after 0.1 s, so pressing again at speed 1
            // fires again after another 0.2 s.
            _hasTriggeredThisHold = false;
            _currentFill -= decaySpeedPerSecond * Time.deltaTime;
            _currentFill = Mathf.Max(0f, _currentFill);
        }

        radialFillImage.fillAmount = _currentFill;
    }

    private bool IsAnyTriggerKeyHeld()
    {
        // Keyboard: any of the configured keys held
        for (int i = 0; i < (triggerKeys?.Length ?? 0); i++)
        {
            if (triggerKeys[i] != KeyCode.None && Input.GetKey(triggerKeys[i]))
                return true;
        }

        // Rewired: any of the configured actions held
        if (rewiredActionNames != null && rewiredActionNames.Length > 0)
        {
            // The player lookup is retried on each call until Rewired is ready. Actions are
            // checked only after no keyboard key was held, and KeyCode.None entries and empty
            // names are skipped.
            if (_rewiredPlayer == null && ReInput.isReady)
                _rewiredPlayer = ReInput.players.GetPlayer(rewiredPlayerId);
            if (_rewiredPlayer != null)
            {
                for (int i = 0; i < rewiredActionNames.Length; i++)
                {
                    if (string.IsNullOrEmpty(rewiredActionNames[i])) continue;
                    if (_rewiredPlayer.GetButton(rewiredActionNames[i]))
                        return true;
                }
            }
        }

        return false;
    }

    /// <summary>Call to reset fill without triggering (e.g. when dialog closes).</summary>
    public void ResetFill()
    {
        // Clears both the fill and the latch, so a hold still in progress starts charging again
        // from zero and can fire again.
        _currentFill = 0f;
        _hasTriggeredThisHold = false;
        if (radialFillImage != null)
            radialFillImage.fillAmount = 0f;
    }
}
