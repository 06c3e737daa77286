using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in is static: each test starts from an empty scene and empty PlayerPrefs, and
/// makes its objects in a scene as Unity would load one.
/// </summary>
public abstract class SceneTest
{
    static int scenes;
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        PlayerLoop.Clear();
        PlayerPrefs.DeleteAll();
        MusicPlayer.nowScene = "Title";
        LocalizationText.SetLanguage(null);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Console.SetOut(log);
    }

    /// <summary>
    /// Registers a scene, loads it and runs the frame of its Starts.
    /// </summary>
    protected static void Load(Action make)
    {
        var name = "Scene" + ++scenes;
        PlayerLoop.AddScene(name, make);
        Application.LoadLevel(name);
        PlayerLoop.Frame();
        PlayerLoop.Frame();
    }

    protected static void Wait(float seconds)
    {
        for (int i = Mathf.RoundToInt(seconds * 60); i > 0; i--)
        {
            PlayerLoop.Frame();
        }
    }

    protected static T Make<T>(string name = null, Transform parent = null) where T : Component, new()
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    protected static UnityEvent On(Action action)
    {
        var e = new UnityEvent();
        e.AddListener(() => action());
        return e;
    }

    /// <summary>
    /// A hint manager with three hidden hints.
    /// </summary>
    protected static HintManager Hints()
    {
        var hints = Make<HintManager>();
        hints.hintKey = "hint";
        hints.keys = new[] { "h1", "h2", "h3" };
        hints.hintObj = new[] { "Hint1", "Hint2", "Hint3" }.Select(name => new GameObject(name)).ToArray();
        foreach (var hint in hints.hintObj)
        {
            hint.SetActive(false);
        }
        return hints;
    }

    /// <summary>
    /// A music player whose clips are named 0 to 3.
    /// </summary>
    protected static MusicPlayer Music()
    {
        var music = Make<MusicPlayer>();
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        for (int i = 0; i < 4; i++)
        {
            music.musics.Add(new AudioClip { name = i.ToString(), length = 60 });
        }
        return music;
    }
}
