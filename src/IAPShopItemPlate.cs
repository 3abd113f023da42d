/*
 * Plate for an in-app purchase item that shows amount, price, bonus, corner and top badges, and a
 * loading overlay while the item cannot be bought. Awake finds the child widgets and forwards
 * clicks with the bound item. Init loads the icon and fills the labels. Update polls the item's
 * state each frame and redraws only when it changes, with the first frame forced. It also shows a
 * no-network popup once, guarded by a flag kept on App.
 */
using Zenmetor.Localization;
using UnityEngine;

public class IAPShopItemPlate : BaseShopItemPlate
{
    //parent
    private IAPShopItem _item;
    
    //children
    private UILabel _priceLabel { get { return _button.label1; } }
    private UILabel _bonusLabel { get { return _button.label2; } }
    private UILabel _countLabel;
    private UITexture _icon;
    private UILabel _cornerBadgeLabel;
    private UILabel _topBadgeLabel;

    private bool _isLoading;
    private UITexture _loadingFade;
    private UITexture _loadingCircle;

    /// <summary>
    /// Last state drawn; UpdateState skips work while the item still reports it.
    /// </summary>
    private IAPShopItem.State _cachedState;
    private UIMainButton _button;
    
    /// <summary>
    /// True until the first Update so the first UpdateState runs even if the state matches the
    /// cached default.
    /// </summary>
    private bool _forceUpdate = true;

    protected override void Awake()
    {
        base.Awake();

        this.GetComponent<UILabel>(ref _countLabel, "CountLabel");
        this.GetComponent<UITexture>(ref _icon, "Icon");
        this.GetComponent<UILabel>(ref _cornerBadgeLabel, "BadgeCorner/Label");
        this.GetComponent<UILabel>(ref _topBadgeLabel, "BadgeTop/Label");

        this.GetComponent<UITexture>(ref _loadingFade, "LoadingFade");
        this.GetComponent<UITexture>(ref _loadingCircle, "LoadingCircle");

        _button = GetComponent<UIMainButton>();
        _button.onClick += () =>
        {
            if (onClick != null)
            {
                onClick(_item);
            }
        };

        _cornerBadgeLabel.text = Strings.GetString("MOST\nPOPULAR!");
    }
    
    private void Start()
    {
    }

    public override void Init(BaseShopItem item)
    {
        // item must be an IAPShopItem; its image is read on the next line.
        _item = item as IAPShopItem;

        _icon.mainTexture = Util.LoadFromResourcesOrBundles<Texture>("Assets/UI/Shop/Textures/Bundles", _item.image);
        UpdateData();
    }

    private void ShowLoading()
    {
        _isLoading = true;
        _loadingFade.gameObject.SetActive(true);
        _loadingCircle.gameObject.SetActive(true);
        // UpdateData rewrites the price once the item becomes available.
        _priceLabel.text = Strings.GetString("Loading...");
    }

    private void HideLoading()
    {
        _isLoading = false;
        _loadingFade.gameObject.SetActive(false);
        _loadingCircle.gameObject.SetActive(false);
    }

    private void UpdateData()
    {
        _countLabel.text = UIUtil.FormatCurrencyString(_item.amount, _item.currency, true);
        _priceLabel.text = _item.GetPriceAsString();
        // A bonus of zero or less leaves the label empty.
        _bonusLabel.text = _item.bonusPercent > 0 ? Strings.GetStringFormat("{0}% MORE FREE", _item.bonusPercent) : string.Empty;

        var isSpecial = _item.mostPopular || _item.availableOnlyIfFirst;
        _cornerBadgeLabel.cachedTransform.parent.gameObject.SetActive(isSpecial);
        Util.SetLocalX(_countLabel.cachedTransform, isSpecial ? 100 : 0); // небольшой дополнительный костыль чтобы красивее было
        // mostPopular takes priority over the one-time offer text.
        _cornerBadgeLabel.text = Strings.GetString(_item.mostPopular ? "MOST POPULAR" : _item.availableOnlyIfFirst ? "ONE TIME OFFER" : string.Empty);

        var isDiscount = _item.discountPercent > 0;
        _topBadgeLabel.cachedTransform.parent.gameObject.SetActive(isDiscount);
        if (isDiscount)
        {
            _topBadgeLabel.text = Strings.GetStringFormat("{0}% OFF", _item.discountPercent);
        }
    }

    private void UpdateState(bool force)
    {
        if (_item == null)
        {
            return;
        }

        if (_cachedState == _item.state && !force)
        {
            return; // whether there is no need to update anything
        }

        _cachedState = _item.state;

        switch (_cachedState)
        {
            case IAPShopItem.State.AvailableForPurchase:
                HideLoading();
                UpdateData();
                break;
            // Both states other than AvailableForPurchase show the loading overlay.
            case IAPShopItem.State.Undefined:
                ShowLoading();
                break;
            case IAPShopItem.State.UnavailableForPurchase:
                ShowLoading();
                break;
        }
    }

    private void Update()
    {
        // Shown only while a plate has an item, and only until the App flag is set.
        if (_item != null && App.Instance.GetNetworkReachability() == NetworkReachability.NotReachable && !App.NoNetworkWarningWasShown)
        {
            Singleton.nui.ShowIAPNoNetworkPopup();
            App.NoNetworkWarningWasShown = true;
        }

        if (_loadingCircle.gameObject.activeSelf)
        {
            // Turns in 30-degree steps: gameTime*12 is truncated and then multiplied by 30, giving
            // 12 steps and one full turn per second; e.g. gameTime 0.25 gives -90 degrees.
            _loadingCircle.cachedTransform.localRotation = Quaternion.Euler(0f, 0f, (int) (-TimeControl.gameTime * 360 / 30) * 30);
        }

        // Forced only on the first frame, then only state changes trigger a redraw.
        UpdateState(_forceUpdate);
        _forceUpdate = false;
    }
}
