using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the game through the start (example/), with fresh PlayerPrefs: the
/// engine stand-in's state and the scripts' static fields outlive a scene, as they do in Unity.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Engine.Reset();
        typeof(MenuController).GetField("splashAd", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        adInitialize.initializeOnce = true;
        MenuController.carIndex = 0;
        EngineScript.leftControls = false;
    }

    protected static string Do(params string[] commands) => string.Concat(commands.Select(Game.Do));
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static bool Shown(string name) => Find(name) != null;

    /// <summary>Picks level n in the menu, unlocked, and plays it up to its first frame.</summary>
    protected static void Level(int n)
    {
        PlayerPrefs.SetInt("levelComplete", Math.Max(n, PlayerPrefs.GetInt("levelComplete", 1)));
        Game.Start();
        Do("click play", "click select", "click level" + n, "click levelSelect");
        Engine.Frame();
    }
}
