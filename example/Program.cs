// The start: does Unity's part for the game's scripts. It builds the two scenes, loads the title,
// then runs each line of standard input as frames, with the keys, axes, moves and button calls
// that the line names (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scene builders must be registered first, because LoadScene only records the name. The Title
    /// scene is then built at the end of the first Host.Frame, and its scripts get Start on the
    /// frame of the first input line.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Title");
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        // With no "*n" token the line runs one frame, so an empty line runs one frame with no keys
        // or axes held.
        int frames = 1;
        bool show = false;
        var keys = new HashSet<KeyCode>();
        var axes = new Dictionary<string, float>();
        // Tokens are tried in this order, so "Anima_Start=0,0,10.5" is a move although it contains
        // a dot, and "Vertical=-0.5" is an axis. Moves and sends happen at once while the line is
        // read, before any of its frames run.
        foreach (var token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var sides = token.Split('=');
            var call = token.Split('.');
            try
            {
                if (token == "show") show = true;
                else if (token.StartsWith('*')) frames = int.Parse(token.Substring(1));
                else if (sides.Length == 2 && sides[1].Contains(','))
                {
                    var xyz = sides[1].Split(',').Select(float.Parse).ToArray();
                    Find(sides[0]).transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
                }
                else if (sides.Length == 2) axes[sides[0]] = float.Parse(sides[1]);
                else if (call.Length == 2) Find(call[0]).SendMessage(call[1]);
                else keys.Add(Enum.Parse<KeyCode>(token));
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // Only the listed exceptions are reported: a bad number or KeyCode name, an object
                // Find cannot see, or fewer than three coordinates. The token is skipped and the
                // rest of the line still runs.
                Console.WriteLine("cannot read " + token + ": " + e.Message);
            }
        }
        // These sets replace the last line's, so a key is held only through the frames of the line
        // that names it. Input.NextFrame turns each change into a down or up event.
        Host.Keys = keys;
        Host.Axes = axes;
        for (int i = 0; i < frames; i++) Host.Frame();
        if (show) Show();
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so naming a hidden object is reported as an
    /// unreadable token.
    /// </summary>
    private static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object of that name");

    private static void Show()
    {
        foreach (var o in Host.Objects.Where(o => o.activeInHierarchy))
            Console.WriteLine(string.Join(" ", new[] { o.name, o.transform.position.ToString() }
                .Concat(o.GetComponents<Component>().Select(Describe).Where(d => d != null))));
        Console.WriteLine("timeScale " + Time.timeScale);
    }

    /// <summary>
    /// Gives null for components with nothing to show, such as a Transform or an enabled script,
    /// and Show drops those.
    /// </summary>
    private static string Describe(Component c) => c switch
    {
        Text t => "text=\"" + t.text + "\"",
        Image i => $"image={i.sprite?.name ?? "none"} fill={i.fillAmount:0.##} {(i.enabled ? "shown" : "hidden")}",
        Slider s => $"slider={s.value:0.##}",
        AudioSource a => $"clip={a.clip?.name ?? "none"} {(a.isPlaying ? "playing" : "stopped")} volume={a.volume:0.##}",
        Animator a => $"animator={(a.enabled ? "on" : "off")} speed={a.speed}",
        Rigidbody r => "velocity=" + r.velocity,
        MonoBehaviour m when !m.enabled => m.GetType().Name + "=disabled",
        _ => null,
    };
}
