using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// A pack of currency bought with real money. Its state and price come from the app store's answer.
/// </summary>
public class IAPShopItem : BaseShopItem
{
    public enum State
    {
        Undefined,
        AvailableForPurchase,
        UnavailableForPurchase
    }

    [XmlAttribute] public int amount;
    [XmlAttribute] public string currency;
    [XmlAttribute] public int bonusPercent;
    [XmlAttribute] public bool mostPopular;
    [XmlAttribute] public bool availableOnlyIfFirst;
    [XmlAttribute] public int discountPercent;

    [XmlIgnore] public State state;
    private string _price;

    public string GetPriceAsString()
    {
        return _price ?? string.Empty;
    }

    /// <summary>
    /// Asks the store for these products; each turns purchasable at the store's price, or
    /// unavailable when the store does not sell it.
    /// </summary>
    public static void RequestStates(IEnumerable<IAPShopItem> items)
    {
        var list = items.ToList();
        AppStore.RequestProducts(list.Select(i => i.id), prices =>
        {
            foreach (var item in list)
            {
                item.state = prices.TryGetValue(item.id, out item._price) ? State.AvailableForPurchase : State.UnavailableForPurchase;
            }
        });
    }
}
