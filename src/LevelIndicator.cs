/*
 * Switches this object's Image between an on and an off material; SetState relies on Awake having
 * cached the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIndicator : MonoBehaviour
{
    [SerializeField] private Material onMaterial;
    [SerializeField] private Material offMaterial;
    private Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    public void SetState(bool isOn)
    {
        image.material = isOn ? onMaterial : offMaterial;
    }
}
