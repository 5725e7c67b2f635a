/*
 * Raises onClick when the left mouse button is pressed and the cursor's world point lies inside
 * this object's BoxCollider2D; the point-overlap test runs each frame.
 */
using UnityEngine;
using UnityEngine.Events;

public class ColliderButton : MonoBehaviour
{
    public UnityEvent onClick = new UnityEvent();
    private BoxCollider2D hitBox;
    
    void Start()
    {
        hitBox = GetComponent<BoxCollider2D>();
        hitBox.isTrigger = true;
    }
    
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // Assigning the Vector3 to a Vector2 drops z, so only x and y are tested.
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if(hitBox.OverlapPoint(mousePos))
            {
                onClick.Invoke();
            }
        }
    }
    
    void OnMouseEnter()
    {
    }
    
    void OnMouseExit()
    {
    }
}
