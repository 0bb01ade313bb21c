/*
 * Central sound player on the main camera. Effects go through AS and music through AM, each chosen
 * by a short string key. Two sliders get their saved values from ES3 at Awake, and the volume
 * methods copy a slider's value onto one source.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class audio : MonoBehaviour
{
    public AudioSource AS;
    public AudioSource AM;
    public AudioClip C1;
    public AudioClip Confirm;
    public AudioClip back;
    public AudioClip E2;
    public AudioClip E1;
    public AudioClip inv1;
    public AudioClip TA;
    public AudioClip TB;
    public AudioClip Panel_App;
    public AudioClip PickUp;
    public AudioClip MM; //main_menu
    public Slider SoundS;
    public Slider MusicS;
    private static Dictionary<string, int> ab;

    public void Awake()
    {

        // The keys "SV" and "MV" hold the saved effect and music volumes.
        SoundS.value = ES3.Load<float>("SV");
        MusicS.value = ES3.Load<float>("MV");

    }
    /// <summary>
    /// A key that no case matches plays nothing. Each key except "PA" (Panel_App) and "PU" (PickUp)
    /// names its clip field directly.
    /// </summary>
    public void Playsound(string T)
    {
        switch (T)
        {
            case "C1":
                AS.PlayOneShot(C1);
                break;
            case "Confirm":
                AS.PlayOneShot(Confirm);
                break;
            case "back":
                AS.PlayOneShot(back);
                break;
            case "E2":
                AS.PlayOneShot(E2);
                break;
            case "E1":
                AS.PlayOneShot(E1);
                break;
            case "inv1":
                AS.PlayOneShot(inv1);
                break;
            case "PA": AS.PlayOneShot(Panel_App);
                break;
            case "PU": AS.PlayOneShot(PickUp);
                break;
        }
    }

    /// <summary>
    /// The music goes through PlayOneShot on AM, so its loudness follows AM.volume set by
    /// MusicdVolume.
    /// </summary>
    public void PlayMusic(string T)
    {
        switch (T)
        {
            case "TA":
                AM.PlayOneShot(TA);
                break;
            case "TB": AM.PlayOneShot(TB);
                break;
            case "MM": AM.PlayOneShot(MM);
                break;
        } 
    }

    /// <summary>
    /// The slider's value becomes the source volume directly, so the slider's range sets the volume
    /// range.
    /// </summary>
    public void SoundVolume(Slider S)
    {
        AS.volume = S.value;
    }

    public void MusicdVolume(Slider S)
    {
        AM.volume = S.value;
    }
}
