/*
 * Lets other code switch the player's two cameras and audio listener through static one-shot
 * flags. Update applies a raised flag once and clears it.
 */
using UnityEngine;

public class PlayerCameraControl : MonoBehaviour
{
    public static bool PlayerCamOn;
    public static bool PlayerCamOff;

    public GameObject PlayerCameraHolder;
    public GameObject PlayerWCameraHolder;

    void Update()
    {
        if(PlayerCamOn == true)
        {
            PlayerCameraHolder.GetComponent<Camera>().enabled = true;
            PlayerWCameraHolder.GetComponent<Camera>().enabled = true;
            PlayerCameraHolder.GetComponent<AudioListener>().enabled = true;
            PlayerCamOn = false;
            // If both flags are raised in the same frame, On is applied now and Off on the next
            // frame, so the cameras end up disabled.
            return;
        }

        if (PlayerCamOff == true)
        {
            PlayerCameraHolder.GetComponent<Camera>().enabled = false;
            PlayerWCameraHolder.GetComponent<Camera>().enabled = false;
            PlayerCameraHolder.GetComponent<AudioListener>().enabled = false;
            PlayerCamOff = false;
        }
    }
}
