/*
 * Fills a game-over list with one row per damage record and wires the screen's continue button.
 * Start hooks the button to WinCondition's game-over handling. Each time the object is enabled, a
 * coroutine waits for ScoreManager to exist, then instantiates a row prefab per record and fills
 * named child elements through the TrySet helpers. Disabling destroys the rows, so each enable
 * rebuilds the list from current scores instead of stacking duplicates, and destruction removes
 * the button's listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class GameOverScreen : MonoBehaviour
{
    [SerializeField]
    private Button nextSceneButton;

    public GameObject damageRecordPrefab;
    public Transform damageRecordParent;

    private void Start()
    {
        // Without the button there is nothing to wire, but the record list still builds, because
        // that work runs from OnEnable and not from here.
        if (nextSceneButton == null)
        {
            Debug.LogError("Next scene button reference is missing! 😱");
            return;
        }

        // The lambda reads WinCondition.Instance at click time, not at Start, so a WinCondition
        // that appears later in the scene is still reached.
        nextSceneButton.onClick.AddListener(() =>
        {
            if (WinCondition.Instance != null)
            {
                WinCondition.Instance.HandleGameOverButton();
                Debug.Log("GameOver button pressed, handling condition-specific events 🎯");
            }
            else
            {
                Debug.LogError("WinCondition instance is null! 😱");
            }
        });
    }

    private void OnEnable()
    {
        // Runs on every enable, not only the first, so the list is rebuilt after each OnDisable
        // clear.
        StartCoroutine(DelayedInitialization());
    }

    /// <summary>
    /// Upper bound in seconds for polling ScoreManager. With the 0.1 s step and the default of 5,
    /// about 50 checks happen before the screen gives up.
    /// </summary>
    public float maxWaitTime = 5f;

    private IEnumerator DelayedInitialization()
    {
        float waitTime = 0f;
        // Polls instead of assuming ScoreManager is ready, since it may be created after this
        // screen is enabled. WaitForSeconds uses scaled time, so a time scale of zero stalls the
        // wait.
        while (ScoreManager.instance == null && waitTime < maxWaitTime)
        {
            yield return new WaitForSeconds(0.1f);
            waitTime += 0.1f;
        }

        if (ScoreManager.instance == null)
        {
            Debug.LogError("ScoreManager instance is still null after waiting! Make sure ScoreManager exists in the scene.");
            yield break;
        }

        InitializeGameOverScreen();
    }

    private void InitializeGameOverScreen()
    {
        // Rows appear in the order GetSortedDamageRecords returns the records, one row per record
        // under damageRecordParent.
        var damageRecordList = ScoreManager.instance.GetSortedDamageRecords();
        if (damageRecordList == null)
        {
            Debug.LogError("GetSortedDamageRecords returned null!");
            return;
        }
        Debug.Log("Number of records: " + damageRecordList.Count);

        if (damageRecordPrefab == null)
        {
            Debug.LogError("damageRecordPrefab is not assigned in the inspector!");
            return;
        }

        if (damageRecordParent == null)
        {
            Debug.LogError("damageRecordParent is not assigned in the inspector!");
            return;
        }

        // A null entry is skipped with a warning, so one bad record does not stop the remaining
        // rows.
        foreach (DamageRecord damageRecord in damageRecordList)
        {
            if (damageRecord == null)
            {
                Debug.LogWarning("Encountered a null DamageRecord!");
                continue;
            }

            Debug.Log("Record: " + damageRecord);
            // The prefab needs direct children named OwnerPortrait, Icon, WeaponText,
            // TotalDamageText, WeaponLevel and CreatedTime, because transform.Find with a plain
            // name searches only direct children.
            GameObject damageRecordObject = Instantiate(damageRecordPrefab, damageRecordParent);
            TrySetImage(damageRecordObject, "OwnerPortrait", damageRecord.OwnerPortrait);
            TrySetImage(damageRecordObject, "Icon", damageRecord.Icon);
            // The weapon name is looked up asynchronously in the RogueChoiceWeapon table, with
            // WeaponDisplayName as the entry key, so this text may fill in after the row is built.
            TrySetLocalizedText(damageRecordObject, "WeaponText", "RogueChoiceWeapon", damageRecord.WeaponDisplayName);
            TrySetText(damageRecordObject, "TotalDamageText", damageRecord.TotalDamage.ToString());
            TrySetText(damageRecordObject, "WeaponLevel", damageRecord.WeaponLevel.ToString());
            TrySetCreatedTime(damageRecordObject, "CreatedTime", damageRecord.CreatedTime);
        }
    }
    /// <summary>
    /// When the child, its Image or the sprite is missing, the helper only warns and leaves the
    /// prefab's default sprite, so a partial prefab still yields a row.
    /// </summary>
    private void TrySetImage(GameObject go, string childName, Sprite sprite)
    {
        Transform child = go.transform.Find(childName);
        if (child != null)
        {
            var image = child.GetComponent<Image>();
            if (image != null && sprite != null)
            {
                image.sprite = sprite;
                Debug.Log($"Set {childName} sprite: {sprite.name}");
            }
            else
            {
                Debug.LogWarning($"Failed to set {childName} sprite. Image component or sprite is null.");
            }
        }
        else
        {
            Debug.LogWarning($"Child {childName} not found.");
        }
    }

    /// <summary>
    /// Same lookup pattern as TrySetImage, but it writes the string as is, and a missing child or
    /// text component only warns.
    /// </summary>
    private void TrySetText(GameObject go, string childName, string text)
    {
        Transform child = go.transform.Find(childName);
        if (child != null)
        {
            var textComponent = child.GetComponent<TextMeshProUGUI>();
            if (textComponent != null)
            {
                textComponent.text = text;
                Debug.Log($"Set {childName} text: {text}");
            }
            else
            {
                Debug.LogWarning($"TextMeshProUGUI component not found on {childName}.");
            }
        }
        else
        {
            Debug.LogWarning($"Child {childName} not found.");
        }
    }

    private void TrySetCreatedTime(GameObject go, string childName, float createdTime)
    {
        Transform child = go.transform.Find(childName);
        if (child != null)
        {
            var textComponent = child.GetComponent<TextMeshProUGUI>();
            if (textComponent != null)
            {
                // Convert seconds to a TimeSpan and format it as HH:mm:ss
                TimeSpan timeSpan = TimeSpan.FromSeconds(createdTime);
                // Example: a createdTime of 3725 seconds becomes 01:02:05. The format prints only
                // the hours component of the TimeSpan, so whole days do not appear in the text.
                textComponent.text = timeSpan.ToString(@"hh\:mm\:ss");

                Debug.Log($"Set {childName} time: {textComponent.text}");
            }
            else
            {
                Debug.LogWarning($"TextMeshProUGUI component not found on {childName}.");
            }
        }
        else
        {
            Debug.LogWarning($"Child {childName} not found.");
        }
    }

    private void TrySetLocalizedText(GameObject go, string childName, string table, string key)
    {
        Transform child = go.transform.Find(childName);
        if (child != null)
        {
            var textComponent = child.GetComponent<TextMeshProUGUI>();
            if (textComponent != null)
            {
                var localizedString = new UnityEngine.Localization.LocalizedString(table, key);
                // The callback captures textComponent and writes handle.Result, the translated
                // string for the current locale, whenever the lookup completes.
                localizedString.GetLocalizedStringAsync().Completed += handle =>
                {
                    textComponent.text = handle.Result;
                    Debug.Log($"Set {childName} localized text: {handle.Result}");
                };
            }
            else
            {
                Debug.LogWarning($"TextMeshProUGUI component not found on {childName}.");
            }
        }
        else
        {
            Debug.LogWarning($"Child {childName} not found.");
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so destroying children while iterating the
    /// parent does not disturb the loop, and the rows are gone before the next enable rebuilds
    /// them.
    /// </summary>
    private void OnDisable()
    {
        if (damageRecordParent != null)
        {
            foreach (Transform child in damageRecordParent)
            {
                Destroy(child.gameObject);
            }
        }
        else
        {
            Debug.LogWarning("damageRecordParent is null in OnDisable.");
        }
    }

    private void OnDestroy()
    {
        if (nextSceneButton != null)
        {
            // RemoveAllListeners clears every listener on the button, not only the one added in
            // Start.
            nextSceneButton.onClick.RemoveAllListeners();
        }
    }
}
