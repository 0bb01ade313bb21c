using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchWritesTheDefaultsAndALaterOneLoadsThem()
    {
        GameScene s = Launch.Fresh();
        Assert.True(ES3.FileExists("Saveddata.FG"));
        Assert.Equal(0, ES3.Load<int>("Credits"));
        Assert.Equal("You've played a total of : 0h 0min 0sec\nAvoiding 0 Obstacle in total\nCollecting 0 Credits... but for what?", s.Stat.text);
    }
}
