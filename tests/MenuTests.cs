/*
 * Drives a session with scripted taps and key presses to check that escape closes only the topmost
 * layer at a time, popup before shop before menu, and does nothing to a game that is already
 * running.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void BackClosesTheNotEnoughPopupThenLeavesTheShop()
    {
        Session session = Play.Start();
        session.Do("tap GameManagerScript.ShopButton", "tap Shop.Item1Buy");
        Assert.True(session.Shown("notEnough"));

        session.Do("key escape");
        Assert.False(session.Shown("notEnough"));
        Assert.True(session.Shown("shop"));

        session.Do("key escape");
        Assert.False(session.Shown("shop"));
        Assert.True(session.Shown("mainMenu"));
    }

    [Fact]
    public void BackClosesTheInternetErrorAndLeavesARunAlone()
    {
        Session session = Play.Start();
        session.Do("internet off", "tap LeaderboardScript.LeaderboardButton");
        Assert.True(session.Shown("internet"));
        session.Do("key escape");
        Assert.False(session.Shown("internet"));

        // Escape comes right after PlayGame, yet main menu must stay hidden and the player must
        // have climbed above 2 after a second, so the run kept going.
        session.Do("internet on", "tap GameManagerScript.PlayGame", "key escape", "wait 1");
        Assert.True(session.Shown("GameManagerScript.gamePlay"));
        Assert.False(session.Shown("mainMenu"));
        Assert.True(session.scene.player.transform.position.y > 2);
    }
}
