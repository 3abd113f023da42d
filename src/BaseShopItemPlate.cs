using System;
using UnityEngine;

/// <summary>
/// Base of the shop tiles: shows one shop item and reports a click with it through onClick.
/// </summary>
public class BaseShopItemPlate : MonoBehaviour
{
    public Action<BaseShopItem> onClick;

    protected BoxCollider _collider;

    protected virtual void Awake()
    {
        _collider = GetComponent<BoxCollider>();
    }

    public virtual void Init(BaseShopItem item)
    {
    }

    public virtual void SetNumber(int number)
    {
    }

    public virtual int GetSelectionPriority()
    {
        return -1;
    }

    public virtual void StopAllAnimations()
    {
    }

    public virtual void PlayAppearAnimation(float delay)
    {
    }

    protected virtual void OnActivate()
    {
    }

    protected virtual void OnDeactivate()
    {
    }

    private void OnEnable()
    {
        OnActivate();
    }

    private void OnDisable()
    {
        OnDeactivate();
    }
}
