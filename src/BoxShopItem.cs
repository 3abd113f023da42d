/// <summary>
/// A mystery box; its id names the box in BoxData, its currency is "hard" or another.
/// </summary>
public class BoxShopItem : CommonShopItem
{
}
