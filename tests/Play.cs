using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, on saved data of the test's own.</summary>
public static class Play
{
    public static string NewPrefs() => Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    /// <summary>A new file of saved data holding these values.</summary>
    public static string Saved(params (string key, int value)[] values)
    {
        PlayerPrefs.path = NewPrefs();
        foreach ((string key, int value) in values) PlayerPrefs.SetInt(key, value);
        return PlayerPrefs.path;
    }

    /// <summary>A start on the given saved data (a fresh file when none), online, with a fixed seed.</summary>
    public static Session Start(string prefs = null, int seed = 7)
    {
        PlayerPrefs.path = prefs ?? NewPrefs();
        UnityEngine.Random.InitState(seed);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        return new Session();
    }

    public static string Text(this Session session, string name) => session.scene.ui[name].GetComponent<Text>().text;

    public static bool Shown(this Session session, string name) => session.scene.ui[name].activeInHierarchy;

    public static T Get<T>(this Session session) where T : class => GameScene.Find(typeof(T).Name) as T;

    /// <summary>Runs commands, failing on any that the start refuses.</summary>
    public static void Do(this Session session, params string[] commands)
    {
        foreach (string command in commands) Assert.DoesNotContain("can't", session.Execute(command));
    }
}

public static class Steering
{
    /// <summary>Steers to a block of the next row above the player: one with the player's number, or one without.</summary>
    public static void SteerTo(this Session session, bool playersNumber)
    {
        GameObject player = session.scene.player;
        string number = player.GetComponent<PlayerManager>().number.text;
        Barricade row = session.scene.barricade.GetComponent<Barricade>();
        GameObject[] blocks = row.playerNumber == number && row.transform.position.y > player.transform.position.y + 0.6f
            ? row.Blocks : session.scene.barricade2.GetComponent<Barricade2>().Blocks;
        GameObject block = Array.Find(blocks, each => (each.GetComponent<TextMesh>().text == number) == playersNumber);
        session.Do($"set GameManagerScript.controller {block.transform.position.x.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
    }

    /// <summary>Plays a run into a block without the player's number.</summary>
    public static void PlayAndCrash(this Session session)
    {
        session.Do("tap GameManagerScript.PlayGame");
        session.SteerTo(playersNumber: false);
        session.Do("wait 3.5");
    }

    /// <summary>Puts a copy of a prefab a little ahead of the player.</summary>
    public static void PlaceAhead(this Session session, GameObject prefab, float distance = 1f)
    {
        UnityEngine.Object.Instantiate(prefab, session.scene.player.transform.position + new Vector3(0, distance, 0), Quaternion.identity);
    }
}
