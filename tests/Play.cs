using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game's scenes the way the engine and a player would.</summary>
static class Play
{
    public static void Load(string scene)
    {
        Host.Reset();
        Scenes.Register();
        Host.Load(scene);
    }

    /// <summary>Goes through Loading, which signs in with the given answer, then loads the scene.</summary>
    public static void After(string scene, int? answer = 0)
    {
        Load("Loading");
        GooglePlayConnection.Answer = answer;
        Host.Frame();
        Host.Load(scene);
    }

    public static Manger Gameplay(bool start = true)
    {
        After("Gameplay");
        if (start) Host.Frame();
        return Find<Manger>();
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    public static void Tap(KeyCode key = KeyCode.Mouse0)
    {
        Host.Press(key);
        Host.Frame();
        Host.Release(key);
        Host.Frame();
    }

    public static bool Playing(string sound) => Fabric.EventManager.Instance.Playing.Contains(sound);

    public static string Output(Action run)
    {
        var old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { run(); } finally { Console.SetOut(old); }
        return text.ToString();
    }
}

static class Make
{
    public static Camera Camera(string name = "Main Camera", float x = 0)
    {
        var camera = new GameObject(name) { tag = "MainCamera" };
        camera.transform.position = new Vector3(x, 0, -10);
        return camera.AddComponent<Camera>();
    }
}
