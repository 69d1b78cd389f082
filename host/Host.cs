// The start: does the part of Unity's player for Altavex. It starts at the MainMenu scene and reads commands,
// one a line: click NAME, press KEY, release KEY, wait SECONDS, show; it stops at the end of input or on Application.Quit.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for the player loop: Start loads MainMenu, then Run hands each input line to Execute,
/// and only click and wait advance SceneManager frames.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Start();
        Run(Console.In);
    }

    public static void Start()
    {
        Scenes.Register();
        // Run stops as soon as quit is set, so a quit left over from an earlier run would end the
        // next Run before it reads a line.
        SceneManager.quit = false;
        SceneManager.LoadScene("MainMenu");
    }

    public static void Run(TextReader input)
    {
        string line;
        // quit is tested before each read, so once a script quits, no further line is taken from
        // the input.
        while (!SceneManager.quit && (line = input.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        // Repeated spaces collapse, so a blank line returns here; words past the second are
        // ignored, and a missing argument becomes an empty string.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                // Only an active object named exactly as the argument and holding a Button counts;
                // the first in scene order is taken.
                GameObject target = SceneManager.objects.Find(o => o.activeSelf && o.name == argument && o.GetComponent<Button>() != null);
                if (target == null)
                {
                    Console.WriteLine("No button " + argument);
                    return;
                }
                target.GetComponent<Button>().onClick.Invoke();
                // One frame runs after the listeners, so a scene they request through
                // Application.LoadLevel loads now.
                SceneManager.Frame();
                break;
            case "press":
            case "release":
                // The name must match a KeyCode's spelling and case, so Space works and space
                // prints No key.
                if (!Enum.TryParse(argument, out KeyCode key))
                {
                    Console.WriteLine("No key " + argument);
                }
                else if (words[0] == "press")
                {
                    // No frame runs here: GetKeyDown holds during the next frame that runs, and
                    // the key stays held until release.
                    Input.Press(key);
                }
                else
                {
                    Input.Release(key);
                }
                break;
            case "wait":
                // A number that fails to parse leaves seconds at 0, so no frame runs; otherwise
                // wait 0.5 at deltaTime 0.02 runs 25 frames, fewer if a script quits.
                float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
                for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !SceneManager.quit; frame++)
                {
                    SceneManager.Frame();
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Commands: click NAME, press KEY, release KEY, wait SECONDS, show");
                break;
        }
    }

    // What the screen shows: the scene, then each active object with its position, and a Text's text or a Slider's value.
    static void Show()
    {
        Console.WriteLine("[" + SceneManager.sceneName + "]");
        foreach (GameObject gameObject in SceneManager.objects)
        {
            if (!gameObject.activeSelf)
            {
                continue;
            }
            Vector3 at = gameObject.transform.position;
            // At most two decimals, with a point in every culture: x 1.5 and y -2 print as (1.5,
            // -2), and z is left out.
            string line = FormattableString.Invariant($"{gameObject.name} ({at.x:0.##}, {at.y:0.##})");
            Text text = gameObject.GetComponent<Text>();
            Slider slider = gameObject.GetComponent<Slider>();
            if (text != null)
            {
                line += " \"" + text.text + "\"";
            }
            else if (slider != null)
            {
                line += " " + slider.value.ToString(CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
        }
    }
}
