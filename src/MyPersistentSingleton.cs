/*
 * Keeps one copy across scene loads: the first Awake claims Instance, and later copies destroy
 * their GameObject.
 */
using UnityEngine;

public class MyPersistentSingleton : MonoBehaviour
{
    public static MyPersistentSingleton Instance { get; private set; }

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
