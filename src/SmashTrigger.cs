/*
 * Relays smash and end-of-pattern calls to whichever charge-and-smash component it finds on this
 * object or a parent. Awake looks for the ABP variant first and only searches for the other when
 * none is found, so at most one reference is set.
 */
using UnityEngine;

public class SmashTrigger : MonoBehaviour {
    private ChargeAndSmashChild chargeAndSmashPattern;
    private ABPChargeAndSmashChild abpChargeAndSmashPattern;

    private void Awake() {
        // Prioritaskan komponen ABP, fallback ke yang biasa
        abpChargeAndSmashPattern = GetComponentInParent<ABPChargeAndSmashChild>();
        if (abpChargeAndSmashPattern == null) {
            chargeAndSmashPattern = GetComponentInParent<ChargeAndSmashChild>();
        }

        if (abpChargeAndSmashPattern == null && chargeAndSmashPattern == null) {
            Debug.LogError("❌ SmashTrigger: Cannot find ChargeAndSmashChild or ABPChargeAndSmashChild component in parent!");
            // With neither found, both trigger methods do nothing.
            return;
        }

        Debug.Log($"✅ SmashTrigger: Successfully found {(abpChargeAndSmashPattern != null ? "ABPChargeAndSmashChild" : "ChargeAndSmashChild")} component!");
    }

    public void TriggerSmash() {
        if (abpChargeAndSmashPattern != null) {
            abpChargeAndSmashPattern.SpawnAttack();
            Debug.Log("🎯 SmashTrigger: Triggered Smash (Advanced Pattern)!");
        } else if (chargeAndSmashPattern != null) {
            chargeAndSmashPattern.SpawnAttack();
            Debug.Log("🎯 SmashTrigger: Triggered Smash (Legacy Pattern)!");
        }
    }

    public void TriggerEndPattern() {
        if (abpChargeAndSmashPattern != null) {
            // The ABP variant is ended only while it reports running; the other variant gets
            // EndPattern with no such check.
            if (abpChargeAndSmashPattern.IsPatternRunning) {
                abpChargeAndSmashPattern.EndPatternManually();
                Debug.Log("🏁 SmashTrigger: Triggered End Pattern (Advanced Pattern)!");
            } else {
                Debug.LogWarning("🏁 SmashTrigger: Pattern is not running, cannot end it!");
            }
        } else if (chargeAndSmashPattern != null) {
            chargeAndSmashPattern.EndPattern();
            Debug.Log("🏁 SmashTrigger: Triggered End Pattern (Legacy)!");
        }
    }
}
