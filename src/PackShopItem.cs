/// <summary>
/// A bundle of several goods; its tile widens the name back to fit the longer name.
/// </summary>
public class PackShopItem : CommonShopItem
{
}
