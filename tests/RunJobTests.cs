/*
 * Checks the jobs that run beside a run, all through scripted session steps: the rewarded video in
 * the menu and at game over, the ad button following the internet state, the magnet, x2, shield
 * and bomb pickups, saving the best score on restart, and how number ranges and speed follow the
 * score. Pickups are placed just ahead of the player and time passes only through wait steps. That
 * makes nearly every assertion a timing check measured in seconds from a pickup or a tap.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs around a run: rewarded video, the internet check, power-ups, best score, difficulty.</summary>
public class RunJobTests
{
    [Fact]
    public void TheMenuVideoAddsTwentyFivePoints()
    {
        Session session = Play.Start(Play.Saved(("_points", 10)));
        session.Do("tap VideoScript.StartAdMenu", "wait 0.1");
        // The saved 10 points plus the video's 25 gives 35, and the loading panel must already be
        // gone after 0.1 s.
        Assert.Equal(35, session.Get<PointsSystem>().globalPoints);
        Assert.True(session.Shown("rewarded"));
        Assert.False(session.Shown("loading"));
    }

    [Fact]
    public void TheGameOverVideoContinuesForFreeAndTheNextEndShowsTheSecondPanel()
    {
        Session session = Play.Start();
        session.PlayAndCrash();
        session.Do("tap VideoScript.StartAdGO", "wait 0.1");
        Assert.False(session.Shown("gameOver"));
        Assert.True(session.scene.player.activeSelf);
        // The video continue costs nothing, so a fresh save keeps 0 points.
        Assert.Equal(0, session.Get<PointsSystem>().globalPoints);

        session.Do("wait 5");
        // Five seconds into the continued run the player steers into a wrong number; this second
        // end must show gameOver2, not the first panel again.
        session.SteerTo(playersNumber: false);
        session.Do("wait 3");
        Assert.True(session.Shown("gameOver2"));
        Assert.False(session.Shown("gameOver"));
    }

    [Fact]
    public void OfflineTheVideoTriesFourTimesThenShowsTheErrorForTwoSeconds()
    {
        Session session = Play.Start();
        session.PlayAndCrash();
        // Loading must show at 0.04 s and give way to the error by 0.06 s. The error must still be
        // up at 1.96 s and gone by 2.16 s, returning to gameOver.
        session.Do("internet off", "tap VideoScript.StartAdGO", "wait 0.04");
        Assert.True(session.Shown("loading"));
        session.Do("wait 0.02");
        Assert.True(session.Shown("error"));
        Assert.False(session.Shown("loading"));
        session.Do("wait 1.9");
        Assert.True(session.Shown("error"));
        session.Do("wait 0.2");
        Assert.False(session.Shown("error"));
        Assert.True(session.Shown("gameOver"));
    }

    [Fact]
    public void TheAdButtonCantBePressedWhileOffline()
    {
        Session session = Play.Start();
        session.Do("internet off");
        Assert.False(session.Get<InternetCheck>().AdButton.interactable);
        // Offline, the tap must not even reach loading; once online, the same tap adds 25 to a
        // fresh zero.
        session.Do("tap VideoScript.StartAdMenu");
        Assert.False(session.Shown("loading"));

        session.Do("internet on");
        Assert.True(session.Get<InternetCheck>().AdButton.interactable);
        session.Do("tap VideoScript.StartAdMenu");
        Assert.Equal(25, session.Get<PointsSystem>().globalPoints);
    }

    [Fact]
    public void TheMagnetPullsCoinsWithinItsDistance()
    {
        Session session = Play.Start();
        session.Do("tap GameManagerScript.PlayGame");
        session.PlaceAhead(session.Get<Generator>().magnet, 0.5f);
        session.Do("wait 0.1");
        Assert.True(session.Get<PlayerManager>().magneticField.activeInHierarchy);
        // The coin is spawned 2.5 units sideways and 1 ahead of the player, off the player's line,
        // so reaching 1 point within a second rests on the magnetic field.
        Object.Instantiate(session.Get<Generator>().numberPoint, session.scene.player.transform.position + new Vector3(2.5f, 1, 0), Quaternion.identity);
        session.Do("wait 1");
        Assert.Equal(1, session.Get<PointsSystem>().points);
    }

    [Fact]
    public void X2CountsARowAsTwoAndThePickupsComeBackWhenItEnds()
    {
        Session session = Play.Start();
        session.Do("tap GameManagerScript.PlayGame");
        session.SteerTo(playersNumber: true);
        session.PlaceAhead(session.Get<Generator>().x2Score);
        session.Do("wait 0.2");
        // While x2 runs the generator is off, so no further pickups appear. 3.5 s after the pickup
        // one passed row counts as 2, and by 5.9 s the generator is on again.
        Assert.False(session.Get<Generator>().enable);
        session.Do("wait 3.3");
        Assert.Equal(2, session.Get<Score>().score);
        session.Do("wait 2.4");
        Assert.True(session.Get<Generator>().enable);
    }

    [Fact]
    public void APowerUpPickedUpAgainLeavesTheOtherPowerUpsTimersRunning()
    {
        // A long shield, then a magnet picked up twice: the shield still ends on time.
        Session session = InTheLastSecondOfX2(Play.Saved(("ShieldTimer", 15)));
        Generator generator = session.Get<Generator>();
        Pick(session, (generator.shield, "0.9"), (generator.x2Score, "6.1"), (generator.magnet, "0.8"), (generator.magnet, "7"));
        // With ShieldTimer saved as 15, the steps after the shield pickup add up to 1.0 + 6.2 +
        // 0.9 + 7.1 = 15.2 s. That is just past the shield's end, despite the magnet being picked
        // twice in between.
        Assert.False(session.Get<PlayerController>().shield);

        // A magnet, then a shield picked up twice: the magnet's end still lets power-ups onto the lane.
        session = InTheLastSecondOfX2(null);
        generator = session.Get<Generator>();
        Pick(session, (generator.magnet, "0.9"));
        session.SteerTo(playersNumber: true);
        Pick(session, (generator.x2Score, "2.2"));
        session.SteerTo(playersNumber: true);
        Pick(session, (generator.shield, "3.9"), (generator.shield, "0.9"), (generator.shield, "2"));
        Assert.True(generator.enable);
    }

    /// <summary>
    /// A run whose x2 has reached its last second, when the generator lets pickups onto the lane
    /// again; each pickup after it comes in such a second of an earlier power-up.
    /// </summary>
    static Session InTheLastSecondOfX2(string prefs)
    {
        Session session = Play.Start(prefs);
        session.Do("tap GameManagerScript.PlayGame");
        session.SteerTo(playersNumber: true);
        // The x2 gets 3.5 s, then a matching row, then 2.8 s more, which puts the run in the
        // window where pickups are allowed again.
        Pick(session, (session.Get<Generator>().x2Score, "3.4"));
        session.SteerTo(playersNumber: true);
        session.Do("wait 2.8");
        return session;
    }

    /// <summary>Puts each pickup just ahead of the player, then lets the given seconds pass.</summary>
    static void Pick(Session session, params (GameObject pickup, string then)[] pickups)
    {
        foreach ((GameObject pickup, string then) in pickups)
        {
            session.PlaceAhead(pickup, 0.5f);
            // Each step first waits a fixed 0.1 s so the pickup is collected, then waits the given
            // seconds. So every listed time counts from 0.1 s after placement.
            session.Do("wait 0.1", "wait " + then);
        }
    }

    [Fact]
    public void TheBombHidesTheBlocksWithinEightUnitsAndTheRowIsPassed()
    {
        Session session = Play.Start();
        session.Do("tap GameManagerScript.PlayGame");
        session.SteerTo(playersNumber: false);
        session.Do("wait 1.5");
        session.PlaceAhead(session.Get<Generator>().bomb);
        session.Do("wait 0.1");
        // Only the nearer row lies within the bomb's reach, so all its blocks are hidden while the
        // second row is untouched. The player, steered to a wrong number, then passes it and
        // scores 1 with no game over.
        Assert.All(session.scene.barricade.GetComponent<Barricade>().Blocks, block => Assert.False(block.activeSelf));
        Assert.All(session.scene.barricade2.GetComponent<Barricade2>().Blocks, block => Assert.True(block.activeSelf));
        session.Do("wait 2");
        Assert.Equal(1, session.Get<Score>().score);
        Assert.False(session.Shown("gameOver"));
    }

    [Fact]
    public void RestartSavesTheScoreOnlyWhenItBeatsTheBest()
    {
        Session session = Play.Start(Play.Saved(("_rec", 1)));
        session.Do("tap GameManagerScript.PlayGame");
        session.SteerTo(playersNumber: true);
        // With a saved best of 1, a score of 1 does not beat it, so recordGO stays hidden. The
        // second row brings 2, which beats it, and recordGO replaces textGO.
        session.Do("wait 3.5");
        Assert.False(session.Shown("recordGO"));
        session.Do("wait 0.5");
        session.SteerTo(playersNumber: true);
        session.Do("wait 3");
        Assert.True(session.Shown("recordGO"));
        Assert.False(session.Shown("textGO"));

        session.Do("tap GameManagerScript.Restart");
        Assert.Equal(2, PlayerPrefs.GetInt("_rec"));
        // A later run that ends without a new best must leave the saved 2 in place, and the menu
        // shows it.
        session.PlayAndCrash();
        session.Do("tap GameManagerScript.Restart");
        Assert.Equal(2, PlayerPrefs.GetInt("_rec"));
        Assert.Equal("2", session.Text("recordTextMain"));
    }

    [Fact]
    public void TheNumbersRangeWidensWithTheScore()
    {
        Session session = Play.Start();
        Barricade row = session.scene.barricade.GetComponent<Barricade>();
        // At scores 3, 6 and 8 the first row's number range must be exactly these bounds. The 0.02
        // s wait lets the row pick up the new score.
        foreach ((int score, int min, int max) in new[] { (3, 0, 10), (6, 0, 99), (8, 20, 1000) })
        {
            session.Get<Score>().score = score;
            session.Do("wait 0.02");
            Assert.Equal((min, max), (row.minNumberGener, row.maxNumberGener));
        }
        // From 12 on, the range is a fixed span starting on a multiple of that span, for example a
        // min of 300 with a max of 400 at span 100. The player's speed drops to 4 and then 3.8.
        foreach ((int score, int span, float speed) in new[] { (12, 100, 4f), (16, 1000, 3.8f) })
        {
            session.Get<Score>().score = score;
            session.Do("wait 0.02");
            Assert.Equal(span, row.maxNumberGener - row.minNumberGener);
            Assert.Equal(0, row.minNumberGener % span);
            Assert.Equal(speed, session.Get<PlayerController>().speed);
        }
        session.Get<Score>().score = 17;
        // At 17 the span may be any of 100, 1000 or 10000, so it is checked over 20 steps, while
        // speed stays at 3.5.
        for (int i = 0; i < 20; i++)
        {
            session.Do("wait 0.02");
            Assert.Contains(row.maxNumberGener - row.minNumberGener, new[] { 100, 1000, 10000 });
            Assert.Equal(3.5f, session.Get<PlayerController>().speed);
        }
    }
}
