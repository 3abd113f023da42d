/*
 * Weapon entry whose id, tier and type serialize as XML attributes.
 */
using System.Xml.Serialization;

public class WeaponData
{
    public enum Type
    {
        Pistol,
        Rifle,
        Shotgun
    }

    [XmlAttribute] public string id;
    [XmlAttribute] public int tier;
    [XmlAttribute] public Type type;
}
