/*
 * Once at Start, if Rewired reports no connected joysticks, this swaps the object's Image sprite
 * for the alternative sprite, or deactivates the object when either the sprite or the Image is
 * missing.
 */
using UnityEngine;
using Rewired;
using UnityEngine.UI;

public class DisableIfNoGamepad : MonoBehaviour
{
    [SerializeField] private Sprite alternativeSprite;

    void Start()
    {
        // Check if any gamepad is connected
        if (ReInput.controllers.GetJoysticks().Length == 0)
        {
            if (alternativeSprite != null)
            {
                Image image = GetComponent<Image>();
                if (image != null)
                {
                    image.sprite = alternativeSprite;
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
