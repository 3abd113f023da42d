/// <summary>
/// The game's shared parts, set by App at start.
/// </summary>
public static class Singleton
{
    public static PlayerInfo playerInfo;
    public static ShopData shopData;
    public static QualitySetter quality;
    public static NUI nui;
    public static GameData data;
}
