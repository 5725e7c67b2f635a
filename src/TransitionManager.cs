/*
 * After a one-second delay, reads the player's progress list and walks the criteria assets in list
 * order. For each criterion not yet fulfilled, it counts how many required entries appear in the
 * progress list. The first criterion that reaches its criteriaNumber is marked fulfilled and its
 * scene script is loaded. If none matches, the fallback menu scene is loaded instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TransitionManager : MonoBehaviour
{
    
    [Header("All possible event criteria - order matters!")]
    public List<ProgressEventCriteriaSO> eventCriteriaList = new List<ProgressEventCriteriaSO>();

    [Header("Fallback menu scene name")]
    public string menuSceneName = "Inn";

    void Start()
    {
        StartCoroutine(DelayedStart());
    }

    IEnumerator DelayedStart()
    {
        // Wait some time before reading player progress
        yield return new WaitForSeconds(1f);

        List<string> playerProgress = PlayerDataHolder.Instance.GetProgress();
        Debug.Log("[TransitionManager] Retrieved playerProgress: " + string.Join(", ", playerProgress));

        // Go through criteria until one matches
        foreach (ProgressEventCriteriaSO criteria in eventCriteriaList)
        {
            if (!PlayerDataHolder.Instance.IsCriteriaFulfilled(criteria.scriptName))
            {
                int matchCount = 0;
                foreach (var req in criteria.criteria)
                {
                    if (playerProgress.Contains(req))
                    {
                        matchCount++;
                    }
                }

                // Example: with requirements A, B and C and a criteriaNumber of 2, a progress list
                // holding A and C gives a matchCount of 2 and triggers. A requirement listed twice
                // counts twice.
                if (matchCount >= criteria.criteriaNumber)
                {
                    Debug.Log("Criteria matched! Triggering script: " + criteria.scriptName + " 🚦");
                    PlayerDataHolder.Instance.MarkCriteriaFulfilled(criteria.scriptName);
                    GameManager.Instance.ChangeSceneWithScript(criteria.scriptName);
                    // yield break ends the coroutine, so only one criterion fires per run and the
                    // menu fallback is skipped.
                    yield break;
                }
            }
        }



        // If no match found, return to main menu or lobby
        Debug.Log("No criteria matched. Returning to menu.");
        GameManager.Instance.ChangeScene(menuSceneName);
    }
}
