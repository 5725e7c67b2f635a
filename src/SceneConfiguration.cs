/*
 * Editor-created asset naming a main scene and any additional scenes.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SceneConfiguration", menuName = "Scene Management/Scene Configuration")]
public class SceneConfiguration : ScriptableObject
{
    public string mainScene;
    public string[] additionalScenes;
}
