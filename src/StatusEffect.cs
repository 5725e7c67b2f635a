/*
 * Base asset for status effects: each subclass is a ScriptableObject whose public fields hold the
 * name, icons, duration, type and sound that the handler and manager read. ApplyEffect and
 * RemoveEffect do the work on a given enemy. effectType is the key StatusEffectManager uses for
 * immunity checks and for keeping one running copy per type.
 */
using UnityEngine;

public abstract class StatusEffect : ScriptableObject
{
    public string effectName;

    public Sprite Icon;
    public Sprite OwnerSprite;
    public float duration;
    public StatusEffectType effectType;
    public AudioClip SFX;

    public abstract void ApplyEffect(EnemyStats enemy);
    public abstract void RemoveEffect(EnemyStats enemy);
    /// <summary>
    /// Same search order as the handler's lookup: the target, its descendants, its ancestors, then
    /// siblings and their descendants, returning the first match or null with a warning.
    /// </summary>
    protected StatusFX FindStatusFX(GameObject target)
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
}
