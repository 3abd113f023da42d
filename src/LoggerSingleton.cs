using System;

/// <summary>
/// A named logger, one for each subclass, made on first use. Messages below its level are dropped.
/// </summary>
public class LoggerSingleton<T> where T : LoggerSingleton<T>, new()
{
    private static T _instance;
    private static string _name;
    private static int _level;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    public static void SetLoggerName(string name)
    {
        _name = name;
    }

    public static void SetLevel(int level)
    {
        _level = level;
    }

    public void Log(int level, string message)
    {
        if (level >= _level)
        {
            Console.WriteLine("[" + _name + "] " + message);
        }
    }
}
