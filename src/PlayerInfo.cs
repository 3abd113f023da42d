using System.Collections.Generic;

public class PlayerInfo
{
    /// <summary>
    /// The weapons the player owns and the one equipped; a change raises the shop item's
    /// onStateChange so its tile shows the new status.
    /// </summary>
    public class Weapons
    {
        private readonly List<string> _owned = new List<string>();

        public string equipped { get; private set; }

        public bool HasWeapon(string id)
        {
            return _owned.Contains(id);
        }

        public void Add(string id)
        {
            _owned.Add(id);
            RaiseStateChange(id);
        }

        public void Equip(string id)
        {
            var previous = equipped;
            equipped = id;
            RaiseStateChange(previous);
            RaiseStateChange(id);
        }

        private static void RaiseStateChange(string id)
        {
            var item = Singleton.shopData.GetShopItem(id) as CommonShopItem;
            if (item != null)
            {
                item.onStateChange();
            }
        }
    }

    public readonly Weapons weapons = new Weapons();
}
