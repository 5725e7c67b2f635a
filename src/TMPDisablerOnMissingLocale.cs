/*
 * Hides a TextMeshPro label while its text is blank or looks like a missing-localization message.
 * It polls every 0.1 s and rechecks only when the text changes, so the label comes back once real
 * text arrives.
 */
using System.Collections;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TextMeshProUGUI))]
public class TMPDisablerOnMissingLocale : MonoBehaviour
{
    private TextMeshProUGUI tmp;
    private string lastValue;

    void Awake()
    {
        tmp = GetComponent<TextMeshProUGUI>();
    }

    void Start()
    {
        StartCoroutine(CheckTextValue());
    }

    IEnumerator CheckTextValue()
    {
        yield return null; // wait a frame for localization to try and populate

        while (true)
        {
            if (tmp != null && tmp.text != lastValue)
            {
                lastValue = tmp.text;
                CheckAndDisable(tmp.text);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    void CheckAndDisable(string value)
    {
        // Any text that starts with 'No ', such as 'No entries', is also treated as invalid.
        bool isInvalid =
            string.IsNullOrWhiteSpace(value) ||
            value.Contains("No entry found") ||
            value.Contains("missing key") ||
            value.Contains("No translation found") ||
            value.StartsWith("No ");

        tmp.enabled = !isInvalid;
    }
}
