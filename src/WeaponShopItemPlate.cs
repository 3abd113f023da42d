/*
 * Weapon plate that writes an ownership status into the soft price label before the common refresh
 * runs.
 */
using Zenmetor.Localization;
using UnityEngine;

public class WeaponShopItemPlate : CommonShopItemPlate
{
    private UILabel _powerLabel;

    /// <summary>
    /// Hides the inherited item property; Init sets this one, then base.Init sets the base one.
    /// </summary>
    public WeaponShopItem item { get; private set; }

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Init(BaseShopItem item)
    {
        this.item = item as WeaponShopItem;
        base.Init(item);
    }

    protected override void RefreshState()
    {
        if (item.IsEquipped())
        {
            priceSoftLabel.text = "Equipped";
        }
        else if (item.IsBought())
        {
            priceSoftLabel.text = "Bought";
        }
        else
        {
            // Neither equipped nor bought.
            priceSoftLabel.text = ".......";
        }

        // Runs after the label is set, so the base refresh and item setup see it.
        base.RefreshState();
    }
}
