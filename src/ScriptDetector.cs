/*
 * Logs every other MonoBehaviour on this GameObject at start. It then warns about those whose type
 * has a public OnAnimatorMove method, since Type.GetMethod with only a name searches public
 * members.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScriptDetector : MonoBehaviour
{
    private void Start()
    {
        // Excludes this component from both the listing and the check.
        List<MonoBehaviour> scripts = GetComponents<MonoBehaviour>().Where(script => script != this).ToList();

        Debug.Log("Scripts attached to " + gameObject.name + ":");
        foreach (MonoBehaviour script in scripts)
        {
            Debug.Log("- " + script.GetType().Name);
        }

        List<MonoBehaviour> potentialOffenders = scripts.Where(script =>
        {
            return script.GetType().GetMethod("OnAnimatorMove") != null;
        }).ToList();

        if (potentialOffenders.Any())
        {
            Debug.LogWarning("Potential root motion handlers found:");
            foreach (MonoBehaviour overrideScript in potentialOffenders)
            {
                Debug.LogWarning("- " + overrideScript.GetType().Name);
            }
        }
    }
}
