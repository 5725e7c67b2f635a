using UnityEngine;

public class HealFlash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Removes this flash object together with any children.
    /// </summary>
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}
