using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base class for the character packages: turns on the objects set in the Inspector one frame end
/// after Start.
/// </summary>
public class LBPackage : MonoBehaviour
{
    [SerializeField] protected List<GameObject> objectsToEnable = new List<GameObject>(); // List of objects to enable in the Inspector

    protected virtual void Start()
    {
        // Wait until the end of the frame to ensure other scripts (like WeaponController) have registered
        StartCoroutine(DelayedEnableObjects());
    }

    private IEnumerator DelayedEnableObjects()
    {
        // WaitForEndOfFrame ensures that WeaponController has added itself to WeaponModeV2's list
        yield return new WaitForEndOfFrame();

        // Because of the delay, the objects enabled here turn on after the subclass's own Start
        // has finished, including any disabling it does.
        EnableObjects();
    }

    protected virtual void EnableObjects()
    {
        foreach (GameObject obj in objectsToEnable)
        {
            // A null entry is logged and skipped so the rest of the list still gets enabled.
            if (obj != null)
            {
                obj.SetActive(true);
                Debug.Log(obj.name + " has been enabled.");
            }
            else
            {
                Debug.LogWarning("Null object found in objectsToEnable list.");
            }
        }
    }
}
