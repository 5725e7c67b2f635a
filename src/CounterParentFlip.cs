/*
 * Mirrors this object's x scale whenever the parent's x scale is negative, so the two flips cancel
 * and the child keeps its facing in the world; the base x is recorded at Start.
 */
using UnityEngine;

public class CounterParentFlip : MonoBehaviour
{
    private Transform parentTransform;
    private float initialScaleX;

    void Start()
    {
        parentTransform = transform.parent;
        initialScaleX = transform.localScale.x;
    }

    void Update()
    {
        if (parentTransform != null)
        {
            if (parentTransform.localScale.x < 0)
            {
                transform.localScale = new Vector3(-initialScaleX, transform.localScale.y, transform.localScale.z);
            }
            else
            {
                transform.localScale = new Vector3(initialScaleX, transform.localScale.y, transform.localScale.z);
            }
        }
    }
}
