/*
 * Toggles a selection indicator with each click of the Button on the same object, starting hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectableButton : MonoBehaviour
{
    public GameObject selectionIndicator;
    private bool _isSelected;

    private void Start()
    {
        selectionIndicator.SetActive(false);
        GetComponent<Button>().onClick.AddListener(ToggleSelection);
    }

    private void ToggleSelection()
    {
        _isSelected = !_isSelected;
        selectionIndicator.SetActive(_isSelected);
    }
}
