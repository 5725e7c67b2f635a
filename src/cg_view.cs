/*
 * Defines an asset for one gallery CG: a name, a scene name, background music, and numbered
 * animation parts. Each part lists animator state names and whether each one loops.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "New CG View", menuName = "Gallery/CG View")]
public class CGView : ScriptableObject
{
    [Header("Basic Information")]
    public string Name;
    public string SceneName;
    
    [Header("Audio")]
    public AudioClip BGM;
    
    [Header("Animation Parts")]
    public List<AnimationPart> AnimationParts = new List<AnimationPart>();
}

[System.Serializable]
public class AnimationPart
{
    public int PartNumber;
    public List<AnimationComponent> PartComponents = new List<AnimationComponent>();
}

[System.Serializable]
public class AnimationComponent
{
    public string AnimationName;  // Name of the animation state
    public bool Loop;             // Whether this animation should loop
}
