/*
 * Plays the Panel_App clip through the audio component on the main camera.
 */
using UnityEngine;

public class Launchsound : MonoBehaviour
{
    public void _Play_AUDIO()
    {
        Camera.main.GetComponent<audio>().Playsound("PA");
    }
}
