/*
 * Forwards each OnClick call to onClicked, passing this button to subscribers.
 */
using UnityEngine;
using System;

public class ModuleButton : MonoBehaviour
{
    public Action<ModuleButton> onClicked;
    public void OnClick()
    {
        Debug.Log("[ModuleButton] OnClick on " + gameObject.name);
        onClicked?.Invoke(this);
    }
}
