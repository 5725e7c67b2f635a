/*
 * Spawns an off-screen indicator from a prefab under the "HUD" child of the "UI Cam" object,
 * points it at this item, and destroys the indicator together with the item.
 */
using UnityEngine;

public class ImportantItem : MonoBehaviour
{
    [SerializeField]
    private GameObject indicatorPrefab;
    private OffScreenIndicator indicator;

    void Start()
    {
        Transform hudTransform = FindHUDInChildren(GameObject.Find("UI Cam").transform);

        if (hudTransform != null)
        {
            GameObject indicatorObject = Instantiate(indicatorPrefab, hudTransform);
            indicator = indicatorObject.GetComponent<OffScreenIndicator>();
            indicator.SetTarget(transform);
        }
        else
        {
            Debug.LogError("HUD object not found under 'UI Cam'. Make sure the object is named 'HUD'.");
        }
    }

    /// <summary>
    /// Checks direct children only, not deeper descendants, and returns the first one named "HUD".
    /// </summary>
    Transform FindHUDInChildren(Transform parent)
    {
        foreach (Transform child in parent)
        {
            if (child.name == "HUD")
            {
                return child;
            }
        }
        return null;
    }

    void OnDestroy()
    {
        if (indicator != null)
        {
            Destroy(indicator.gameObject);
        }
    }
}
