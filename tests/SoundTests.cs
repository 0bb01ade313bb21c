/*
 * Checks the audio component s.Au, the option sliders, the options button animation, the
 * frame-time text and the ship's parenting under the camera. Timed assertions read the scene state
 * after Launch.Play has advanced it by the given number of seconds.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundsMusicVolumesAndFadesFollowTheirKeysAndSliders()
    {
        GameScene s = Launch.Fresh();
        // Most sound keys share their clip's name, but PA plays Panel_App and PU plays PickUp.
        foreach (var (key, clip) in new[] { ("C1", "C1"), ("Confirm", "Confirm"), ("back", "back"), ("E1", "E1"), ("E2", "E2"),
            ("inv1", "inv1"), ("PA", "Panel_App"), ("PU", "PickUp") })
        {
            s.Au.Playsound(key);
            Assert.Equal(clip, Launch.Last(s.Au.AS));
        }
        // Music keys name their clips directly and play on the music source AM, not on AS.
        foreach (string key in new[] { "TA", "TB", "MM" })
        {
            s.Au.PlayMusic(key);
            Assert.Equal(key, Launch.Last(s.Au.AM));
        }
        s.S_S.value = 0.3f;
        s.Au.SoundVolume(s.S_S);
        s.S_M.value = 0.6f;
        s.Au.MusicdVolume(s.S_M);
        Assert.Equal(0.3f, s.Au.AS.volume);
        Assert.Equal(0.6f, s.Au.AM.volume);
        // Saving here lets Launch.Again below restore both slider values.
        s.PS.SaveData();

        s = Launch.Again();
        Assert.Equal(0.3f, s.S_S.value);
        Assert.Equal(0.6f, s.S_M.value);
        Launch.Play(1);
        // Opening Options copies the live source volumes back into the sliders, so 0.2 set
        // directly on AS shows up as 0.2 on S_S.
        s.Au.AS.volume = 0.2f;
        s.Options.SetActive(true);
        Assert.Equal(0.2f, s.S_S.value);
        Assert.Equal(0.6f, s.S_M.value);
        s.PS.Fadeout();
        Launch.Play(0.35f);
        // At 0.35 s into Fadeout the music is at a third of 0.6; after another 0.5 s it has
        // reached 0.
        Assert.Equal(0.6f / 3, s.Au.AM.volume, 4);
        Launch.Play(0.5f);
        Assert.Equal(0f, s.Au.AM.volume);
        // fade(true) brings the music back to the slider's 0.6 within 0.8 s.
        s.PS.StartCoroutine(s.PS.fade(true));
        Launch.Play(0.8f);
        Assert.Equal(0.6f, s.Au.AM.volume);

        Launch.Run(s);
        // During a run, losing 3 lives leaves the music pitch at 0.8 after 0.85 s.
        s.PS.ChangeLife(-3);
        Launch.Play(0.85f);
        Assert.Equal(0.8f, s.Au.AM.pitch, 3);
    }

    [Fact]
    public void TheOptionsButtonMovesAndRetypesItsText()
    {
        GameScene s = Launch.Fresh();
        Option_AnimationSystem options = s.OptionT.GetComponent<Option_AnimationSystem>();
        // OptionLaunch starts Option_move; textOptionChange then retypes child 0, which reads Op
        // at 0.45 s and the full Quit Option by 0.65 s.
        options.OptionLaunch();
        Assert.Equal("Option_move", s.OptionT.GetComponent<Animator>().state);
        options.textOptionChange();
        Launch.Play(0.45f);
        Assert.Equal("Op", Launch.Child(s.OptionT, 0).text);
        Launch.Play(0.65f);
        Assert.Equal("Quit Option", Launch.Child(s.OptionT, 0).text);
    }

    [Fact]
    public void TheFrameTimeShowsMillisecondsAndFramesASecond()
    {
        GameScene s = Launch.Fresh();
        Launch.Play(5);
        // The expected text is 1000 / 60 = 16.7 ms to one decimal, followed by the rate in
        // brackets.
        Assert.Equal("16.7 ms (60 fps)", s.Fps.text);
    }

    [Fact]
    public void UnparentDetachesTheShipAndAnyOtherWordPutsItBack()
    {
        GameScene s = Launch.Fresh();
        Animator camera = s.Cam.GetComponent<Animator>();
        Vector3 ship = s.Player.transform.position;
        // UNPARENT detaches the ship and keeps its world position and turns off the camera's
        // applyRootMotion. Any other word, such as PARENT, puts the ship back under the camera and
        // turns applyRootMotion back on.
        s.PS.Unparent("UNPARENT");
        Assert.Null(s.Player.transform.parent);
        Assert.Equal(ship, s.Player.transform.position);
        s.PS.Unparent("PARENT");
        Assert.Equal(s.Cam.transform, s.Player.transform.parent);
        Assert.True(camera.applyRootMotion);
        s.PS.Unparent("UNPARENT");
        Assert.False(camera.applyRootMotion);
    }
}
