/*
 * Exposes a public Exit method that quits the running application.
 */
using UnityEngine;

public class AppExit : MonoBehaviour
{
    public void Exit()
    {
        Application.Quit();
    }
}
