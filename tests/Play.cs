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
