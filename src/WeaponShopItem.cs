/// <summary>
/// A weapon for sale; owned and equipped come from the player's weapons.
/// </summary>
public class WeaponShopItem : CommonShopItem
{
    public bool IsBought()
    {
        return Singleton.playerInfo.weapons.HasWeapon(id);
    }

    public bool IsEquipped()
    {
        return Singleton.playerInfo.weapons.equipped == id;
    }

    public override void SetupShopPlate(CommonShopItemPlate plate)
    {
        base.SetupShopPlate(plate);
        plate.SetTier(Singleton.data.weapons[id].tier);
    }
}
