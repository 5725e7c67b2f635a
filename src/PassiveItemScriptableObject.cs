/*
 * Editor-created asset holding a passive's id, name, multiplier, level, next-level prefab and
 * icon; the serialized private fields are edited in the Inspector, while the properties expose
 * them read-only to other classes.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "PassiveItemScriptableObject", menuName = "ScriptableObjects/Passive Item")]
public class PassiveItemScriptableObject : ScriptableObject
{
    [SerializeField]
     private string skillId;
     [SerializeField]
     private string skillName;
     [SerializeField]
     private float multiplier;
     [SerializeField]
     private int level;
     [SerializeField]
     private GameObject nextLevelPrefab;
     [SerializeField]
     private Sprite icon;

    public string SkillId
    {
        get { return skillId; }
        private set { skillId = value; }
    }
    public string SkillName
    { 
        get { return skillName; }
        private set  { skillName = value; }
    }
    /// <summary>
    /// The passive components divide this by 100 for most stats but add it unscaled for the speed,
    /// heal and health bonuses.
    /// </summary>
    public float Multiplier
    { 
        get { return multiplier; } 
        private set { multiplier = value; }
    }
    public int Level
    {
        get { return level; }
        private set { level = value; }
    }
    public GameObject NextLevelPrefab
    {   get { return nextLevelPrefab; } 
        private set { nextLevelPrefab = value; }
    }
    public Sprite Icon
    {   
        get { return icon; } 
        private set { icon = value; }
    }

}
