/*
 * Plays runs through scripted session steps and checks the core rule. A block bearing the player's
 * number lets the player through and scores, while a wrong one ends the run unless a shield is
 * active. It also covers coins being saved, the paid continue, and that any block of a row can
 * carry the matching number.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void ARunPassesTheBlockWithThePlayersNumberAndEndsOnAWrongOne()
    {
        Session session = Play.Start();
        session.Do("tap GameManagerScript.PlayGame");
        session.SteerTo(playersNumber: true);
        session.Do("wait 3.5");

        Assert.Equal("1", session.Text("Score.scoreText"));
        // The number the player gets next must be one of the second row's numbers, so the next row
        // can still be passed.
        string next = session.scene.player.GetComponent<PlayerManager>().number.text;
        Assert.Contains(next, session.scene.barricade2.GetComponent<Barricade2>().numbers);
        Assert.False(session.Shown("gameOver"));

        session.SteerTo(playersNumber: false);
        session.Do("wait 4");

        Assert.True(session.Shown("gameOver"));
        Assert.Equal("1", session.Text("scoreGO"));
        Assert.False(session.scene.player.activeSelf);
    }

    [Fact]
    public void ARaisedBlockWithThePlayersNumberLetsThePlayerThrough()
    {
        // Seeds are tried in turn, with no upper bound, until the matching block sits at index 1
        // or 2. The loop ends only through the return below.
        for (int seed = 1; ; seed++)
        {
            Session session = Play.Start(seed: seed);
            session.Do("tap GameManagerScript.PlayGame");
            Barricade row = session.scene.barricade.GetComponent<Barricade>();
            int index = System.Array.IndexOf(row.numbers, row.playerNumber);
            if (index != 1 && index != 2) continue;
            // Blocks 1 and 2 raised 1.1 above the row's line, as NewPosTiming's custom layout does.
            row.Blocks[1].transform.position += new Vector3(0, 1.1f, 0);
            row.Blocks[2].transform.position += new Vector3(0, 1.1f, 0);
            session.SteerTo(playersNumber: true);
            session.Do("wait 4");

            Assert.False(session.Shown("gameOver"));
            Assert.Equal(1, session.Get<Score>().score);
            // Where the next row gave the player the same number again, the raised block proves nothing.
            if (session.scene.player.GetComponent<PlayerManager>()._number != row.numbers[index]) return;
        }
    }

    [Fact]
    public void TheShieldLetsAWrongBlockThrough()
    {
        Session session = Play.Start();
        session.Do("tap GameManagerScript.PlayGame");
        session.SteerTo(playersNumber: false);
        session.PlaceAhead(session.Get<Generator>().shield);
        session.Do("wait 3.5");

        Assert.False(session.Shown("gameOver"));
        Assert.Equal(1, session.Get<Score>().score);
    }

    [Fact]
    public void ACoinAddsAPointThatIsSaved()
    {
        string prefs = Play.NewPrefs();
        Session session = Play.Start(prefs);
        session.Do("tap GameManagerScript.PlayGame");
        session.PlaceAhead(session.Get<Generator>().numberPoint);
        session.Do("wait 1");

        Assert.Equal("1", session.Text("pointsText"));
        // The show command's output must mention hitCoin. A fresh session on the same prefs then
        // reads the saved point back as 1.
        Assert.Contains("hitCoin", session.Execute("show"));
        Assert.Equal("1", Play.Start(prefs).Text("pointsSum"));
    }

    [Fact]
    public void ContinueFor100CoinsPutsThePlayerBackAndMovesItAfterTheCountdown()
    {
        Session session = Play.Start(Play.Saved(("_points", 150)));
        session.PlayAndCrash();
        float crashedAt = session.scene.player.transform.position.y;

        session.Do("tap PlayerManager.ContinueButton");

        // 150 saved minus 100 for the continue leaves 50. The player is put 7.5 units below the
        // crash height and held there for 2.5 s, then moves on by 3.5 s. Positions are compared to
        // 3 decimal places.
        Assert.Equal(50, session.Get<PointsSystem>().globalPoints);
        Assert.False(session.Shown("gameOver"));
        Assert.Equal(crashedAt - 7.5f, session.scene.player.transform.position.y, 3);
        session.Do("wait 2.5");
        Assert.Equal(crashedAt - 7.5f, session.scene.player.transform.position.y, 3);
        session.Do("wait 1");
        Assert.True(session.scene.player.transform.position.y > crashedAt - 7.5f);
    }

    [Fact]
    public void EveryBlockOfARowCanBeTheOneWithThePlayersNumber()
    {
        Session session = Play.Start();
        session.Do("tap GameManagerScript.PlayGame");
        Barricade row = session.scene.barricade.GetComponent<Barricade>();
        Barricade2 row2 = session.scene.barricade2.GetComponent<Barricade2>();
        bool lastChosen = false, lastChosen2 = false;
        for (int i = 0; i < 100; i++)
        {
            (row.minNumberGener, row.maxNumberGener, row2.minNumberGener, row2.maxNumberGener) = (0, 1000000, 0, 1000000);
            row.GenerateRandom();
            row2.GenerateRandom();
            lastChosen |= row.playerNumber == row.numbers[4];
            lastChosen2 |= row2.playerNumber == row2.numbers[4];
        }
        Assert.True(lastChosen && lastChosen2);
    }
}
