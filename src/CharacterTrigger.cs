using UnityEngine;

/// <summary>
/// This is an empty MonoBehaviour with no behaviour beyond Unity defaults.
/// </summary>
public class CharacterTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
