using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays Unity's part: starts the game from its Loading scene, runs frames and hands it a player's
/// commands, one a line from standard input, printing the screen after each.
/// </summary>
public static class Host
{
    /// <summary>
    /// These are the names ColorName tries in turn. A match needs all four channels exactly equal,
    /// because the Color equality used here compares floats without tolerance.
    /// </summary>
    static readonly Dictionary<string, Color> colorNames = new Dictionary<string, Color>
    {
        { "white", Color.white }, { "black", Color.black }, { "red", Color.red }, { "green", Color.green },
        { "blue", Color.blue }, { "yellow", Color.yellow }, { "cyan", Color.cyan }
    };

    public static void Main()
    {
        string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        // Creates the folder if it is missing, so the prefs file can be written there when Main
        // saves.
        Directory.CreateDirectory(folder);
        Start(Path.Combine(folder, "colour-words.playerprefs"));
        Console.Write(Show());
        string line;
        // Stops at end of input or at a line that reads quit after trimming. Prefs are saved only
        // after the loop, so a session that ends in an exception writes nothing to the file.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line);
            Console.Write(Show());
        }
        PlayerPrefs.Save();
    }

    public static void Start(string prefsPath)
    {
        // The order matters. Reset clears the scene builders, so Register must follow it.
        // LoadScene only queues the scene, so the Frame call is what builds Loading and sends its
        // Start methods in that same frame.
        Engine.Reset(prefsPath);
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        Engine.Frame();
    }

    /// <summary>
    /// Carries out one command, then runs a frame.
    /// </summary>
    public static void Do(string line)
    {
        // Splitting into at most two parts keeps the rest of the line as one argument: "type Red
        // Fox" gives the command type and the argument "Red Fox". An empty line gives an empty
        // command and falls to the default case.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                // Find matches the exact object name among enabled buttons on active objects, and
                // the tap invokes every listener the scene added to it.
                Button button = Find<Button>(arg);
                if (button == null)
                {
                    Console.WriteLine("No button " + arg + " to tap.");
                }
                else
                {
                    button.onClick.Invoke();
                }
                break;
            case "type":
                // Writes straight into the label named TMName, which the round scenes place on
                // their end-of-game score panel. That label is found only while the panel is
                // active.
                TextMeshProUGUI field = Find<TextMeshProUGUI>("TMName");
                if (field == null)
                {
                    Console.WriteLine("No name field to type in.");
                }
                else
                {
                    field.text = arg;
                }
                break;
            case "wait":
                // When parsing fails, seconds stays 0 and the loop below runs no frames.
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    Console.WriteLine("wait takes a number of seconds.");
                }
                // Counts frames of the fixed 0.02-second step. For "wait 1", 1 / 0.02 = 50, so
                // this loop runs 49 frames and the frame at the end of Do makes the 50th. Zero or
                // negative seconds run none here.
                for (int i = 1; i < seconds / Time.deltaTime; i++)
                {
                    Engine.Frame();
                }
                break;
            // Swaps the screen's width and height, as turning the device would, for scripts that
            // read Screen on later frames.
            case "rotate":
                (Screen.width, Screen.height) = (Screen.height, Screen.width);
                break;
            case "offline":
                // Switches the reachability value the game's scripts can read, so offline
                // behaviour can be tried.
                Application.internetReachability = NetworkReachability.NotReachable;
                break;
            case "online":
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            default:
                Console.WriteLine("Unknown command: tap NAME, type TEXT, wait SECONDS, rotate, offline, online or quit.");
                break;
        }
        // Runs after every command, even a failed or unknown one, so each input line moves time on
        // by one step.
        Engine.Frame();
    }

    public static string Show()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        // Lists text elements on active objects even when the text component is disabled, unlike
        // the cameras and buttons below, which are filtered on enabled.
        foreach (Graphic text in Object.FindObjectsOfType<Graphic>().Where(g => g is Text || g is TextMeshProUGUI))
        {
            // Text and TextMeshProUGUI each declare their own text field, so the value is read per
            // type.
            string value = text is Text t ? t.text : ((TextMeshProUGUI)text).text;
            screen.AppendLine(text.name + ": \"" + value + "\" (" + ColorName(text.color) + ")");
        }
        foreach (Camera camera in Object.FindObjectsOfType<Camera>().Where(c => c.enabled))
        {
            screen.AppendLine("camera: " + camera.name);
        }
        screen.AppendLine("buttons: " + string.Join(" ", Object.FindObjectsOfType<Button>().Where(b => b.enabled).Select(b => b.name)));
        return screen.ToString();
    }

    public static string ColorName(Color color)
    {
        foreach (KeyValuePair<string, Color> named in colorNames)
        {
            if (named.Value == color)
            {
                return named.Key;
            }
        }
        // Any other colour prints its channels with invariant formatting; for example, (0.5, 0, 0,
        // 1) prints as "rgba 0.5 0 0 1".
        return string.Format(CultureInfo.InvariantCulture, "rgba {0} {1} {2} {3}", color.r, color.g, color.b, color.a);
    }

    public static T Find<T>(string name) where T : Behaviour
    {
        // Returns null when no enabled component of that type on an active object has the name.
        // With duplicates, the first found in object creation order wins.
        return Object.FindObjectsOfType<T>().FirstOrDefault(b => b.enabled && b.name == name);
    }
}
