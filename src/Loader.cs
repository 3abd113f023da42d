using System;
using UnityEngine;

/// <summary>
/// Loads the levels and tells its listeners the name of each level that has loaded.
/// </summary>
public class Loader : MonoBehaviour
{
    public const string HomeLevel = "Home";

    public static string loadedLevel { get; private set; }

    public event Action<string> onLevelLoaded = delegate
    {
    };

    public void LoadLevel(string level)
    {
        loadedLevel = level;
        onLevelLoaded(level);
    }

    /// <summary>
    /// Every level but the home one is a game level.
    /// </summary>
    public static bool IsGameScene()
    {
        return loadedLevel != HomeLevel;
    }
}
