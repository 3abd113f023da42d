using System;
using System.Xml.Serialization;
using Zenmetor.Localization;

/// <summary>
/// A shop item bought with game currency. It writes its price and sale onto the tile that shows it
/// and raises onStateChange when that needs to be done again.
/// </summary>
public class CommonShopItem : BaseShopItem
{
    [XmlAttribute] public string name;
    [XmlAttribute] public string group;
    [XmlAttribute] public int selectionPriority;
    [XmlAttribute] public int price;
    [XmlAttribute] public string currency;
    [XmlAttribute] public int salePercent;
    [XmlAttribute] public DateTime saleStart;
    [XmlAttribute] public DateTime saleEnd;

    [XmlIgnore] public Action onStateChange = () => {};

    public bool IsOnSale()
    {
        return salePercent > 0 && saleStart <= DateTime.Now && DateTime.Now < saleEnd;
    }

    /// <summary>
    /// On sale the price label shows the reduced price, and the sale block the full price, the
    /// percent and the time left.
    /// </summary>
    public virtual void SetupShopPlate(CommonShopItemPlate plate)
    {
        var onSale = IsOnSale();
        plate.priceHardLabel.text = UIUtil.FormatCurrencyString(onSale ? price * (100 - salePercent) / 100 : price, currency, true);
        plate.saleBlock.SetActive(onSale);
        plate.timerBlock.SetActive(onSale);
        if (onSale)
        {
            plate.priceHardPrevLabel.text = UIUtil.FormatCurrencyString(price, currency, true);
            plate.saleLabel.text = Strings.GetStringFormat("-{0}%", salePercent);
            plate.timerShop.endTime = saleEnd;
        }
    }
}
