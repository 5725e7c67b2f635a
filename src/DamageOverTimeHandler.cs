/*
 * Runs the timed parts of status effects as coroutines on one enemy's GameObject. Burn deals fixed
 * damage at a set interval, and poison pools the applied amounts and drains a tenth of the pool
 * each second. Triple and curse count hits inside a window that each new hit restarts, then burst
 * once the count reaches a threshold; corpse explode watches for the enemy's death until its time
 * runs out. Each kind keeps its own coroutine field, so re-applying stops or reuses it rather than
 * running two. Ticks and bursts go to EnemyStats.TakeDamage and ScoreManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One per enemy, added on demand by BurnEffect. Burn, poison, triple, curse and corpse-explode
/// each keep their own coroutine. Triple and curse keep their own extra damage and VFX prefab.
/// </summary>
public class DamageOverTimeHandler : MonoBehaviour
{
    private Coroutine burnCoroutine;
    private Coroutine poisonCoroutine;
    /// <summary>
    /// Poison pool: poisonCap is the total applied since the last reset and sets the tick size,
    /// poisonCurrent is what is left to drain, and poisonDuration counts down one per second from
    /// the latest application's duration.
    /// </summary>
    private float poisonCap;
    private float poisonCurrent;
    private float poisonDuration;
    private float poisonElapsedTime;
    /// <summary>
    /// Hit counters for triple and curse; each goes back to zero when its window expires or its
    /// burst fires.
    /// </summary>
    private int tripleHitCount;
    private int curseHitCount;
    private float extraDamage;
    private GameObject vfxPrefab;
    private float curseExtraDamage;
    private GameObject curseVfxPrefab;
    private Coroutine tripleEffectCoroutine;
    private Coroutine curseEffectCoroutine;
    private Coroutine corpseExplodeCoroutine;

    /// <summary>
    /// Returns the first StatusFX found by searching the target, then its descendants, then its
    /// ancestors, then each sibling and that sibling's descendants in transform order, so the
    /// indicator can sit beside the enemy rather than on it; logs a warning and returns null when
    /// none match.
    /// </summary>
    private StatusFX FindStatusFX(GameObject target)
    {
        if (target == null) return null;

        // 1. ʟᴏᴏᴋ ɪɴ ᴛʜᴇ ᴛᴀʀɢᴇᴛ ɪᴛsᴇʟꜰ
        var fx = target.GetComponent<StatusFX>();
        if (fx != null) return fx;

        // 2. ʟᴏᴏᴋ ֆᴏᴍᴡʜᴏʀᴇ ɪɴ ɪᴛs ᴄʜɪʟᴅʀᴇɴ
        fx = target.GetComponentInChildren<StatusFX>();
        if (fx != null) return fx;

        // 3. ʟᴏᴏᴋ ᴜᴘ ᴛʜᴇ ʜɪᴇʀᴀʀᴄʜʏ
        fx = target.GetComponentInParent<StatusFX>();
        if (fx != null) return fx;

        // 4. ʟᴏᴏᴋ ᴀᴛ ᴘᴀʀᴇɴᴛ’s ᴄʜɪʟᴅʀᴇɴ (ꜱɪʙʟɪɴɢ ᴏʀ ᴄᴜsɪɴ)
        var parent = target.transform.parent;
        if (parent != null)
        {
            foreach (Transform sibling in parent)
            {
                // The target's own subtree was already searched in steps 1 and 2.
                if (sibling == target.transform) continue;
                fx = sibling.GetComponent<StatusFX>();
                if (fx != null) return fx;

                fx = sibling.GetComponentInChildren<StatusFX>();
                if (fx != null) return fx;
            }
        }

        Debug.LogWarning("⚠\uFE0F StatusFX not found in any related hierarchy of " + target.name);
        return null;
    }
    public void ApplyBurn(EnemyStats enemy, float damagePerTick, float duration, float tickInterval, BurnEffect burnEffect)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot apply burn.");
            return;
        }

        // A new burn replaces the old one rather than stacking: the previous routine stops mid-way
        // and its remaining ticks are dropped.
        if (burnCoroutine != null)
        {
            StopCoroutine(burnCoroutine);
        }

        CreateNewBurnRecord(burnEffect);

        burnCoroutine = StartCoroutine(BurnDamageRoutine(enemy, damagePerTick, duration, tickInterval, burnEffect));
    }
    public void CreateNewBurnRecord(BurnEffect burnEffect)
    {
        ScoreManager.instance.CreateNewRecord(
            burnEffect.effectName,
            0,
            burnEffect.Icon,
            burnEffect.OwnerSprite,
            0
        );
    }

    private IEnumerator BurnDamageRoutine(EnemyStats enemy, float damagePerTick, float duration, float tickInterval, BurnEffect burnEffect)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot start BurnDamageRoutine.");
            yield break;
        }

        var statusFX = FindStatusFX(enemy.gameObject);
        if (statusFX == null)
        {
            Debug.LogError("❌ StatusFX component not found anywhere in relation to " + enemy.name);
            yield break;
        }

        float elapsed = 0f;
        statusFX.ShowEffect(StatusEffectType.Burn);

        // Damage lands before each wait, so the first tick is immediate: duration 2 with interval
        // 0.5 gives ticks at 0, 0.5, 1.0 and 1.5 s, four in all, and duration 0 gives none.
        while (elapsed < duration)
        {
            enemy.TakeDamage(
                damagePerTick,
                Vector2.zero,
                0f,
                false,
                null,
                0f
            );

            ScoreManager.instance.RecordDamage(
                burnEffect.effectName,
                damagePerTick,
                burnEffect.Icon,
                burnEffect.OwnerSprite
            );

            yield return new WaitForSeconds(tickInterval);
            elapsed += tickInterval;
        }

        // Reached only when the loop finishes; a routine stopped by a new ApplyBurn never gets
        // here, and its replacement hides the sprite instead.
        statusFX.HideEffect(StatusEffectType.Burn);
    }
    public void ApplyPoison(EnemyStats enemy, float poisonValue, float duration, PoisonEffect poisonEffect)
    {
        // Non-positive values are rejected before any state changes, so the pool never grows by
        // zero or a negative amount.
        if (poisonValue <= 0 || duration <= 0)
        {
            Debug.LogError("Poison value and duration must be greater than zero.");
            return;
        }

        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot apply poison.");
            return;
        }

        // Poison stacks: each call adds its value to both the cap and the remaining pool and
        // replaces the countdown, so applying 20 and later 10 makes the cap 30 and ticks 3 per
        // second from then on.
        poisonCap += poisonValue;
        poisonCurrent += poisonValue;
        poisonDuration = duration;

        // Only the first application starts the routine; later ones just feed the shared fields
        // the running loop reads each second.
        if (poisonCoroutine == null)
        {
            poisonCoroutine = StartCoroutine(PoisonEffectRoutine(enemy, poisonValue, duration, poisonEffect));
        }

        CreateNewPoisonRecord(poisonEffect);

        Debug.Log($"Poison applied to {enemy.name}. PoisonCap: {poisonCap}, PoisonCurrent: {poisonCurrent}, Duration: {poisonDuration}");
    }
    public void CreateNewPoisonRecord(PoisonEffect poisonEffect)
    {
        ScoreManager.instance.CreateNewRecord(
            poisonEffect.effectName,
            0,
            poisonEffect.Icon,
            poisonEffect.OwnerSprite,
            0
        );
    }
    private IEnumerator PoisonEffectRoutine(EnemyStats enemy, float poisonValue, float duration, PoisonEffect poisonEffect)
    {
        var statusFX = FindStatusFX(enemy.gameObject);

        if (statusFX == null)
        {
            Debug.LogError("❌ StatusFX component not found anywhere in relation to " + enemy.name);
            yield break;
        }
        Debug.Log($"Starting PoisonEffectRoutine for {enemy.name}");
        statusFX.ShowEffect(StatusEffectType.Poison);
        // Ends when the pool is drained or the countdown runs out: value 20 with duration 5 deals
        // 2 per second for five ticks, 10 in total, while duration 10 or more drains all 20 in ten
        // ticks.
        while (poisonCurrent > 0 && poisonDuration > 0)
        {
            // The wait comes first, so the first poison damage lands one second after application.
            yield return new WaitForSeconds(1f);

            poisonDuration -= 1f;

            // Recomputed from the current cap every second, so poison added mid-run raises every
            // later tick.
            float poisonTick = poisonCap / 10f;

            poisonCurrent -= poisonTick;

            enemy.TakeDamage(
                poisonTick,
                Vector2.zero,
                0f,
                false,
                null,
                0f
            );

            ScoreManager.instance.RecordDamage(
                poisonEffect.effectName,
                poisonTick,
                poisonEffect.Icon,
                poisonEffect.OwnerSprite
            );

            Debug.Log($"Poison effect. PoisonCap: {poisonCap}, PoisonCurrent: {poisonCurrent}, Duration: {poisonDuration}");
        }
        // Clears the pool and countdown and drops the handle, so the next ApplyPoison starts a
        // fresh stack and a new routine.
        ResetPoisonEffect();
        statusFX.HideEffect(StatusEffectType.Poison);
        Debug.Log($"Ending PoisonEffectRoutine for {enemy.name}");
    }

    public void ResetPoisonEffect()
    {
        poisonCap = 0;
        poisonCurrent = 0;
        poisonDuration = 0;

        if (poisonCoroutine != null)
        {
            StopCoroutine(poisonCoroutine);
            poisonCoroutine = null;
        }

        Debug.Log("Poison effect ended and reset.");
    }

    /// <summary>
    /// True from the first ApplyPoison until ResetPoisonEffect clears the handle.
    /// </summary>
    public bool IsPoisonActive()
    {
        return poisonCoroutine != null;
    }
    public void ApplyTripleEffect(EnemyStats enemy, float extraDamage, float duration, GameObject vfxPrefab, TripleEffect tripleEffect)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot apply triple effect.");
            return;
        }

        if (tripleEffectCoroutine != null)
        {
            StopCoroutine(tripleEffectCoroutine);
        }

        // Each application overwrites the burst damage and prefab, so the burst uses the values
        // from the hit that completes the count.
        this.extraDamage = extraDamage;
        this.vfxPrefab = vfxPrefab;

        Debug.Log($"Applying triple effect with extraDamage: {extraDamage}");

        // The window restarts before the hit is counted; if this hit is the third, the reset
        // inside IncrementTripleHitCount stops the window just started, so the next hit begins a
        // new count from zero.
        tripleEffectCoroutine = StartCoroutine(TripleEffectRoutine(enemy, duration, tripleEffect));
        IncrementTripleHitCount(enemy, tripleEffect);
    }

    private IEnumerator TripleEffectRoutine(EnemyStats enemy, float duration, TripleEffect tripleEffect)
    {
        // Waits in 0.1 s steps until duration has passed; a duration of zero or less skips the
        // loop, so the reset runs inside StartCoroutine before this hit is counted.
        for (float elapsed = 0f; elapsed < duration; elapsed += 0.1f)
        {
            yield return new WaitForSeconds(0.1f);
        }
        // An expired window drops the hit count, so three hits only trigger when each arrives
        // within duration of the previous one.
        ResetTripleEffect();
    }

    public void IncrementTripleHitCount(EnemyStats enemy, TripleEffect tripleEffect)
    {

        tripleHitCount++;
        Debug.Log($"Hit count for {enemy.name}: {tripleHitCount}");

        // Example: hits at 0, 1 and 1.5 s with duration 2 reach 3 on the last hit, deal the burst,
        // and leave the count at 0.
        if (tripleHitCount >= 3)
        {
            Debug.Log($"Triple hit count reached 3 for {enemy.name}. Applying triple damage.");
            ApplyTripleDamage(enemy, tripleEffect);
            ResetTripleEffect();
        }

        Debug.Log($"Current tripleHitCount for {enemy.name}: {tripleHitCount}"); // Log current hit count
    }

    private void ApplyTripleDamage(EnemyStats enemy, TripleEffect tripleEffect)
    {
        Debug.Log($"Applying triple damage to {enemy.name} with extraDamage: {extraDamage}");
        enemy.TakeDamage(
              extraDamage,
              Vector2.zero,
              0f,
              false,
              null,
              0f
            );

        if (tripleEffect.SFX != null)
        {
            SoundManager.Instance.PlaySound(tripleEffect.SFX, AudioEnums.SoundCategory.SFX, 0.7f);
        }

        ScoreManager.instance.RecordDamage(
            tripleEffect.effectName,
            extraDamage,
            tripleEffect.Icon,
            tripleEffect.OwnerSprite
        );

        Debug.Log($"Triple effect activated on {enemy.name}, dealing {extraDamage} damage.");

        if (vfxPrefab != null)
        {
            Instantiate(vfxPrefab, enemy.transform.position, Quaternion.identity);
            Debug.Log($"Instantiated VFX for {enemy.name}");
        }
    }

    private void ResetTripleEffect()
    {
        tripleHitCount = 0;

        if (tripleEffectCoroutine != null)
        {
            StopCoroutine(tripleEffectCoroutine);
            tripleEffectCoroutine = null;
        }
    }
    public void ApplyCurseEffect(EnemyStats enemy, float extraDamage, float duration, GameObject vfxPrefab, CurseEffect curseEffect)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot apply Curse effect.");
            return;
        }

        if (curseEffectCoroutine != null)
        {
            StopCoroutine(curseEffectCoroutine);
        }

        // Kept apart from the values the triple effect uses for its own burst.
        this.curseExtraDamage = extraDamage;
        this.curseVfxPrefab = vfxPrefab;

        Debug.Log($"Applying curse effect with extraDamage: {extraDamage}");

        // Unlike the triple effect, curse opens a score record on every application.
        CreateNewCurseRecord(curseEffect);

        // Same order as the triple effect: the window restarts, then the hit is counted.
        curseEffectCoroutine = StartCoroutine(CurseEffectRoutine(enemy, duration));
        IncrementCurseHitCount(enemy, curseEffect);
    }
    public void CreateNewCurseRecord(CurseEffect curseEffect)
    {
        ScoreManager.instance.CreateNewRecord(
            curseEffect.effectName,
            0,
            curseEffect.Icon,
            curseEffect.OwnerSprite,
            0
        );
    }
    private IEnumerator CurseEffectRoutine(EnemyStats enemy, float duration)
    {
        for (float elapsed = 0f; elapsed < duration; elapsed += 0.1f)
        {
            yield return new WaitForSeconds(0.1f);
        }
        ResetCurseEffect();
    }

    public void IncrementCurseHitCount(EnemyStats enemy, CurseEffect curseEffect)
    {

        curseHitCount++;
        Debug.Log($"Hit count for {enemy.name}: {curseHitCount}");

        // Fifteen hits inside the window fire the burst; the count then restarts at 0.
        if (curseHitCount >= 15)
        {
            Debug.Log($"Curse hit count reached 3 for {enemy.name}. Applying Curse damage.");
            ApplyCurseDamage(enemy, curseEffect);
            ResetCurseEffect();
        }

        Debug.Log($"Current CurseHitCount for {enemy.name}: {curseHitCount}"); // Log current hit count
    }
    private void ApplyCurseDamage(EnemyStats enemy, CurseEffect curseEffect)
    {
        Debug.Log($"Applying Curse damage to {enemy.name} with extraDamage: {curseExtraDamage}");
        enemy.TakeDamage(
              curseExtraDamage,
              Vector2.zero,
              0f,
              false,
              null,
              0f
            );

        ScoreManager.instance.RecordDamage(
            curseEffect.effectName,
            curseExtraDamage,
            curseEffect.Icon,
            curseEffect.OwnerSprite
        );

        Debug.Log($"Curse effect activated on {enemy.name}, dealing {curseExtraDamage} damage.");

        if (curseEffect.SFX != null)
        {
            SoundManager.Instance.PlaySound(curseEffect.SFX, AudioEnums.SoundCategory.SFX, 0.7f);
        }

        if (curseVfxPrefab != null)
        {
            Instantiate(curseVfxPrefab, enemy.transform.position, Quaternion.identity);
            Debug.Log($"Instantiated VFX for {enemy.name}");
        }
    }

    private void ResetCurseEffect()
    {
        curseHitCount = 0;

        if (curseEffectCoroutine != null)
        {
            StopCoroutine(curseEffectCoroutine);
            curseEffectCoroutine = null;
        }
    }

    public void ApplyCorpseExplodeEffect(EnemyStats enemy, CorpseExplodeEffect effect, float duration)
    {
        if (enemy == null)
        {
            Debug.LogError("EnemyStats is null. Cannot apply corpse explode.");
            return;
        }

        // Re-applying restarts the watch with the new duration rather than adding to the old one.
        if (corpseExplodeCoroutine != null)
        {
            StopCoroutine(corpseExplodeCoroutine);
        }

        corpseExplodeCoroutine = StartCoroutine(CorpseExplodeDurationCoroutine(enemy, effect, duration));
    }
    private IEnumerator CorpseExplodeDurationCoroutine(EnemyStats enemy, CorpseExplodeEffect effect, float duration)
    {
        float elapsed = 0f;

        // Checks once per frame and advances by Time.deltaTime, so the window follows scaled game
        // time.
        while (elapsed < duration)
        {
            // The explosion spawns at most once per watch and only if the enemy dies before time
            // runs out; this path exits without calling RemoveEffect.
            if (enemy.IsKilled && effect.corpseExplodePrefab != null)
            {
                Instantiate(
                    effect.corpseExplodePrefab,
                    enemy.transform.position,
                    Quaternion.identity);
                Debug.Log("Corpse explosion effect applied to " + enemy.name);
                yield break; //Stop after the first kill is detected
            }
            elapsed += Time.deltaTime;
            yield return null;
        }

        Debug.Log("Corpse explode effect expired for " + enemy.name);
        // Reached only when no kill was seen in time or the prefab is unset; hands cleanup back to
        // the effect asset.
        effect.RemoveEffect(enemy);
    }

}
