using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// One entry of a mystery box: an item it can give, and whether that item is a valuable prize.
/// </summary>
public class BoxData
{
    [XmlAttribute] public string box;
    [XmlAttribute] public string item;
    [XmlAttribute] public bool valuable;

    public static IEnumerable<BoxData> AllInBox(string boxId)
    {
        return Singleton.data.boxes.Where(b => b.box == boxId);
    }

    public bool IsValuable()
    {
        return valuable;
    }

    /// <summary>
    /// Weapons are named by their ids.
    /// </summary>
    public string GetItemName()
    {
        return item;
    }

    public string GetItem()
    {
        return item;
    }
}
