using System.IO;
using System.Linq;
using UnityEngine;
using Zenmetor.SoundManager;

/// <summary>
/// The game's first object. Its Awake is the start: the data, the player, the sound manager before
/// the settings that set its volumes, the loader and quality, the UI and the shop over the home level.
/// </summary>
public class App : MonoBehaviour
{
    public static App Instance { get; private set; }

    /// <summary>
    /// Set once the no-network popup has been shown, so it shows once a run.
    /// </summary>
    public static bool NoNetworkWarningWasShown;

    public NetworkReachability GetNetworkReachability()
    {
        return Application.internetReachability;
    }

    private void Awake()
    {
        Instance = this;
        Singleton.data = (GameData)StorageManager.ReadXmlFromLocation(Path.Combine(Application.dataPath, "Data/GameData.xml"), typeof(GameData));
        Singleton.shopData = Singleton.data.shop;
        IAPShopItem.RequestStates(Singleton.shopData.items.OfType<IAPShopItem>());
        Singleton.playerInfo = new PlayerInfo();
        Singleton.playerInfo.weapons.Add(Singleton.data.startWeapon);
        Singleton.playerInfo.weapons.Equip(Singleton.data.startWeapon);

        gameObject.AddComponent<SoundManager>();
        gameObject.AddComponent<Settings>();
        var loader = gameObject.AddComponent<Loader>();
        Singleton.quality = gameObject.AddComponent<QualitySetter>();
        Singleton.quality.Init(loader);
        loader.LoadLevel(Loader.HomeLevel);

        Singleton.nui = ShopPrefabs.Create<NUI>(null);
        ShopPrefabs.Create<ShopScreen>(Singleton.nui.windowManager.transform);
    }
}
