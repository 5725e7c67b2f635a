/*
 * Watches this object's UnitsStats and runs the defeat sequence once, starting on the first frame
 * the unit reports killed. Update disables the player colliders under the "Formation" object,
 * forces CombatManager into ForcedSuspend, hides the direction object and starts Defeat. Defeat
 * either hands over to a CustomDefeat component and stops, or waits, fades the dim canvas's image
 * to opaque and then calls WinCondition.TriggerLose.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class JoeyDownEndGame : MonoBehaviour
{
    public Canvas dim;
    private UnitsStats unitStats;
    private WinCondition winCondition;
    /// <summary>
    /// Set before anything else in the kill branch; without it, Update would start another Defeat
    /// coroutine on every frame while the unit stays killed.
    /// </summary>
    private bool defeatCoroutineStarted = false;

    public GameObject positionCenter;
    public GameObject position1;
    public GameObject position2;
    public GameObject position3;
    public GameObject direction;

    void Start()
    {
        unitStats = transform.GetComponent<UnitsStats>();
        if (unitStats == null)
        {
            Debug.LogError("UnitsStats component not found on Teleport Circle.");
        }

        winCondition = WinCondition.Instance;
        if (winCondition == null)
        {
            Debug.LogError("WinCondition instance not found! 😱");
        }
    }

    void Update()
    {
        if (unitStats != null && unitStats.IsKilled() && !defeatCoroutineStarted)
        {
            defeatCoroutineStarted = true;
            DisableAllFormationPlayerColliders();

            // 切换到暂停状态
            CombatManager combatManager = CombatManager.instance;
            if (combatManager != null)
            {
                combatManager.ChangeState(CombatManager.GameState.ForcedSuspend);
            }

            // 禁用指挥棒
            if (direction != null)
            {
                direction.SetActive(false);
            }

            StartCoroutine(Defeat());
        }
    }

    IEnumerator Defeat()
    {
        Debug.Log("Defeat coroutine started.");

        // 检查失败方式：自定义动画或默认
        CustomDefeat customDefeat = GetComponent<CustomDefeat>();
        if (customDefeat != null)
        {
            // 有自定义动画 → 激活自定义失败对象
            customDefeat.gameObject.SetActive(true);
            yield break;
        }

        // 没有自定义动画 → 默认黑幕失败
        CombatManager combatManager = CombatManager.instance;
        if (combatManager != null)
        {
            combatManager.ChangeState(CombatManager.GameState.ForcedSuspend);
        }
        if (direction != null)
        {
            direction.SetActive(false);
        }

        // Default timeline is a 2 s wait, a 3 s fade and a 1.5 s hold, so TriggerLose fires about
        // 6.5 s after death; WaitForSeconds and Time.deltaTime both follow Time.timeScale.
        yield return new WaitForSeconds(2f);
        yield return StartCoroutine(FadeInCanvas(dim, 3f));
        yield return new WaitForSeconds(1.5f);

        if (winCondition != null)
        {
            winCondition.TriggerLose();
            Debug.Log("Lose condition triggered via WinCondition. 😔");
        }
        else
        {
            Debug.LogError("Cannot trigger lose: WinCondition is null! 😖");
        }

        Debug.Log("Defeat actions completed.");
    }

    void DisableAllFormationPlayerColliders()
    {
        var formationObj = GameObject.Find("Formation");
        if (formationObj == null) return;

        // Only colliders on objects that carry UnitsStats are disabled; other colliders under
        // Formation stay as they are.
        foreach (var player in formationObj.GetComponentsInChildren<UnitsStats>())
        {
            var col = player.GetComponent<Collider2D>();
            if (col != null && col.enabled)
            {
                col.enabled = false;
            }
        }
    }

    IEnumerator FadeInCanvas(Canvas canvas, float duration)
    {
        Image image = canvas.GetComponentInChildren<Image>();
        if (image == null)
        {
            Debug.LogError("No Image component found in the Canvas.");
            yield break;
        }

        Color color = image.color;
        float elapsedTime = 0f;
        float targetAlpha = 1f;

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            // Alpha rises linearly from 0, whatever the image's starting alpha: 1.5 s into a 3 s
            // fade, alpha is 0.5.
            color.a = Mathf.Clamp01(elapsedTime / duration) * targetAlpha;
            image.color = color;
            yield return null;
        }

        // Also covers a zero or negative duration, where the loop body never runs.
        color.a = targetAlpha;
        image.color = color;
    }
}
