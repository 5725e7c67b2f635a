/*
 * When a Player-tagged collider enters this 2D trigger, the room camera is enabled and the main
 * camera script starts gliding toward roomCamPosition; leaving the trigger only disables the room
 * camera.
 */
using UnityEngine;

public class CameraTriggerZone : MonoBehaviour
{

    public CameraMovement mainCameraScript;
    public Transform roomCamPosition;

    public Camera mainCamera;      
    public Camera roomCamera;

    public float transitionDelay = 1f; 

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Player entered trigger zone. Enabling room camera.");

            roomCamera.enabled = true; // Enable room camera manually
            // The destination is clamped to the main camera's current tilemap bounds during the
            // glide.
            mainCameraScript.TransitionToRoomCam(roomCamPosition);

        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Player exited trigger zone. Disabling room camera and enabling main camera.");

            roomCamera.enabled = false;

        }
    }
}
