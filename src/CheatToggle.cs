/*
 * Binds a UI Toggle to one of two cheat flags held by PlayerDataHolder. On enable it copies the
 * stored flag into the toggle, and each change the user makes is written back through the matching
 * setter. Awake runs before OnEnable, so the toggle reference is already set when the initial
 * value is copied.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheatToggle : MonoBehaviour
{
    [Header("Cheat Settings")]
    [Tooltip("Which cheat mode this toggle controls")]
    public CheatType cheatType;
    
    private Toggle toggle;
    
    public enum CheatType
    {
        Easy,
        God
    }
    
    private void Awake()
    {
        toggle = GetComponent<Toggle>();
        if (toggle == null)
        {
            Debug.LogError($"CheatToggle: No Toggle component found on {gameObject.name}!");
            // Disabling the component stops the enable handler, Start and the value handler from
            // running without a Toggle.
            enabled = false;
            return;
        }
    }
    
    private void OnEnable()
    {
        // Update toggle state when this object is enabled
        if (PlayerDataHolder.Instance != null && toggle != null)
        {
            // Easy reads the easy flag; any other enum value reads the god flag.
            bool currentValue = cheatType == CheatType.Easy 
                ? PlayerDataHolder.Instance.GetCheatEasy() 
                : PlayerDataHolder.Instance.GetCheatGod();
            
            // Prevent triggering the listener when setting the initial value
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
            toggle.isOn = currentValue;
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }
    }
    
    private void Start()
    {
        // Register listener
        if (toggle != null)
        {
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }
    }
    
    private void OnToggleValueChanged(bool isOn)
    {
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogError("CheatToggle: PlayerDataHolder.Instance is null!");
            return;
        }
        
        if (cheatType == CheatType.Easy)
        {
            PlayerDataHolder.Instance.SetCheatEasy(isOn);
        }
        else if (cheatType == CheatType.God)
        {
            PlayerDataHolder.Instance.SetCheatGod(isOn);
        }
    }
    
    private void OnDestroy()
    {
        if (toggle != null)
        {
            // Detaches the handler so that a Toggle outliving this component no longer calls into
            // it.
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }
    }
}
