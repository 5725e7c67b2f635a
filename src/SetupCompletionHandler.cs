/*
 * Stores 1 under setupKey in PlayerPrefs, writes PlayerPrefs to disk at once, then loads the scene
 * named by mainSceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetupCompletionHandler : MonoBehaviour
{
    public string setupKey = "HasSetup";
    public string mainSceneName = "MainScene"; // change to your actual main scene name

    public void OnSetupComplete()
    {
        PlayerPrefs.SetInt(setupKey, 1);
        PlayerPrefs.Save();
        Debug.Log("Setup complete! 🚀 Loading main scene.");
        SceneManager.LoadScene(mainSceneName);
    }
}
