/*
 * Passes this component's shake duration and magnitude to the CameraShake on the main camera and
 * starts a shake whenever TriggerShake is called.
 */
using UnityEngine;

public class ShakeTester : MonoBehaviour
{
    private CameraShake cameraShake;
    public float shakeDuration = 0.5f;  // Default shake duration
    public float shakeMagnitude = 0.5f; // Default shake magnitude

    void Start()
    {
        cameraShake = Camera.main.GetComponent<CameraShake>();
        if (cameraShake == null)
        {
            Debug.LogError("CameraShake component not found on the main camera.");
        }
    }

    public void TriggerShake()
    {
        if (cameraShake != null)
        {
            // Both values are copied on every call, so this component's settings replace whatever
            // the camera's shake component held.
            cameraShake.shakeDuration = shakeDuration;
            cameraShake.shakeMagnitude = shakeMagnitude;
            cameraShake.TriggerShake();
        }
    }
}
