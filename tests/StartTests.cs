/*
 * With 120 saved coins and a best of 7, the first step shows only the main menu with both values,
 * and an unrecognised command gets an unknown command reply.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStepShowsTheMainMenuWithSavedCoinsAndBestScore()
    {
        Session session = Play.Start(Play.Saved(("_points", 120), ("_rec", 7)));

        Assert.True(session.Shown("mainMenu"));
        Assert.False(session.Shown("GameManagerScript.gamePlay"));
        Assert.False(session.Shown("gameOver"));
        Assert.Equal("120", session.Text("pointsSum"));
        Assert.Equal("7", session.Text("recordTextMain"));
        Assert.Contains("unknown command", session.Execute("jump"));
    }
}
