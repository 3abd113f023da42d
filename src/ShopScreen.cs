using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The shop window: a type tile per weapon type and a plate per shop item; a clicked type tile
/// leaves only the weapons of its type. A clicked plate becomes the selected one; at first it is the
/// plate of highest selection priority.
/// </summary>
public class ShopScreen : MonoBehaviour
{
    public UIBaseButton backButton;

    private Action _backAction;

    private void Awake()
    {
        _backAction = () => gameObject.SetActive(false);
        backButton.onClick += () => { if (_backAction != null) { _backAction(); } };

        foreach (var type in Singleton.data.weapons.Select(w => w.type).Distinct())
        {
            var tile = ShopPrefabs.Create<WeaponTypePlate>(transform);
            tile.SetType(type);
            tile.SetWidth(300);
            tile.SetSaleBadge(type.ToString());
            tile.onClick = item => Show(tile.GetWeaponType());
        }
        Show(null);
    }

    private void Show(WeaponData.Type? type)
    {
        foreach (var plate in GetComponentsInChildren<BaseShopItemPlate>(true).Where(p => !(p is WeaponTypePlate)))
        {
            Destroy(plate.gameObject);
        }

        var number = 0;
        foreach (var item in Singleton.shopData.items.Where(i => type == null || i is WeaponShopItem && Singleton.data.weapons[i.id].type == type))
        {
            var plate = CreatePlate(item);
            plate.Init(item);
            plate.SetNumber(++number);
            plate.PlayAppearAnimation(number * 0.05f);
            plate.onClick = clicked => Select(plate);
        }

        Select(GetComponentsInChildren<BaseShopItemPlate>(true).OrderByDescending(p => p.GetSelectionPriority()).First());
    }

    private BaseShopItemPlate CreatePlate(BaseShopItem item)
    {
        if (item is IAPShopItem)
        {
            return ShopPrefabs.Create<IAPShopItemPlate>(transform);
        }
        if (item is WeaponShopItem)
        {
            return ShopPrefabs.Create<WeaponShopItemPlate>(transform);
        }
        if (item.GetType() == typeof(CommonShopItem))
        {
            return ShopPrefabs.Create<ConsumableShopItemPlate>(transform);
        }
        return ShopPrefabs.Create<CommonShopItemPlate>(transform);
    }

    private void Select(BaseShopItemPlate selected)
    {
        foreach (var plate in GetComponentsInChildren<CommonShopItemPlate>(true))
        {
            plate.selected = plate == selected;
        }
        var common = selected as CommonShopItemPlate;
        ShopLogger.Instance.Log(20, "Selected " + (common != null ? common.item.id : selected.name));
    }

    /// <summary>
    /// What the back button does; null leaves it doing nothing.
    /// </summary>
    public void SetBackButtonAction(Action action)
    {
        _backAction = action;
    }
}
