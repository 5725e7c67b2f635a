/*
 * Writes the player's level as "Lv N" into the attached TextMeshPro text at Start and again on
 * each OnLevelUpCompleted event from LevelingStat.Instance.
 */
using UnityEngine;
using TMPro;

[RequireComponent(typeof(TextMeshProUGUI))]
public class LevelDisplay : MonoBehaviour
{
    private TextMeshProUGUI levelText;

    private void Awake()
    {
        levelText = GetComponent<TextMeshProUGUI>();
        if (levelText == null)
        {
            Debug.LogError("LevelDisplay: TextMeshProUGUI component not found!");
        }
    }

    private void Start()
    {
        UpdateLevelDisplay();
    }

    /// <summary>
    /// Subscribes only if LevelingStat.Instance already exists when this runs. If the instance
    /// appears later, the text is still set at Start but misses level-ups until the component is
    /// enabled again.
    /// </summary>
    private void OnEnable()
    {
        if (LevelingStat.Instance != null)
        {
            LevelingStat.Instance.OnLevelUpCompleted += OnLevelUpCompleted;
        }
    }

    private void OnDisable()
    {
        if (LevelingStat.Instance != null)
        {
            LevelingStat.Instance.OnLevelUpCompleted -= OnLevelUpCompleted;
        }
    }

    private void OnLevelUpCompleted(int currentLevel)
    {
        UpdateLevelDisplay();
    }

    private void UpdateLevelDisplay()
    {
        if (levelText != null && LevelingStat.Instance != null)
        {
            int currentLevel = LevelingStat.Instance.CurrentLevel;
            levelText.text = $"Lv {currentLevel}";
        }
    }
}
