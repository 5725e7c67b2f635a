/*
 * Watches this object's UnitsStats each frame and, the first time it reports killed, stops the
 * player side and plays a defeat sequence that ends in a lose. Update sets defeatCoroutineStarted,
 * disables the Formation players' colliders, suspends combat and hides the direction object before
 * starting Defeat. Defeat hands off to a CustomDefeat component or a custom lose event when one
 * exists. Otherwise it dims the screen, opens a teleport circle, removes the occupied formation
 * slots one by one in random order, closes the circle and calls WinCondition.TriggerLose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JoeyDown : MonoBehaviour
{

    public GameObject teleportCircle;
    public GameObject blueFlameColumn; // ブルーフレームカラム
    public Canvas dim;

    [Header("Audio")]
    public AudioClip circleSound; // ワープ中のサウンド
    public AudioClip teleportSound; // テレポートサウンド

    private UnitsStats unitStats;
    private WinCondition winCondition;
    /// <summary>
    /// Latch that lets Update start Defeat only once, even if IsKilled keeps returning true on
    /// later frames.
    /// </summary>
    private bool defeatCoroutineStarted = false;

    /// <summary>
    /// Formation slots: positions 1 to 3 are teleported only if they hold a direct Player-tagged
    /// child, while positionCenter is teleported whenever it is assigned.
    /// </summary>
    public GameObject positionCenter;
    public GameObject position1;
    public GameObject position2;
    public GameObject position3;
    public GameObject direction;


    void Start()
    {
        unitStats = GetComponent<UnitsStats>();

        if (unitStats == null)
        {
            Debug.LogError("UnitsStats component not found on Teleport Circle.");
        }

        if (teleportCircle == null)
        {
            Debug.LogError("Teleport Circle GameObject not assigned.");
        }

        // WinCondition のシングルトンインスタンス取得
        winCondition = WinCondition.Instance;
        if (winCondition == null)
        {
            Debug.LogError("WinCondition instance not found! 😱");
        }
    }

    void Update()
    {
        // ボスが倒されたとき、一度だけ Defeat コルーチンをスタート（敗北時）
        if (unitStats != null && unitStats.IsKilled() && !defeatCoroutineStarted)
        {
            // Set first so later frames skip this block; the colliders are then disabled in this
            // same frame, before Defeat's first step, so the player prefabs stop colliding at
            // once.
            defeatCoroutineStarted = true;

            // ジョーイがダウンした時点でプレイヤープレハブの Collider を即座に無効化
            DisableAllFormationPlayerColliders();

            // ゲームプレイを一時停止
            var combat = CombatManager.instance;
            if (combat != null)
            {
                combat.ChangeState(CombatManager.GameState.ForcedSuspend);
            }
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
        
        // CustomDefeat コンポーネントのチェック
        CustomDefeat customDefeat = GetComponent<CustomDefeat>();
        // When a CustomDefeat component is present, activating its object is the whole defeat
        // handling: no teleport sequence and no TriggerLose from here.
        if (customDefeat != null)
        {
            customDefeat.gameObject.SetActive(true);
            yield break;
        }
        if (winCondition != null && winCondition.HasCustomLoseEvent())
        {
            Debug.Log("Custom lose event detected, triggering immediately without teleport sequence... 💔");
            winCondition.TriggerLose();
            yield break;
        }

        // ゲームプレイを一時停止
        var combat = CombatManager.instance;
        if (combat != null)
        {
            combat.ChangeState(CombatManager.GameState.ForcedSuspend);
        }
        if (direction != null)
        {
            direction.SetActive(false);
        }

        // Timing in seconds: 1.0 dim, 1.3 wait, 0.5 open, 1.0 wait, 0.2 per occupied slot plus 0.2
        // for the centre, 1.0 wait, 0.5 close, 1.3 wait; with three occupied slots that is about
        // 7.4 s before TriggerLose.
        yield return StartCoroutine(FadeInCanvas(dim, 1.0f));
        yield return new WaitForSeconds(1.3f);

        // ジョーイ自身の位置をテレポートサークルに利用（0.5ユニット下にずらす）
        Vector3 circleSpawnPosition = transform.position + new Vector3(0, -0.5f, 0);
        GameObject newTeleportCircle = Instantiate(teleportCircle, circleSpawnPosition, Quaternion.identity);

        yield return StartCoroutine(ExpandTeleportCircle(newTeleportCircle, 0.5f));
        yield return new WaitForSeconds(1.0f);

        yield return StartCoroutine(TeleportOut());
        yield return new WaitForSeconds(1.0f);

        yield return StartCoroutine(CloseTeleportCircle(newTeleportCircle, 0.5f));
        Destroy(newTeleportCircle);

        // 敗北時はここでゲームを終了
        yield return new WaitForSeconds(1.3f);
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

    IEnumerator FadeInCanvas(Canvas canvas, float duration)
    {
        // GetComponentInChildren also checks the canvas's own object and returns the first Image
        // found, so only that one Image is faded.
        Image image = canvas.GetComponentInChildren<Image>();
        if (image == null)
        {
            Debug.LogError("No Image component found in the Canvas.");
            yield break;
        }

        Color color = image.color;
        float elapsedTime = 0.0f;
        float targetAlpha = 0.6f;

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            // Alpha ramps linearly to 0.6 rather than 1, so the dim stays partly see-through; with
            // duration 1.0, alpha after 0.5 s is 0.5 × 0.6 = 0.3.
            color.a = Mathf.Clamp01(elapsedTime / duration) * targetAlpha;
            image.color = color;
            yield return null;
        }

        color.a = targetAlpha;
        image.color = color;
    }

    IEnumerator ExpandTeleportCircle(GameObject circle, float duration)
    {
        Transform circleTransform = circle.transform;
        Vector3 initialScale = Vector3.zero;
        Vector3 finalScale = Vector3.one;
        float elapsedTime = 0.0f;

        if (circleSound != null)
        {
            SoundManager.Instance.PlaySound(circleSound, AudioEnums.SoundCategory.SFX);
        }

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            // Vector3.Lerp clamps t to the 0 to 1 range, so overshoot on the last frame cannot
            // push the scale past one; with 0.5 s at 60 fps this takes about 30 frames.
            circleTransform.localScale = Vector3.Lerp(initialScale, finalScale, elapsedTime / duration);
            yield return null;
        }
        circleTransform.localScale = finalScale;
    }

    // テレポートサークルが閉じるコルーチン
    IEnumerator CloseTeleportCircle(GameObject circle, float duration)
    {
        Transform circleTransform = circle.transform;
        Vector3 initialScale = Vector3.one;
        Vector3 finalScale = Vector3.zero;
        float elapsedTime = 0.0f;

        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            circleTransform.localScale = Vector3.Lerp(initialScale, finalScale, elapsedTime / duration);
            yield return null;
        }
        circleTransform.localScale = finalScale;
    }

    IEnumerator TeleportOut()
    {
        List<GameObject> positions = new List<GameObject>();
        if (HasPlayerChild(position1)) positions.Add(position1);
        if (HasPlayerChild(position2)) positions.Add(position2);
        if (HasPlayerChild(position3)) positions.Add(position3);

        // A new System.Random is seeded from the clock on each call, so the removal order can
        // differ between defeats.
        System.Random random = new System.Random();

        while (positions.Count > 0)
        {
            // Picking an index and removing it empties the list without repeats; for example, with
            // slots [1,3], Next(2) returning 1 takes slot 3 and leaves [1].
            int index = random.Next(positions.Count);
            GameObject selectedPosition = positions[index];

            // テレポートサウンドを再生
            if (teleportSound != null)
            {
                SoundManager.Instance.PlaySound(teleportSound, AudioEnums.SoundCategory.SFX);
            }

            Instantiate(blueFlameColumn, selectedPosition.transform.position, Quaternion.identity);
            // Realtime waits ignore Time.timeScale, unlike the scaled waits in Defeat, so the 0.2
            // s gaps between columns hold even when time is slowed.
            yield return new WaitForSecondsRealtime(0.2f);
            // Sprites are hidden after the flame column has shown for 0.2 s; the slot objects
            // themselves stay active.
            DisableAllSpriteRenderers(selectedPosition);
            positions.RemoveAt(index);
        }

        if (positionCenter != null)
        {
            if (teleportSound != null)
            {
                SoundManager.Instance.PlaySound(teleportSound, AudioEnums.SoundCategory.SFX);
            }

            Instantiate(blueFlameColumn, positionCenter.transform.position, Quaternion.identity);
            yield return new WaitForSecondsRealtime(0.2f);
            DisableAllSpriteRenderers(positionCenter);
        }

        Debug.Log("TeleportOut coroutine completed.");
    }

    bool HasPlayerChild(GameObject parent)
    {
        if (parent == null) return false;

        // Iterating a Transform visits only its immediate children, so a Player tag deeper in the
        // hierarchy is not counted.
        foreach (Transform child in parent.transform)
        {
            if (child.CompareTag("Player"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// ジョーイがダウンした瞬間に Formation 配下のプレイヤープレハブの
    /// Collider を無効化する（敗北処理用）
    /// </summary>
    private void DisableAllFormationPlayerColliders()
    {
        var formation = GameObject.Find("Formation");
        if (formation == null) return;

        // UnitsStats を持つすべてのプレイヤープレハブ（探偵・助手）の Collider を無効化
        foreach (var stats in formation.GetComponentsInChildren<UnitsStats>())
        {
            // Searches Formation and its active descendants, and only the Collider2D on the same
            // object as each UnitsStats is disabled.
            var col = stats.GetComponent<Collider2D>();
            if (col != null && col.enabled)
                col.enabled = false;
        }
    }

    private void DisableAllSpriteRenderers(GameObject parent)
    {
        // Recurses through every descendant, hiding each SpriteRenderer below parent but not one
        // on parent itself.
        foreach (Transform child in parent.transform)
        {
            SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                spriteRenderer.enabled = false;
            }
            DisableAllSpriteRenderers(child.gameObject);
        }
    }
}
