// The start's commands: each typed line is what a finger or the phone does; `show` prints the
// screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Session
{
    public readonly GameScene scene = new GameScene();

    /// <summary>
    /// Advances the scene by one StepTime when the session is built, so the first show or command
    /// already sees the scene after one frame.
    /// </summary>
    public Session() => scene.Run(GameScene.StepTime);

    public static void Main()
    {
        Session session = new Session();
        Console.WriteLine(session.Execute("show"));
        // Reads until ReadLine gives null at the end of input. Empty answers, as from wait or a
        // blank line, print nothing.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string output = session.Execute(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
    }

    /// <summary>Runs one command and answers what it prints; a command that acts is followed by one step.</summary>
    public string Execute(string line)
    {
        // RemoveEmptyEntries makes a run of spaces count as one, so "  tap  Shop.Item1Buy " still
        // gives two words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        // Each case also checks the word count. A known command with too few or too many words
        // falls to the unknown-command answer, which runs no step.
        string answer = command switch
        {
            "tap" when words.Length == 2 => Tap(words[1]),
            "set" when words.Length == 3 => Set(words[1], words[2]),
            "key" when words.Length == 2 && words[1] == "escape" => Press(),
            "internet" when words.Length == 2 && (words[1] == "on" || words[1] == "off") => Internet(words[1] == "on"),
            "wait" when words.Length == 2 => Wait(words[1]),
            "show" when words.Length == 1 => Show(),
            "" => "",
            _ => $"unknown command: {line.Trim()} (tap, set, key escape, wait, internet on|off, show)",
        };
        // Only a command that acted answers null, and only then is one StepTime run. So "tap
        // Shop.Item1Buy" presses, steps and prints nothing, while an error text or the "" of show,
        // wait or a blank line runs no step.
        if (answer == null) scene.Run(GameScene.StepTime);
        return answer ?? "";
    }

    string Tap(string typeAndMethod)
    {
        Button button = scene.ButtonFor(typeAndMethod);
        // A name without a button gives an error text and so no step.
        if (button == null) return $"no button for {typeAndMethod}";
        button.Press();
        return null;
    }

    string Set(string typeAndField, string value)
    {
        // Expects exactly "Type.field", as in "Settings.sensitivitySettings". Any other shape
        // leaves script null, and an unknown public field leaves control null; both end in the
        // error text.
        string[] parts = typeAndField.Split('.');
        MonoBehaviour script = parts.Length == 2 ? GameScene.Find(parts[0]) : null;
        object control = script?.GetType().GetField(parts[1])?.GetValue(script);
        // A toggle takes only on or off. A slider takes any number parsed with the invariant
        // culture, so "1.5" works and "1,5" does not.
        if (control is Toggle toggle && (value == "on" || value == "off")) toggle.isOn = value == "on";
        else if (control is Slider slider && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) slider.value = number;
        else return $"can't set {typeAndField} to {value}: a toggle takes on or off, a slider a number";
        return null;
    }

    static string Press()
    {
        Input.Press(KeyCode.Escape);
        return null;
    }

    static string Internet(bool on)
    {
        // On reports carrier data reachability and off reports NotReachable; no other reachability
        // value is ever set.
        Application.internetReachability = on ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.NotReachable;
        return null;
    }

    string Wait(string seconds)
    {
        // Runs the scene itself for the given time and answers "" rather than null, so Execute
        // adds no extra step.
        if (!float.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out float time) || time < 0 || time > 3600) return $"can't wait {seconds}: give seconds, 0 to 3600";
        scene.Run(time);
        return "";
    }

    /// <summary>
    /// Tags of the pickup objects that Show lists by name and position.
    /// </summary>
    static readonly string[] Pickups = { "magnet", "x2", "Shield", "bomb" };

    /// <summary>The screen as text: shown panels, texts, the numbered blocks, coins and power-ups, the player, lines, sounds.</summary>
    public string Show()
    {
        // A ui entry counts as a shown panel only when it is active in the hierarchy and its one
        // component is the Transform that every GameObject is built with.
        List<string> lines = new List<string>
        {
            "shown: " + string.Join(", ", scene.ui.Where(pair => pair.Value.activeInHierarchy && pair.Value.GetComponents<Component>().Length == 1).Select(pair => pair.Key)),
        };
        foreach (GameObject gameObject in Engine.Objects.Where(each => each.activeInHierarchy))
        {
            Text text = gameObject.GetComponent<Text>();
            if (text != null && text.enabled && text.text.Length > 0) lines.Add($"{gameObject.name}: {text.text}");
            TextMesh mesh = gameObject.GetComponent<TextMesh>();
            // Numbered blocks are TextMesh objects tagged ObjectInBarricade. Positions are cast to
            // Vector2, which drops z.
            if (mesh != null && gameObject.CompareTag("ObjectInBarricade")) lines.Add($"{gameObject.name} at {(Vector2)gameObject.transform.position}: {mesh.text}");
            if (gameObject.GetComponent<Point>() != null || Pickups.Contains(gameObject.tag)) lines.Add($"{gameObject.name} at {(Vector2)gameObject.transform.position}");
        }
        // The player line is written even when the player is inactive, and is then marked stopped.
        lines.Add($"player at {(Vector2)scene.player.transform.position}, number {scene.player.GetComponent<PlayerManager>().number.text}" + (scene.player.activeSelf ? "" : " (stopped)"));
        lines.Add($"background lines: {UnityEngine.Object.FindObjectsOfType<LineRenderer>().Length}");
        List<AudioSource> sources = UnityEngine.Object.FindObjectsOfType<AudioSource>().ToList();
        lines.Add("sounds: " + string.Join(", ", sources.SelectMany(source => source.played).Select(clip => clip.name)));
        // Clearing each source's played list makes the next show list only the sounds played since
        // this one.
        sources.ForEach(source => source.played.Clear());
        return string.Join(Environment.NewLine, lines);
    }
}
