using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, lets the engine stand-in's loop run it at 60 frames a second, clicks
/// Start, steers now and then, and prints what the screen shows until the run is over; then quits
/// through Player_Stat.Quit, which saves the progress that the next launch loads.
/// </summary>
public static class Program
{
    const float Frame = 1f / 60;

    public static void Main()
    {
        GameScene scene = GameScene.Build();
        Engine.Frame(Frame);
        Console.WriteLine("Save file: " + System.IO.Path.Combine(Application.persistentDataPath, "Saveddata.FG"));
        Console.WriteLine(scene.Stat.text);
        Console.WriteLine();

        scene.PS.Startgame();
        Text bannerName = scene.SBP.transform.GetChild(0).GetComponent<Text>();
        Text bannerDescription = scene.SBP.transform.GetChild(1).GetComponent<Text>();
        string message = "", banner = "";
        System.Random hand = new System.Random();
        int frame = 0;
        // Plays until the lives are gone, or ten minutes at the most.
        while (!scene.PS.ReturnMM.activeSelf && frame < 36000)
        {
            if (frame % 120 == 60)
            {
                Vector2 push = new Vector2(150 + hand.Next(-100, 101), 150 + hand.Next(-100, 101));
                scene.Joystick.OnPointerDown(new PointerEventData { position = push });
            }
            if (frame % 120 == 90) scene.Joystick.OnPointerUp(new PointerEventData());
            Engine.Frame(Frame);
            frame++;
            if (scene.CDT.text != message && scene.CDT.text.Trim() != "" && !scene.PS.ReturnMM.activeSelf) Console.WriteLine(scene.CDT.text);
            message = scene.CDT.text;
            if (bannerName.text != banner) Console.WriteLine("Succes! " + bannerName.text + ": " + bannerDescription.text);
            banner = bannerName.text;
            if (frame % 300 == 0 && scene.PS.GameOn) Console.WriteLine(frame / 60 + " s  " + scene.Score.text + "  " + scene.Live.text);
        }
        Console.WriteLine();
        Console.WriteLine(scene.CDT.text);
        Console.WriteLine();
        Console.WriteLine(scene.Stat.text);
        scene.PS.Quit();
        Engine.Run(1, Frame);
    }
}
