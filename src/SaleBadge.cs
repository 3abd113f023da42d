using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shows the badge while an item of the given shop groups is on sale.
/// </summary>
public class SaleBadge : MonoBehaviour
{
    public UISprite saleBadge;

    private List<string> _groups = new List<string>();

    public void Init(List<string> groups)
    {
        _groups = groups;
        Update();
    }

    private void Update()
    {
        saleBadge.gameObject.SetActive(Singleton.shopData.items.OfType<CommonShopItem>().Any(i => _groups.Contains(i.group) && i.IsOnSale()));
    }
}
