/*
 * Turns a list of components set in the Inspector off or back on through one call, using each
 * component type's own kind of switch. Start can apply the off state automatically when
 * disableOnStart is set. Entries of any other type, and empty entries, are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComponentDisabler : MonoBehaviour
{
    [SerializeField] private List<Component> componentsToDisable = new List<Component>();
    [SerializeField] private GameObject targetObject;
    [SerializeField] private bool disableOnStart = false;
    
    void Start()
    {
        // If no target object is specified, use the current object
        if (targetObject == null)
        {
            targetObject = gameObject;
        }
        
        if (disableOnStart)
        {
            DisableComponents();
        }
    }
    
    // Disable all specified components
    public void DisableComponents()
    {
        foreach (Component comp in componentsToDisable)
        {
            if (comp != null)
            {
                // Behaviour is tested first, so anything deriving from it, such as scripts and 2D
                // colliders, takes this branch. Renderer and 3D Collider do not derive from
                // Behaviour and need their own branches.
                if (comp is Behaviour behaviour)
                {
                    behaviour.enabled = false;
                }
                else if (comp is Renderer renderer)
                {
                    renderer.enabled = false;
                }
                else if (comp is Collider collider)
                {
                    collider.enabled = false;
                }
                else if (comp is Rigidbody rigidbody)
                {
                    // A 3D Rigidbody has no enabled switch, so it is made kinematic to stop
                    // physics from moving it.
                    rigidbody.isKinematic = true;
                }
                else if (comp is Rigidbody2D rigidbody2D)
                {
                    // Setting simulated to false removes a Rigidbody2D, and the colliders attached
                    // to it, from the 2D physics simulation.
                    rigidbody2D.simulated = false;
                }
            }
        }
    }
    
    // Enable all specified components
    public void EnableComponents()
    {
        foreach (Component comp in componentsToDisable)
        {
            if (comp != null)
            {
                if (comp is Behaviour behaviour)
                {
                    behaviour.enabled = true;
                }
                else if (comp is Renderer renderer)
                {
                    renderer.enabled = true;
                }
                else if (comp is Collider collider)
                {
                    collider.enabled = true;
                }
                else if (comp is Rigidbody rigidbody)
                {
                    // The bodies are always restored to non-kinematic and simulated, whatever
                    // state they had before DisableComponents ran.
                    rigidbody.isKinematic = false;
                }
                else if (comp is Rigidbody2D rigidbody2D)
                {
                    rigidbody2D.simulated = true;
                }
            }
        }
    }
}
