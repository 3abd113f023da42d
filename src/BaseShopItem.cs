using System.Xml.Serialization;

/// <summary>
/// Anything the shop lists: an id and the name of its picture under the shop's bundle textures.
/// </summary>
public class BaseShopItem
{
    [XmlAttribute] public string id;
    [XmlAttribute] public string image;
}
