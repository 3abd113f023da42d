/// <summary>
/// Holds the settings file's name, a bare name with no folder.
/// </summary>
public static class Const
{
    public const string SettingsFileName = "Settings.xml";
}
