/*
 * Sets a slider's start value from the main camera's audio volumes: "S_M" reads AM, "S_S" reads
 * AS, and other names leave it unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class volumeslider : MonoBehaviour
{
    audio Au;

    
    void Awake()
    {
        Au = Camera.main.GetComponent<audio>();
        if (name == "S_M")
        {
            GetComponent<Slider>().value = Au.AM.volume;
        }
        if(name == "S_S")
        {
            GetComponent<Slider>().value = Au.AS.volume;
        }
    }
}
