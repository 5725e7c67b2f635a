/*
 * Writes the flat distance from the "Formation" object to the current checkpoint into a
 * TextMeshPro label every frame, using only x and y so depth is ignored. LateUpdate refreshes the
 * text and then forces the label's world rotation to identity, which keeps it upright under any
 * rotating parent.
 */
using UnityEngine;
using TMPro;

[RequireComponent(typeof(TextMeshProUGUI))]
public class NavigationDistance : MonoBehaviour
{
    [Header("Configuration")]
    [SerializeField] private bool useSmartFormat = true;
    [SerializeField] private string distanceFormat = "{0:0}m";

    private TextMeshProUGUI distanceText;
    private Transform formationTransform;
    private RectTransform rectTransform;

    private void Awake()
    {
        distanceText = GetComponent<TextMeshProUGUI>();
        rectTransform = GetComponent<RectTransform>();
        rectTransform.localRotation = Quaternion.identity;
    }

    private void Start()
    {
        GameObject formation = GameObject.Find("Formation");
        if (formation != null)
        {
            formationTransform = formation.transform;
        }
        else
        {
            Debug.LogWarning("Formation object not found! Distance display will be disabled.");
            enabled = false;
        }
    }

    private void LateUpdate()
    {
        UpdateDistance();
        rectTransform.rotation = Quaternion.identity;
    }

    private void UpdateDistance()
    {
        // With no manager or no active checkpoint the method returns early, so the label keeps its
        // last text.
        if (formationTransform == null || !enabled)
            return;

        try
        {
            CheckpointManager checkpointManager = CheckpointManager.Instance;
            if (checkpointManager == null)
                return;

            Checkpoint currentCheckpoint = checkpointManager.GetCurrentCheckpoint();
            if (currentCheckpoint == null || !currentCheckpoint.gameObject.activeInHierarchy)
                return;

            Vector2 formationPos = new Vector2(formationTransform.position.x, formationTransform.position.y);
            Vector2 checkpointPos = new Vector2(currentCheckpoint.transform.position.x,
                        currentCheckpoint.transform.position.y);
            float distance = Vector2.Distance(formationPos, checkpointPos);

            if (useSmartFormat)
            {
                // Examples: a distance of 1234.5 becomes "1.2km", and 456.7 becomes "457m".
                if (distance >= 1000f)
                {
                    distanceText.text = $"{distance / 1000f:0.0}km";
                }
                else
                {
                    distanceText.text = $"{Mathf.RoundToInt(distance)}m";
                }
            }
            else
            {
                // The default format "{0:0}m" rounds to whole metres, so 456.7 gives "457m".
                distanceText.text = string.Format(distanceFormat, distance);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Error updating distance: " + e.Message);
            // A single failure turns the component off, and it stays off until something enables
            // it again, such as SetVisible(true).
            enabled = false;
        }
    }

    public void SetVisible(bool visible)
    {
        enabled = visible;
        distanceText.enabled = visible;
        // Deactivating the GameObject also stops LateUpdate, and the component's enabled flag
        // follows the visible value.
        gameObject.SetActive(visible);
    }

    private void OnEnable()
    {
        if (!transform.parent.gameObject.activeSelf)
        {
            SetVisible(false);
        }
    }
}
