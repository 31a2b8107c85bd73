// Stand-in for the Unity engine: the application, log, saved preferences, quality and screen
// settings. No browser, scene or display exists here, so what they would do is printed or kept.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Application
{
    // The page the game runs on; the host sets it.
    public static string absoluteURL = "";
    public static int loadedLevel;

    public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); absoluteURL = url; }
    public static void LoadLevel(int index) { Console.WriteLine("LoadLevel " + index); loadedLevel = index; }
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
    public static void LogError(object message) { Console.WriteLine("Error: " + message); }
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    internal static readonly Dictionary<string, float> prefs = new();

    public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out float v) ? v : defaultValue;
    public static void SetFloat(string key, float value) { prefs[key] = value; }
}

public static class QualitySettings
{
    static int _level;
    public static int GetQualityLevel() => _level;
    public static void SetQualityLevel(int index) { _level = index; }
}

public struct Resolution
{
    public int width, height, refreshRate;
}

public static class Screen
{
    public static int width = 800, height = 600;
    public static bool fullScreen;
    public static Resolution currentResolution = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

    public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0)
    {
        Screen.width = width;
        Screen.height = height;
        fullScreen = fullscreen;
    }
}
