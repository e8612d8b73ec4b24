using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStepShowsTheMainMenuWithSavedCoinsAndBestScore()
    {
        string prefs = Play.NewPrefs();
        PlayerPrefs.path = prefs;
        PlayerPrefs.SetInt("_points", 120);
        PlayerPrefs.SetInt("_rec", 7);

        Session session = Play.Start(prefs);

        Assert.True(session.Shown("mainMenu"));
        Assert.False(session.Shown("GameManagerScript.gamePlay"));
        Assert.False(session.Shown("gameOver"));
        Assert.Equal("120", session.Text("pointsSum"));
        Assert.Equal("7", session.Text("recordTextMain"));
        Assert.Contains("unknown command", session.Execute("jump"));
    }
}
