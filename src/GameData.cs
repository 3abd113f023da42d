using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

/// <summary>
/// The game's data file: weapons, the shop and the boxes' contents.
/// </summary>
public class GameData
{
    public class WeaponList : KeyedCollection<string, WeaponData>
    {
        protected override string GetKeyForItem(WeaponData weapon)
        {
            return weapon.id;
        }
    }

    [XmlAttribute] public string startWeapon;
    [XmlArrayItem("weapon")] public WeaponList weapons = new WeaponList();
    public ShopData shop;
    [XmlArrayItem("entry")] public List<BoxData> boxes = new List<BoxData>();
}
