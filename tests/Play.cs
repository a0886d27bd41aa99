/*
 * Test driver that starts the game against a fresh PlayerPrefs file and acts as its player through
 * Host text commands. Start picks a new temp prefs path, resets the engine, lets a test seed
 * prefs, saves and calls Restart. Restart fixes the random seed, redirects console output into
 * Output and starts Host on that same file, so Count can later search what the game logged. The
 * other members read the scene, texts, buttons and colours back.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Starts the game as example/ does and acts as its player.
/// </summary>
static class Play
{
    public static StringWriter Output;
    public static string Prefs;

    public static void Start(Action seedPrefs = null)
    {
        // A new Guid per Start keeps tests from sharing saved data.
        Prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".playerprefs");
        Engine.Reset(Prefs);
        seedPrefs?.Invoke();
        // Seeded values must reach the file before Host starts from it.
        PlayerPrefs.Save();
        Restart();
    }

    public static void Restart()
    {
        // A fixed seed gives the same boards on every start and restart.
        UnityEngine.Random.InitState(3);
        Output = new StringWriter();
        Console.SetOut(Output);
        Host.Start(Prefs);
        Do("wait 0.1");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Do(command);
        }
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static string Text(string name)
    {
        return Host.Find<TextMeshProUGUI>(name).text;
    }

    public static string[] Buttons()
    {
        return Object.FindObjectsOfType<Button>().Select(b => b.name).ToArray();
    }

    public static string Board()
    {
        return string.Join(",", Object.FindObjectsOfType<TextMeshProUGUI>().Where(t => t.name.StartsWith("Answer") || t.name == "Word").Select(t => t.text + " " + Host.ColorName(t.color)));
    }

    /// <summary>
    /// Taps an answer button whose word names, or does not name, the ink of the shown word.
    /// </summary>
    public static void Answer(bool right)
    {
        string ink = Host.ColorName(Host.Find<TextMeshProUGUI>("Word").color).ToUpperInvariant();
        TextMeshProUGUI answer = Object.FindObjectsOfType<TextMeshProUGUI>().First(t => t.name.StartsWith("Answer") && (t.text == ink) == right);
        Do("tap " + answer.name);
    }

    public static int Count(string line)
    {
        return Output.ToString().Split('\n').Count(l => l.Trim() == line);
    }
}
