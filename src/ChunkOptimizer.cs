using UnityEngine;

public class ChunkOptimizer : MonoBehaviour
{
    public float maxDist;
    private float dist;
    public Transform player;

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Requires player to be assigned, and recomputes the distance every frame.
        dist=Vector3.Distance(player.position,transform.position);
    }

}
