/*
 * Drives the menus through Session commands and checks points, texts, shown panels and saved prefs
 * after each job. Each test builds saved prefs with Play.Saved and starts a session from them with
 * Play.Start. It then acts with Do or by calling a script directly, and reads results through Get,
 * Shown, Text and the scene's ui map. Starting a second session from the same prefs string checks
 * what was saved, while PlayerPrefs.GetInt reads the live values.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the menus: shop, upgrades, challenges, settings, tutorial, leaderboard.</summary>
public class MenuJobTests
{
    [Fact]
    public void ShopSellsASkinForTwoHundredAndKeepsTheChosenOne()
    {
        string prefs = Play.Saved(("_points", 250));
        Session session = Play.Start(prefs);
        session.Do("tap Shop.Item1Buy");
        // 250 points less the 200 the first skin costs leaves 50.
        Assert.Equal(50, session.Get<PointsSystem>().globalPoints);
        Assert.True(session.Shown("Player1[1]"));
        Assert.False(session.Shown("Player1[0]"));

        session.Do("tap Shop.Item1Use");
        Assert.Equal("playerSkin[1]", session.scene.player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(session.Shown("usedIndicator[1]"));
        Assert.False(session.Shown("usedIndicator[0]"));

        // A new start from the same prefs keeps the chosen skin. With 50 points left, the message
        // names the 150 still missing.
        session = Play.Start(prefs);
        Assert.Equal("playerSkin[1]", session.scene.player.GetComponent<SpriteRenderer>().sprite.name);
        session.Do("tap Shop.Item2Buy");
        Assert.True(session.Shown("notEnough"));
        Assert.Equal("You need 150 more points!", session.Text("notEnoughText"));
    }

    [Fact]
    public void AMagnetUpgradeCostsMoreEachLevelAndLengthensTheMagnet()
    {
        Session session = Play.Start(Play.Saved(("_points", 300)));
        session.Do("tap Upgrade.MagnetUpgrade");
        // The first magnet level takes 250 of the 300 points, and the next level is then priced at
        // 500.
        Assert.Equal(50, session.Get<PointsSystem>().globalPoints);
        Assert.Equal("500", session.Text("magnetCostText"));
        Assert.Equal((Color)new Color32(255, 237, 0, 255), session.scene.ui["magnetIndicators[0]"].GetComponent<Image>().color);

        session.Get<PlayerManager>().Magnet();
        // The magnet is started by hand after one upgrade. Its field is still on at 11.5 seconds
        // and off by 12.5.
        session.Do("wait 11.5");
        Assert.True(session.Get<PlayerManager>().magneticField.activeSelf);
        session.Do("wait 1");
        Assert.False(session.Get<PlayerManager>().magneticField.activeSelf);

        session = Play.Start(Play.Saved(("_points", 2000), ("_MagnetLevel", 4), ("_MagnetCost", 2000)));
        // Upgrading from level 4 to the fifth, last level hides the first upgrade button.
        session.Do("tap Upgrade.MagnetUpgrade");
        Assert.False(session.Shown("upgradeButton[0]"));
    }

    [Fact]
    public void AnUpgradeAtLevelFiveIsRefused()
    {
        Session session = Play.Start(Play.Saved(("_points", 5000), ("_MagnetLevel", 5), ("_MagnetCost", 4000)));
        // At level 5 the tap changes nothing: no points are spent, no shortage dialog shows and
        // the saved level stays 5.
        session.Do("tap Upgrade.MagnetUpgrade");
        Assert.Equal(5000, session.Get<PointsSystem>().globalPoints);
        Assert.False(session.Shown("notEnough"));
        Assert.Equal(5, PlayerPrefs.GetInt("_MagnetLevel"));
    }

    [Fact]
    public void AReachedChallengeShowsItsDialogAndMovesToTheNextTier()
    {
        Session session = Play.Start(Play.Saved(("_points", 400)));
        // On a fresh start the first tier of each challenge is saved: score 100, power-ups 20,
        // revives 20, starts 30, coins 1000, shop 2.
        Assert.Equal(new[] { 100, 20, 20, 30, 1000, 2 }, Array.ConvertAll(new[] { "_TargetScore_", "TargetPowerUps", "TargetRevives", "TargetStarts", "TargetCoins", "_TargetShop" }, PlayerPrefs.GetInt));

        // Two buys reach the shop target of 2. The dialog names the reached tier, the shop text
        // names the next tier of 4, and the bar starts empty again.
        session.Do("tap Shop.Item1Buy", "tap Shop.Item2Buy");
        Assert.True(session.Shown("scoreDialog"));
        Assert.Equal("Buy items or upgrade 2 times", session.Text("scoreDialogText"));
        Assert.Equal("Buy items or upgrade 4 times", session.Text("ShopText"));
        Assert.Equal(0f, session.scene.ui["ShopBar"].GetComponent<Image>().fillAmount);
        // The dialog stays up through 5.9 seconds and is gone by 6.1.
        session.Do("wait 5.9");
        Assert.True(session.Shown("scoreDialog"));
        session.Do("wait 0.2");
        Assert.False(session.Shown("scoreDialog"));
    }

    [Fact]
    public void TheScoreChallengeIsReachedAtItsTargetOrOneAbove()
    {
        Session session = Play.Start(Play.Saved(("_TargetScore_", 100), ("_ScoreSum_", 99), ("_Scorebar_", 99)));
        // x2 is set so one increment can carry the saved sum of 99 to the target of 100 or one
        // above. The next score tier is then 200.
        session.Get<Score>().x2 = true;
        session.Get<Score>().ScoreIncrement();
        Assert.True(session.Shown("scoreDialog"));
        Assert.Equal("Score 100 points", session.Text("scoreDialogText"));
        Assert.Equal("Score 200 points", session.Text("ChallengeSystem.scoreText"));
    }

    [Fact]
    public void TheLastTierCompletesAllChallenges()
    {
        Session session = Play.Start(Play.Saved(("_points", 200), ("_TargetShop", 20), ("_ShopSum", 19), ("_Shopbar", 19)));
        // With the shop target at 20 and 19 already counted, one buy completes the last tier,
        // which hides the bar and its background.
        session.Do("tap Shop.Item1Buy");
        Assert.Equal("All challenges has been completed", session.Text("ShopText"));
        Assert.False(session.scene.ui["ShopBar"].GetComponent<Image>().enabled);
        Assert.False(session.Shown("shopbarBackground"));
    }

    [Fact]
    public void SetAppliesAndSavesEverySetting()
    {
        string prefs = Play.Saved();
        Session session = Play.Start(prefs);
        session.Do("set Settings.sound off", "set Settings.gamePlay off", "set Settings.gameParticle off", "set Settings.backgroundSet off", "set Settings.sensitivitySettings 1.5", "tap Settings.Set");

        // Runs twice: first on the session that set the values, then on a new start from the saved
        // prefs.
        for (int start = 0; start < 2; start++)
        {
            Assert.False(session.Get<GameManagerScript>().soundOn);
            Assert.False(session.Get<PlayerController>().soundOn);
            Assert.False(session.Get<PlayerController>().particleOn);
            Assert.False(session.scene.barricade.GetComponent<Barricade>().Blocks[0].GetComponent<BlockParticleColor>().collisionOn);
            Assert.False(session.Shown("score"));
            Assert.False(session.scene.background.activeSelf);
            Assert.Equal(1.5f, session.scene.ui["controller"].GetComponent<RectTransform>().localScale.x);
            session = Play.Start(prefs);
        }
    }

    [Fact]
    public void TheTutorialShowsOnFirstStartUntilItsLastPageAndOpensAgain()
    {
        // Prefs with no saved values count as a first start, so the tutorial dialog opens by
        // itself.
        string prefs = Play.Saved();
        Session session = Play.Start(prefs);
        Assert.True(session.Shown("dialog"));
        // Two clicks reach the third page, and the third click closes the dialog.
        session.Do("tap TutorialScript.OnButtonClick", "tap TutorialScript.OnButtonClick");
        Assert.True(session.Shown("stranky[2]"));
        session.Do("tap TutorialScript.OnButtonClick");
        Assert.False(session.Shown("dialog"));

        session = Play.Start(prefs);
        Assert.False(session.Shown("dialog"));
        // On a later start the dialog stays closed until OpenTutorialAgain, which opens it at the
        // first page.
        session.Do("tap TutorialScript.OpenTutorialAgain");
        Assert.True(session.Shown("dialog"));
        Assert.True(session.Shown("stranky[0]"));
    }

    [Fact]
    public void TheLeaderboardSignsInThenReportsTheBestScore()
    {
        Session session = Play.Start(Play.Saved(("_rec", 12)));
        // With the internet off, the leaderboard button only shows the internet error panel.
        session.Do("internet off", "tap LeaderboardScript.LeaderboardButton");
        Assert.True(session.Shown("internet"));

        StringWriter console = new StringWriter();
        TextWriter original = Console.Out;
        // Console output is captured to see what the leaderboard prints. The first tap online only
        // signs in and prints nothing, and the second reports the saved best score of 12.
        Console.SetOut(console);
        try
        {
            session.Do("internet on", "tap LeaderboardScript.CloseError", "tap LeaderboardScript.LeaderboardButton");
            Assert.True(Social.localUser.authenticated);
            Assert.Equal("", console.ToString());
            session.Do("tap LeaderboardScript.LeaderboardButton");
        }
        finally
        {
            // Restored in finally so that a failed assertion leaves Console.Out as it was for
            // other tests.
            Console.SetOut(original);
        }
        Assert.Contains("YOUR_LEADERBOARD_ID: you 12", console.ToString());
    }
}
