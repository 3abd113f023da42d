/// <summary>
/// Shop plate that inherits all of CommonShopItemPlate's behaviour unchanged.
/// </summary>
public class ConsumableShopItemPlate : CommonShopItemPlate
{

}
