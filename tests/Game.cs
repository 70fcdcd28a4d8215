// Drives the game as the example does: its scenes, its input lines, the stand-in's frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    static Game() => Scenes.Register();

    protected Game() => Load("SampleScene");

    // Loads the scene and runs its first frame, with the statics a fresh start has.
    protected static void Load(string scene)
    {
        PlayMode_S.Pause_Mode = false;
        shoot.speed = 0;
        SceneManager.LoadScene(scene);
        Run("*2");
    }

    protected static void Run(string line) => Program.Run(line);

    // Holds the key for one frame, then lets it go.
    protected static void Press(string key)
    {
        Run(key);
        Run("");
    }

    protected static string Logged(Action act)
    {
        var before = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { act(); }
        finally { Console.SetOut(before); }
        return log.ToString();
    }

    protected static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    protected static string Sprite(string name) => Get<Image>(name).sprite?.name;
    protected static string Song => Get<AudioSource>("MainBGMsource").clip.name;

    protected static void Shots(int count)
    {
        for (int i = 0; i < count; i++) Press("Space");
    }

    // Drops the named targets to the ground, as a hit does.
    protected static void Fell(params string[] targets) => Run(string.Join(" ", targets.Select(t => t + "=0,0,-50")));
}
