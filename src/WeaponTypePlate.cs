/*
 * Header plate for a weapon type that shows its icon, localized name, side lines and sale badge.
 * It binds no shop item, so clicks report null.
 */
using System;

public class WeaponTypePlate : BaseShopItemPlate
{
    public UISprite typeIcon;
    public UISprite lineLeft;
    public UISprite lineRight;
    public UILabel nameLabel;
    public SaleBadge saleBadge;

    /// <summary>
    /// Null until SetType is called.
    /// </summary>
    private WeaponData.Type? _weaponType;

    protected override void Awake()
    {
        base.Awake();
        GetComponent<UIBaseButton>().onClick += () =>
        {
            if (onClick != null)
            {
                onClick(null);
            }
        };
    }

    public override void Init(BaseShopItem item)
    {
    }

    public void SetWidth(float width)
    {
        // For width w, the lines sit at -w/2 and w/2, the collider is w wide, and the badge sits
        // at (w minus badge width)/2 - 10; e.g. w 400 and badge 80 give 150.
        Util.SetLocalX(lineLeft.cachedTransform, -width / 2);
        Util.SetLocalX(lineRight.cachedTransform, width / 2);
        _collider.size = new UnityEngine.Vector3(width, _collider.size.y, _collider.size.z);

        Util.SetLocalX(saleBadge.transform, (width - UIUtil.GetWidth(saleBadge.saleBadge)) / 2 - 10);
    }

    public void SetType(WeaponData.Type type)
    {
        _weaponType = type;
        typeIcon.spriteName = type.ToString() + "Type";
        // The icon is sized to 1.5 times its sprite size.
        UIUtil.ResizeToSpriteSize(typeIcon, 1.5f);
        nameLabel.text = TypeExtension.ToLocalizedName(type, true);
    }

    public void SetSaleBadge(string groupname)
    {
        saleBadge.Init(new System.Collections.Generic.List<string> { groupname });
    }

    public WeaponData.Type? GetWeaponType()
    {
        return _weaponType;
    }
}
