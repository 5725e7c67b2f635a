/*
 * Declares UIInputHybrid, an empty component that UIFocusManager takes as its menu argument.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIInputHybrid : MonoBehaviour { }
