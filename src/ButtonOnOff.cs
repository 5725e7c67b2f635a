/*
 * Gives Image-based buttons radio-style selection: a static list shared by every instance holds
 * each registered button, and SelectButton clears any other selected button before marking itself.
 * Pointer enter and exit swap the Image color and material only while a button is unselected.
 * OnButtonClick toggles between SelectButton and DeselectButton. Awake caches the Image and the
 * default material and applies the unselected look, so later calls rely on it having run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonOnOff : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Header("Material Settings")]
    [SerializeField] private Material defaultMaterial;
    [SerializeField] private Material hoverMaterial;
    [SerializeField] private Material selectedMaterial;

    [Header("Color Settings")]
    [SerializeField] private Color pointerEnterColor = Color.yellow;
    [SerializeField] private Color pointerExitColor = Color.white;
    [SerializeField] private Color selectedColor = Color.green;

    [Header("Button State")]
    [SerializeField] private bool isSelectable = true;
    [SerializeField] private bool isSelected = false;

    // Private variables
    private Image buttonImage;
    private Color originalColor;
    private bool isProcessing = false;
    private Material currentMaterial;

    // Static list to manage all buttons
    private static readonly List<ButtonOnOff> allButtons = new List<ButtonOnOff>();
    private static ButtonOnOff currentlySelectedButton;

    private void Awake()
    {
        InitializeComponents();
        RegisterButton();
    }

    private void InitializeComponents()
    {
        buttonImage = GetComponent<Image>();
        if (buttonImage != null)
        {
            originalColor = buttonImage.color;

            // With no default material assigned, the Image's current material becomes the default,
            // so the startup SetDefaultState leaves the look unchanged apart from the color.
            if (defaultMaterial == null)
            {
                defaultMaterial = buttonImage.material;
                Debug.Log($"📝 Using current material as default for {gameObject.name}");
            }

            currentMaterial = defaultMaterial;
        }
        else
        {
            Debug.LogError($"❌ No Image component found on {gameObject.name}!");
        }
    }

    private void RegisterButton()
    {
        // The Contains check keeps a button from being listed twice if registration runs again.
        if (!allButtons.Contains(this))
        {
            allButtons.Add(this);
            Debug.Log($"✅ Registered button: {gameObject.name}");
        }

        SetDefaultState();
    }

    private void SetDefaultState()
    {
        if (SafetyCheckImage())
        {
            buttonImage.color = pointerExitColor;
            SafelySetMaterial(defaultMaterial);
        }
    }

    /// <summary>
    /// IsActive is false when the Image is disabled or its GameObject is inactive, so every visual
    /// change is skipped for hidden buttons.
    /// </summary>
    private bool SafetyCheckImage()
    {
        return buttonImage != null && buttonImage.IsActive();
    }

    private void SafelySetMaterial(Material newMaterial)
    {
        if (!SafetyCheckImage() || newMaterial == null)
            return;

        try
        {
            // The material is assigned only when it differs, and currentMaterial records the last
            // one applied here for the check in OnDestroy.
            if (buttonImage.material != newMaterial)
            {
                buttonImage.material = newMaterial;
                currentMaterial = newMaterial;
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"❌ Error setting material on {gameObject.name}: {e.Message}");
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // A selected button keeps its selected look, so hovering over it or leaving it changes
        // nothing.
        if (!isSelected && SafetyCheckImage())
        {
            buttonImage.color = pointerEnterColor;
            if (hoverMaterial != null)
            {
                SafelySetMaterial(hoverMaterial);
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!isSelected && SafetyCheckImage())
        {
            SetDefaultState();
        }
    }

    /// <summary>
    /// Called when the button is selected (e.g. by gamepad navigation or pointer).
    /// Applies the selected visual state so the current option is always visible.
    /// </summary>
    public void OnSelect()
    {
        if (!SafetyCheckImage())
            return;

        buttonImage.color = selectedColor;
        // Material falls back from selected to hover to default, while the color is always
        // selectedColor; with all three unset, SafelySetMaterial ignores the null and the material
        // stays as it was.
        if (selectedMaterial != null)
            SafelySetMaterial(selectedMaterial);
        else if (hoverMaterial != null)
            SafelySetMaterial(hoverMaterial);
        else
            SafelySetMaterial(defaultMaterial);

        Debug.Log($"🎨 Applied selected appearance to: {gameObject.name}");
    }

    /// <summary>
    /// Called when the button is deselected. Restores default (or exit) appearance.
    /// </summary>
    public void OnDeselect()
    {
        if (!SafetyCheckImage())
            return;

        buttonImage.color = pointerExitColor;
        SafelySetMaterial(defaultMaterial);

        Debug.Log($"🎨 Applied default appearance to: {gameObject.name}");
    }

    public void SelectButton()
    {
        // Returning when already selected means a repeat call never deselects and reselects the
        // same button.
        if (!isSelectable || isSelected || isProcessing)
            return;

        isProcessing = true;

        try
        {
            // Other selected buttons are cleared first, so picking B while A is selected leaves A
            // deselected with the default look.
            foreach (var button in allButtons)
            {
                if (button != null && button != this && button.isSelected)
                {
                    button.DeselectButton();
                }
            }

            isSelected = true;
            currentlySelectedButton = this;

            OnSelect();
            Debug.Log($"✅ Button selected: {gameObject.name}");
        }
        finally
        {
            isProcessing = false;
        }
    }

    public void DeselectButton()
    {
        // isProcessing belongs to each instance and blocks reentrant select or deselect calls on
        // the same button while one is running.
        if (!isSelected || isProcessing)
            return;

        isProcessing = true;

        try
        {
            isSelected = false;
            OnDeselect();
            Debug.Log($"🔄 Button deselected: {gameObject.name}");
        }
        finally
        {
            isProcessing = false;
        }
    }

    public void OnButtonClick()
    {
        if (!isSelectable || isProcessing)
            return;

        Debug.Log($"👆 Button clicked: {gameObject.name}");

        // A click flips the state: a selected button is deselected, and an unselected one is
        // selected.
        if (isSelected)
        {
            DeselectButton();
        }
        else
        {
            SelectButton();
        }
    }

    private void OnDestroy()
    {
        allButtons.Remove(this);

        // A material is destroyed only when it matches none of the three configured ones, so
        // assets assigned in the Inspector are not destroyed here.
        if (buttonImage != null && currentMaterial != null &&
            currentMaterial != defaultMaterial && currentMaterial != hoverMaterial &&
            currentMaterial != selectedMaterial)
        {
            Destroy(currentMaterial);
        }

        buttonImage = null;
        currentMaterial = null;
    }
}
