/*
 * Links the Rewired UI input module on this object to a Rewired InputManager found in the scene,
 * retrying over time. Awake starts a coroutine that polls up to maxAttempts times, waiting
 * delayBetweenAttempts between polls. With 30 and 0.1, that is about three seconds before an error
 * is logged.
 */
using System.Collections;
using Rewired;
using Rewired.Integration.UnityUI;
using UnityEngine;

public class RewiredInputModuleLinker : MonoBehaviour
{
    [SerializeField]
    private int maxAttempts = 30;

    [SerializeField]
    private float delayBetweenAttempts = 0.1f;

    private void Awake()
    {
        StartCoroutine(TryAssignRewiredInputManager());
    }

    private IEnumerator TryAssignRewiredInputManager()
    {
        RewiredStandaloneInputModule rewiredInputModule = GetComponent<RewiredStandaloneInputModule>();

        if (rewiredInputModule == null)
        {
            Debug.LogWarning("RewiredStandaloneInputModule not found on this GameObject");
            yield break;
        }

        int attempts = 0;

        while (attempts < maxAttempts)
        {
            InputManager rewiredInputManager = FindObjectOfType<InputManager>();

            if (rewiredInputManager != null)
            {
                rewiredInputModule.RewiredInputManager = rewiredInputManager;
                // attempts + 1 counts the successful poll, so a hit on the first try reports 1.
                Debug.Log($"RewiredInputManager successfully assigned after {attempts + 1} attempts");
                yield break;
            }

            attempts++;
            Debug.Log($"Attempt {attempts}/{maxAttempts}: RewiredInputManager not found, retrying...");
            yield return new WaitForSeconds(delayBetweenAttempts);
        }

        Debug.LogError($"Failed to find RewiredInputManager after {maxAttempts} attempts");
    }
}
