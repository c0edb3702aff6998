using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    [Fact]
    public void RollingOntoTheCakeWinsAndLoadsTheNextLevel()
    {
        Level level = Level.Build(1, "level 2");
        Input.Press("w");
        Host.Frame(150);

        Assert.Equal(2, PlayerPrefs.GetInt("progress", 1));
        Assert.Equal(1, PlayerPrefs.GetInt("win1", 0));
        Assert.Equal("level 2", Application.loadedLevelName);
    }
}
