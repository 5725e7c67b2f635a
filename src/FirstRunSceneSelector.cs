/*
 * Picks the startup scene from a PlayerPrefs flag. The main scene loads only when setupKey exists
 * with the value 1; a missing key or any other value loads the setup scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstRunSceneSelector : MonoBehaviour
{
    public string setupSceneName = "SetupScene";
    
    public string mainSceneName = "MainScene";
    
    public string setupKey = "HasSetup";

    // Call this method when your game starts
    public void CheckAndLoadScene()
    {
        if (PlayerPrefs.HasKey(setupKey) && PlayerPrefs.GetInt(setupKey) == 1)
        {
            Debug.Log("Setup already complete! 🚀 Loading main scene.");
            SceneManager.LoadScene(mainSceneName);
        }
        else
        {
            Debug.Log("Setup not found! 🛠\uFE0F Loading setup scene.");
            SceneManager.LoadScene(setupSceneName);
        }
    }
}
