using UnityEngine;
using UnityEngine.UI;

public class TutorialPageNavigator : MonoBehaviour
{
    [Header("Page Settings")]
    [Tooltip("All tutorial page objects in sequence. One page will be active at a time.")]
    [SerializeField] private GameObject[] tutorialPages = new GameObject[11];

    [Header("Navigation Buttons")]
    [Tooltip("Button to navigate to the next page (right/forward).")]
    [SerializeField] private Button nextButton;
    [Tooltip("Button to navigate to the previous page (left/back).")]
    [SerializeField] private Button previousButton;

    [Header("Optional Settings")]
    [Tooltip("If true, navigating past the last page wraps to the first page, and vice versa.")]
    [SerializeField] private bool wrapNavigation = false;
    [Tooltip("If true, navigation buttons will be automatically disabled at the first/last page.")]
    [SerializeField] private bool autoDisableButtons = true;

    /// <summary>
    /// Only changes when the target page exists, so it can lag behind a request that hit a null
    /// slot.
    /// </summary>
    private int currentPageIndex = 0;

    #region Properties

    /// <summary>
    /// Gets the currently displayed page index (0-based).
    /// </summary>
    public int CurrentPageIndex => currentPageIndex;

    /// <summary>
    /// Gets the total number of tutorial pages.
    /// </summary>
    public int TotalPages => tutorialPages?.Length ?? 0;

    #endregion

    #region Unity Lifecycle

    private void Awake()
    {
        // Listeners are wired once per object lifetime, not per enable, so toggling the tutorial
        // does not re-register them.
        SetupButtons();
    }

    private void OnEnable()
    {
        // Always start from the first page when tutorial is activated
        GoToPage(0);
    }

    #endregion

    #region Navigation Methods

    /// <summary>
    /// Sets up button click listeners.
    /// </summary>
    private void SetupButtons()
    {
        if (nextButton != null)
        {
            // Removing first keeps a single listener if this runs again; AddListener alone would
            // stack duplicates and advance several pages per click.
            nextButton.onClick.RemoveListener(NextPage);
            nextButton.onClick.AddListener(NextPage);
        }
        else
        {
            Debug.LogWarning($"Next button not assigned on {gameObject.name}.", this);
        }

        if (previousButton != null)
        {
            previousButton.onClick.RemoveListener(PreviousPage);
            previousButton.onClick.AddListener(PreviousPage);
        }
        else
        {
            Debug.LogWarning($"Previous button not assigned on {gameObject.name}.", this);
        }
    }

    /// <summary>
    /// Navigates to the next page (typically assigned to right/forward arrow button).
    /// </summary>
    public void NextPage()
    {
        if (tutorialPages == null || tutorialPages.Length == 0)
        {
            Debug.LogWarning($"No tutorial pages assigned on {gameObject.name}.", this);
            return;
        }

        int nextIndex = currentPageIndex + 1;

        // Check if we're at the end
        if (nextIndex >= tutorialPages.Length)
        {
            if (wrapNavigation)
            {
                nextIndex = 0; // Wrap to first page
            }
            else
            {
                // Without wrapping, pressing next on the last page is a no-op rather than a
                // warning.
                return; // Stay on current page
            }
        }

        GoToPage(nextIndex);
    }

    /// <summary>
    /// Navigates to the previous page (typically assigned to left/back arrow button).
    /// </summary>
    public void PreviousPage()
    {
        if (tutorialPages == null || tutorialPages.Length == 0)
        {
            Debug.LogWarning($"No tutorial pages assigned on {gameObject.name}.", this);
            return;
        }

        int prevIndex = currentPageIndex - 1;

        // Check if we're at the beginning
        if (prevIndex < 0)
        {
            if (wrapNavigation)
            {
                // With 11 pages, going back from index 0 lands on index 10.
                prevIndex = tutorialPages.Length - 1; // Wrap to last page
            }
            else
            {
                return; // Stay on current page
            }
        }

        GoToPage(prevIndex);
    }

    /// <summary>
    /// Navigates to a specific page by index (0-based).
    /// </summary>
    /// <param name="pageIndex">The page index to navigate to (0-based).</param>
    public void GoToPage(int pageIndex)
    {
        if (tutorialPages == null || tutorialPages.Length == 0)
        {
            Debug.LogWarning($"No tutorial pages assigned on {gameObject.name}.", this);
            return;
        }

        // Validate index
        if (pageIndex < 0 || pageIndex >= tutorialPages.Length)
        {
            // Out-of-range requests leave the current page and button states unchanged.
            Debug.LogWarning($"Page index {pageIndex} is out of range (0-{tutorialPages.Length - 1}) on {gameObject.name}.", this);
            return;
        }

        // Deactivate all pages
        for (int i = 0; i < tutorialPages.Length; i++)
        {
            if (tutorialPages[i] != null)
            {
                tutorialPages[i].SetActive(false);
            }
        }

        // Activate the target page
        if (tutorialPages[pageIndex] != null)
        {
            tutorialPages[pageIndex].SetActive(true);
            currentPageIndex = pageIndex;
        }
        else
        {
            // All pages are already hidden here, so a null target leaves nothing shown while
            // currentPageIndex keeps its old value.
            Debug.LogWarning($"Tutorial page at index {pageIndex} is null on {gameObject.name}.", this);
        }

        // Update button states
        if (autoDisableButtons)
        {
            UpdateButtonStates();
        }
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Updates button states based on current page position (disables buttons at boundaries).
    /// </summary>
    private void UpdateButtonStates()
    {
        if (tutorialPages == null || tutorialPages.Length == 0)
            return;

        // Update previous button
        if (previousButton != null)
        {
            if (wrapNavigation)
            {
                previousButton.interactable = true; // Always enabled when wrapping
            }
            else
            {
                previousButton.interactable = currentPageIndex > 0;
            }
        }

        // Update next button
        if (nextButton != null)
        {
            if (wrapNavigation)
            {
                nextButton.interactable = true; // Always enabled when wrapping
            }
            else
            {
                // With one page both buttons end up non-interactable, since 0 < 0 is false.
                nextButton.interactable = currentPageIndex < tutorialPages.Length - 1;
            }
        }
    }

    #endregion

    #region Public Validation

    /// <summary>
    /// Validates that pages array is properly assigned.
    /// </summary>
    [ContextMenu("Validate Setup")]
    public void ValidateSetup()
    {
        // Logs every problem found instead of stopping at the first, then reports success only if
        // none were found.
        bool isValid = true;

        if (tutorialPages == null || tutorialPages.Length == 0)
        {
            Debug.LogError($"No tutorial pages assigned on {gameObject.name}.", this);
            isValid = false;
        }
        else
        {
            // Check for null entries
            for (int i = 0; i < tutorialPages.Length; i++)
            {
                if (tutorialPages[i] == null)
                {
                    Debug.LogError($"Tutorial page at index {i} is null on {gameObject.name}.", this);
                    isValid = false;
                }
            }
        }

        if (nextButton == null)
        {
            Debug.LogError($"Next button not assigned on {gameObject.name}.", this);
            isValid = false;
        }

        if (previousButton == null)
        {
            Debug.LogError($"Previous button not assigned on {gameObject.name}.", this);
            isValid = false;
        }

        if (isValid)
        {
            Debug.Log($"✅ TutorialPageNavigator setup is valid on {gameObject.name}.", this);
        }
    }

    #endregion
}
