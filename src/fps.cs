/*
 * Keeps a smoothed frame time and writes it to a Text label as milliseconds and frames per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{
    float deltaTime = 0.0f;
    public Text T;
    
    void Update()
    {
        // An exponential moving average that moves 10% toward each new unscaled frame time.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        // For example, a smoothed 0.02 s shows "20.0 ms (50 fps)".
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        T.text = text;
    }
}
