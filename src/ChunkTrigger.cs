/*
 * While a "Formation"-tagged collider stays inside this trigger, MapController.currentChunk points
 * at targetMap. On exit it is cleared only if it still equals targetMap, so a neighbouring chunk
 * that has already claimed it keeps it.
 */
using UnityEngine;

public class ChunkTrigger : MonoBehaviour
{

    MapController mc;
    public GameObject targetMap;
    // Start is called before the first frame update
    void Start()
    {
        mc = FindObjectOfType<MapController>();
    }
    

    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.CompareTag("Formation"))
        {
            mc.currentChunk = targetMap;
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Formation") && mc.currentChunk == targetMap)
        {
            mc.currentChunk = null;
        }
    }
}
