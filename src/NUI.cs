using UnityEngine;
using Zenmetor.Localization;

/// <summary>
/// The UI root: the window manager and the popups.
/// </summary>
public class NUI : MonoBehaviour
{
    public WindowManager windowManager;

    public void ShowIAPNoNetworkPopup()
    {
        ShopPrefabs.Create<UILabel>(windowManager.transform, "IAPNoNetworkPopup").text = Strings.GetString("No network connection. Purchases are not available.");
    }
}
