// Stand-ins for outside code and device services (not rebuilt): pbUtil, the ProtoTiles namespace,
// the analytics services (AStats), the device's local notifications (ANotificationManager) and its
// performance class (AndroidQualitySettings). The services log what they are given.
using System;

public static class pbUtil
{
    public static bool Contains<T>(T[] array, T value) { return Array.IndexOf(array, value) >= 0; }
}

namespace ProtoTiles
{
    /// <summary>The tile library's namespace; the game's settings import it and use nothing from it.</summary>
    internal static class Library { }
}

public static class AStats
{
    public static class Kontagent
    {
        public static void LogEvent(string name, string[] values) { Console.WriteLine("Kontagent: " + name + " " + string.Join(",", values)); }
    }

    public static class Nanigans
    {
        public static void LogEvent(string name, string value) { Console.WriteLine("Nanigans: " + name + " " + value); }
    }
}

public static class ANotificationManager
{
    public static void SetEnabled(bool enabled) { Console.WriteLine("Notifications enabled: " + enabled); }
}

public enum AndroidQuality { Low, Medium, High }

public static class AndroidQualitySettings
{
    /// <summary>The device's class, from its processor count.</summary>
    public static AndroidQuality Quality = Environment.ProcessorCount >= 4 ? AndroidQuality.High
        : Environment.ProcessorCount >= 2 ? AndroidQuality.Medium : AndroidQuality.Low;
}
