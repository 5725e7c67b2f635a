using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Parent/leader of a group of <see cref="Pack"/> enemies. Packs find this component (any GameObject in the scene)
/// and follow it at <see cref="Pack"/>'s follow distance.
/// Add this component to any GameObject (empty, player, or an existing enemy) to make other Packs follow it.
/// </summary>
public class PackLeader : MonoBehaviour
{
    private readonly List<Pack> _packs = new List<Pack>();

    public void RegisterPack(Pack pack)
    {
        // Null and duplicate registrations are ignored, so each pack is destroyed only once.
        if (pack != null && !_packs.Contains(pack))
            _packs.Add(pack);
    }

    public void UnregisterPack(Pack pack)
    {
        if (pack != null)
            _packs.Remove(pack);
    }

    /// <summary>Destroy all packs in its list (leader was destroyed — kill entire pack).</summary>
    private void OnDestroy()
    {
        // Iterates backwards because a destroyed pack unregisters itself, which can remove entries
        // from this list.
        for (int i = _packs.Count - 1; i >= 0; i--)
        {
            Pack p = _packs[i];
            if (p != null && p.gameObject != null)
                Destroy(p.gameObject);
        }
        _packs.Clear();
    }
}
