using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Enhanced version that better handles TMP_Dropdown scroll boundaries.
/// Ensures selected item is fully visible at top and bottom of scroll area.
/// </summary>
public class DropdownScrollRectGamepadNavigator : MonoBehaviour
{
    public TMP_Dropdown dropdown;
    private ScrollRect dropdownScrollRect;
    private RectTransform dropdownContent;
    private GameObject lastSelected;
    private bool isDropdownOpen = false;

    void Awake()
    {
        if (dropdown == null)
        {
            dropdown = GetComponent<TMP_Dropdown>();
        }
    }

    void OnEnable()
    {
        // Assumes dropdown is set in the Inspector or present on this object; a null dropdown
        // throws here.
        dropdown.onValueChanged.AddListener(OnDropdownValueChanged);
    }

    void OnDisable()
    {
        dropdown.onValueChanged.RemoveListener(OnDropdownValueChanged);
    }

    void Update()
    {
        // Only scroll when dropdown is open and selection changed
        if (isDropdownOpen && dropdownScrollRect != null)
        {
            // Force canvas update to ensure correct measurements
            Canvas.ForceUpdateCanvases();

            // Get the currently selected object
            GameObject currentSelected = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
            
            if (currentSelected != null)
            {
                // Check if this is a child of our scroll content
                if (currentSelected.transform.IsChildOf(dropdownContent))
                {
                    // Scrolls only on a selection change, so the user can still scroll freely
                    // while one entry stays selected.
                    if (currentSelected != lastSelected)
                    {
                        ScrollToSelection(currentSelected.GetComponent<RectTransform>());
                        lastSelected = currentSelected;
                    }
                }
            }
        }

        // Check if dropdown menu is currently open
        bool dropdownMenuOpen = IsDropdownPopupOpen();
        
        // Start scrolling when dropdown opens
        if (!isDropdownOpen && dropdownMenuOpen)
        {
            SetupDropdownPopup();
        }
        // Reset when dropdown closes
        else if (isDropdownOpen && !dropdownMenuOpen)
        {
            CleanupDropdownPopup();
        }
    }

    private void OnDropdownValueChanged(int value)
    {
        // Don't do anything here - scrolling will happen in Update
    }

    private bool IsDropdownPopupOpen()
    {
        GameObject dropdownList = GameObject.Find("TMP Dropdown List");
        if (dropdownList == null)
        {
            // Try alternative naming
            dropdownList = GameObject.Find("Dropdown List");
        }
        
        if (dropdownList == null)
        {
            // Look for any GameObject that might be the dropdown list
            GameObject[] allObjects = FindObjectsOfType<GameObject>();
            foreach (GameObject obj in allObjects)
            {
                // Matches any object whose lower-cased name contains both "dropdown" and "list",
                // so an unrelated object with such a name counts as an open popup.
                if (obj.name.ToLower().Contains("dropdown") && obj.name.ToLower().Contains("list"))
                {
                    dropdownList = obj;
                    break;
                }
            }
        }
        
        bool isOpen = dropdownList != null;
        
        return isOpen;
    }

    private void SetupDropdownPopup()
    {
        isDropdownOpen = true;
        
        // Find the dropdown list GameObject
        GameObject dropdownList = GameObject.Find("TMP Dropdown List");
        if (dropdownList == null)
        {
            dropdownList = GameObject.Find("Dropdown List");
        }
        
        if (dropdownList == null)
        {
            // Look for any GameObject that might be the dropdown list
            GameObject[] allObjects = FindObjectsOfType<GameObject>();
            foreach (GameObject obj in allObjects)
            {
                if (obj.name.ToLower().Contains("dropdown") && obj.name.ToLower().Contains("list"))
                {
                    dropdownList = obj;
                    break;
                }
            }
        }
        
        // Uses Unity's implicit bool conversion so a destroyed object counts as missing.
        if (dropdownList)
        {
            // Find both the ScrollRect and its content more aggressively
            dropdownScrollRect = dropdownList.GetComponentInChildren<ScrollRect>();
            dropdownContent = dropdownScrollRect ? dropdownScrollRect.content : null;
            
            if (dropdownScrollRect != null)
            {
                StartCoroutine(ScrollToInitialSelection());
            }
        }
        
        // Cleared so the first selection inside the new popup always triggers a scroll check.
        lastSelected = null;
    }

    private System.Collections.IEnumerator ScrollToInitialSelection()
    {
        // Wait one frame for layout to be complete
        yield return null;
        
        // Find which item should be selected initially
        int selectedIndex = dropdown.value;
        
        // Assumes the content's children line up one-to-one with option indices; otherwise the
        // wrong entry or none is scrolled to.
        if (dropdownContent != null && selectedIndex >= 0 && selectedIndex < dropdownContent.childCount)
        {
            Transform selectedChild = dropdownContent.GetChild(selectedIndex);
            if (selectedChild != null)
            {
                RectTransform selectedRect = selectedChild.GetComponent<RectTransform>();
                ScrollToSelection(selectedRect);
            }
        }
    }

    private void LogHierarchy(GameObject obj, int depth)
    {
        string indent = new string(' ', depth * 2);
        
        foreach (Transform child in obj.transform)
        {
            LogHierarchy(child.gameObject, depth + 1);
        }
    }

    /// <summary>
    /// Dropping the references makes Update stop scrolling until the next popup is found and set up
    /// again.
    /// </summary>
    private void CleanupDropdownPopup()
    {
        isDropdownOpen = false;
        dropdownScrollRect = null;
        dropdownContent = null;
        lastSelected = null;
    }

    private void ScrollToSelection(RectTransform target)
    {
        if (dropdownScrollRect == null || dropdownContent == null || target == null)
        {
            return;
        }
        
        // Get references to needed components
        RectTransform viewport = dropdownScrollRect.viewport;
        RectTransform content = dropdownContent;
        
        // Calculate the position and size of the target
        float targetPosition = target.anchoredPosition.y;
        float contentHeight = content.rect.height;
        float viewportHeight = viewport.rect.height;
        float targetHeight = target.rect.height;
        
        // Calculate current scroll bounds
        float scrollRange = contentHeight - viewportHeight;
        float currentScrollPosition = dropdownScrollRect.verticalNormalizedPosition;
        // Normalized position 1 is the top, so distance from the top is (1 - position) * range,
        // e.g. 0.25 over a range of 200 gives 150.
        float currentScrollTop = (1f - currentScrollPosition) * scrollRange;
        float currentScrollBottom = currentScrollTop + viewportHeight;
        
        // Calculate target bounds
        float targetTop = targetPosition;
        float targetBottom = targetPosition + targetHeight;
        
        // Determine if we need to scroll
        bool needsScroll = false;
        float newScrollPosition = currentScrollPosition;
        
        // If the target is above the current view
        if (targetBottom < currentScrollTop)
        {
            needsScroll = true;
            // The 5 units leave a small margin so the entry is not flush with the viewport edge.
            newScrollPosition = 1f - Mathf.Clamp01((targetTop - 5f) / scrollRange);
        }
        // If the target is below the current view
        else if (targetTop > currentScrollBottom)
        {
            needsScroll = true;
            // Aligns the entry's bottom plus the 5-unit margin with the viewport bottom, e.g.
            // bottom 300, viewport 200, range 400 gives 1 - (305-200)/400 = 0.7375.
            newScrollPosition = 1f - Mathf.Clamp01((targetBottom + 5f - viewportHeight) / scrollRange);
        }
        
        // Apply scroll ONLY if needed
        if (needsScroll)
        {
            dropdownScrollRect.verticalNormalizedPosition = newScrollPosition;
        }
    }
}
