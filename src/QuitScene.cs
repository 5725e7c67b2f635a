/*
 * When the application quits, destroys every active GameObject found in the loaded scenes,
 * including this one.
 */
using UnityEngine;

public class QuitScene : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }

    private void OnApplicationQuit()
    {
        GameObject[] allGameObjects = FindObjectsOfType<GameObject>();

        foreach (GameObject obj in allGameObjects)
        {
            Destroy(obj);
        }
    }


}
