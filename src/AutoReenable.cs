using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every pingInterval seconds, turns back on any managed objects that have been switched off.
/// </summary>
public class AutoReenable : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("If true, managed objects will be periodically re-enabled if disabled. If false, this script will not function.")]
    [SerializeField] private bool enableAutoReenable = true;

    [Tooltip("Interval in seconds between checks to re-enable managed GameObjects.")]
    [SerializeField] private float pingInterval = 2f;

    [Header("Managed Objects")]
    [Tooltip("List of GameObjects that will be automatically re-enabled if they get disabled.")]
    [SerializeField] private List<GameObject> managedObjects = new List<GameObject>();

    private Coroutine pingCoroutine;

    void Start()
    {
        if (enableAutoReenable && pingCoroutine == null)
        {
            // On the first enable, OnEnable runs before Start, so pingCoroutine is already set
            // when Start runs. A loop is started here only if none is running yet.
            pingCoroutine = StartCoroutine(PingReenable());
        }
    }

    private void OnDisable()
    {
        // Stop the coroutine when this GameObject is disabled
        if (pingCoroutine != null)
        {
            // Unity also stops every coroutine on this object when it is disabled, so this mainly
            // clears the handle so OnEnable can start a new loop.
            StopCoroutine(pingCoroutine);
            pingCoroutine = null;
        }
    }

    private void OnEnable()
    {
        // Restart the coroutine if this GameObject is re-enabled and the bool is still true
        if (enableAutoReenable && pingCoroutine == null)
        {
            pingCoroutine = StartCoroutine(PingReenable());
        }
    }

    private IEnumerator PingReenable()
    {
        while (true)
        {
            // The first check happens one full interval after starting, not right away.
            yield return new WaitForSeconds(pingInterval);

            // Checked on every pass, so clearing the flag pauses re-enabling without stopping the
            // loop.
            if (enableAutoReenable)
            {
                foreach (var obj in managedObjects)
                {
                    // Uses activeSelf, so an object that is on but sits under an inactive parent
                    // is left alone.
                    if (obj != null && !obj.activeSelf)
                    {
                        obj.SetActive(true); // Re-enable the object
                    }
                }
            }
        }
    }

    /// <summary>
    /// Add a new GameObject to the list of objects to manage.
    /// </summary>
    public void AddManagedObject(GameObject obj)
    {
        // Null and duplicate objects are ignored.
        if (obj != null && !managedObjects.Contains(obj))
        {
            managedObjects.Add(obj);
        }
    }

    /// <summary>
    /// Remove a GameObject from the list of objects to manage.
    /// </summary>
    public void RemoveManagedObject(GameObject obj)
    {
        if (obj != null)
        {
            managedObjects.Remove(obj);
        }
    }
}
