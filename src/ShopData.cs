using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Everything the shop sells, in the order the shop screen shows it.
/// </summary>
public class ShopData
{
    [XmlElement("weapon", typeof(WeaponShopItem))]
    [XmlElement("pack", typeof(PackShopItem))]
    [XmlElement("consumable", typeof(CommonShopItem))]
    [XmlElement("box", typeof(BoxShopItem))]
    [XmlElement("iap", typeof(IAPShopItem))]
    public List<BaseShopItem> items = new List<BaseShopItem>();

    public BaseShopItem GetShopItem(string id)
    {
        return items.Find(i => i.id == id);
    }
}
