/*
 * Asset describing one purchasable upgrade: its names and an array of per-level data, indexed by
 * how many levels are already bought.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Shop Upgrade", menuName = "Shop/Upgrade")]
public class ShopUpgrade : ScriptableObject
{
    [System.Serializable]
    public class UpgradeLevel
    {
        public int level;
        public string tooltip;
        public int price;
        public float modifier;
    }

    [Header("Basic Info")]
    public string upgradeName;
    public string shopCodeName;

    [Header("Upgrade Levels")]
    public UpgradeLevel[] levels = new UpgradeLevel[6]; // 6 upgrade levels
    
}
