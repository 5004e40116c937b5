using System;
using System.IO;
using ParkingGame.Gameplay;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host for the tests: a fresh scene, objects with a component, frames, and what was printed.
/// </summary>
static class Scene
{
    public static void New()
    {
        EngineHost.UnloadScene();
        PlayerPrefs.DeleteAll();
        ScreenTapInput.Instance = null;
        CheckPointCounter.instance = null;
    }

    public static T Add<T>(string name, Component parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        return gameObject.AddComponent<T>();
    }

    // A level's GameManager and the player's vehicle, with its body and collider on the Vehicle layer.
    public static Vehicle Level()
    {
        Add<GameManager>("GameManager");
        Vehicle vehicle = Add<Vehicle>("Vehicle");
        vehicle.gameObject.layer = LayerMask.NameToLayer("Vehicle");
        vehicle.gameObject.AddComponent<Rigidbody>();
        vehicle.gameObject.AddComponent<BoxCollider>();
        return vehicle;
    }

    public static void Run(float seconds, float step = 0.1f)
    {
        for (int i = (int)Math.Round(seconds / step); i > 0; i--)
        {
            EngineHost.Frame(step);
        }
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
