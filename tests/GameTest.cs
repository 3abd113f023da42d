/*
 * Base for the xUnit game tests. Its constructor destroys the objects of every running script left
 * by an earlier test, points the save folder at a new temporary directory, marks the network
 * reachable and adds App to a fresh object. Helpers then reach the open shop window, a plate by
 * item id and a child component by slash path, run frames through Host.Step and capture console
 * output. Tests share the stub's static state, so parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the program does, on an empty scene, with its own data folder.
/// </summary>
public abstract class GameTest
{
    protected readonly App app;

    protected GameTest()
    {
        // MonoBehaviour.all is static, so without this the last test's shop and app would keep
        // receiving frames.
        foreach (var behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            UnityEngine.Object.Destroy(behaviour.gameObject);
        }
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        app = new GameObject("App").AddComponent<App>();
    }

    protected static ShopScreen Shop
    {
        get { return Singleton.nui.windowManager.FindActiveWindowOfType<ShopScreen>(); }
    }

    protected static T Plate<T>(string id) where T : CommonShopItemPlate
    {
        return Shop.GetComponentsInChildren<T>(true).First(p => p.item.id == id);
    }

    protected static T Child<T>(Component parent, string path)
    {
        var found = default(T);
        parent.GetComponent(ref found, path);
        return found;
    }

    protected static void Frames(int count, float deltaTime = 1f / 60f)
    {
        for (var i = 0; i < count; i++)
        {
            Host.Step(deltaTime);
        }
    }

    protected static string Output(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        // The old writer comes back in finally, so a failing action cannot leave the console
        // captured for later tests.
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
