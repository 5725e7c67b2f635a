using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using AudioEnums;

/// <summary>
/// Controls UI sound effects including hover and click sounds for all buttons.
/// </summary>
public class UISoundController : MonoBehaviour
{
    [System.Serializable]
    public class ButtonSounds
    {
        public AudioClip defaultHover;
        public AudioClip defaultClick;
    }

    public ButtonSounds buttonSounds;

    void Start()
    {
        SetupAllButtons();
    }

    /// <summary>
    /// Includes inactive buttons so they get sounds when later enabled; buttons created after Start
    /// must be passed to SetupButton.
    /// </summary>
    private void SetupAllButtons()
    {
        // Find all Button components in the children, including inactive ones
        Button[] buttons = GetComponentsInChildren<Button>(true);
        foreach (Button button in buttons)
        {
            SetupButton(button);
        }
    }

    /// <summary>
    /// Calling this twice on one button adds a second click listener and a second hover entry, so
    /// the sound plays twice.
    /// </summary>
    public void SetupButton(Button button)
    {
        // Add click sound
        button.onClick.AddListener(() => PlayButtonSound(button, true));

        // Setup hover sound
        EventTrigger trigger = button.gameObject.GetComponent<EventTrigger>();
        if (trigger == null) trigger = button.gameObject.AddComponent<EventTrigger>();
        
        // Pointer Enter for hover sound
        AddEventTrigger(trigger, EventTriggerType.PointerEnter, (data) => PlayButtonSound(button, false));
    }

    public void PlayButtonSound(Button button, bool isClick)
    {
        // First try to get the button's custom sound component
        var buttonSound = button.GetComponent<CustomButtonSound>();
        AudioClip sound;
        
        if (isClick)
        {
            // A CustomButtonSound on the button wins; its null clip falls back to the default
            // through ??.
            sound = buttonSound?.clickSound ?? buttonSounds.defaultClick;
        }
        else
        {
            sound = buttonSound?.hoverSound ?? buttonSounds.defaultHover;
        }

        if (sound != null)
        {
            // Don't pass custom volume - PlaySound() will automatically apply SFX volume
            SoundManager.Instance.PlaySound(sound, SoundCategory.SFX, 1.0f, true);
        }
    }

    private void AddEventTrigger(EventTrigger trigger, EventTriggerType eventType, System.Action<BaseEventData> action)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback.AddListener((data) => action(data));
        trigger.triggers.Add(entry);
    }
}
