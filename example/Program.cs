// Unity's part of the start, and no more: the first scene (an object with App), the app store's
// catalogue, the frames, one click on a plate; then it prints what each plate of the shop shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

new GameObject("App").AddComponent<App>();
AppStore.Fill(new Dictionary<string, string> { { "gems_small", "$0.99" }, { "gems_large", "$9.99" } });
for (var frame = 0; frame < 120; frame++)
{
    Host.Step();
}

var shop = Singleton.nui.windowManager.FindActiveWindowOfType<ShopScreen>();
var plates = shop.GetComponentsInChildren<BaseShopItemPlate>(false);
plates.OfType<WeaponShopItemPlate>().Last().gameObject.SendMessage("OnClick");
Host.Step();

foreach (var plate in plates)
{
    var labels = plate.GetComponentsInChildren<UILabel>(false).Where(l => l.text != string.Empty);
    var common = plate as CommonShopItemPlate;
    Console.WriteLine("{0}{1}: {2}", plate.GetType().Name, common != null && common.selected ? " (selected)" : string.Empty,
        Regex.Replace(string.Join(" | ", labels.Select(l => l.name + " " + l.text)), @"\[[0-9a-f]{6}\]", string.Empty));
}
