/*
 * Shop plate that shows one CommonShopItem: its name, weapon icon, prices, sale, power, tier,
 * descriptions, status and selection highlight. Awake caches the default sizes and positions of
 * several widgets, and the later setters scale, offset or restore from them. Init unhooks the
 * previous item's onStateChange, binds the new item, lays out the plate by item kind (pack items
 * may widen the name back, box items swap prices for a mystery block), then resets selection and
 * texture and calls RefreshState. RefreshState passes the plate to the item's SetupShopPlate and
 * then fires onStateChange; Update also calls it whenever the sale status flips.
 * PlayAppearAnimation fills _anims with appear animations, and StopAllAnimations stops and clears
 * them.
 */
using System;
using System.Linq;
using Zenmetor.Localization;
using UnityEngine;

public class CommonShopItemPlate : BaseShopItemPlate
{
    /// <summary>
    /// Starts as a no-op delegate so RefreshState can invoke it without a null check.
    /// </summary>
    public Action onStateChange = () => {};

    protected UILabel _nameLabel;
    /// <summary>
    /// Fallback width for the name background; Awake replaces it with nameBack's width when
    /// nameBack is assigned, and Init either restores it or widens from it.
    /// </summary>
    private float _bottomBackDefaultWidth = 432f;
    
    protected UITexture _weaponTexture;
    protected UITexture _mysteryWeaponTexture;
    
    /// <summary>
    /// Captured from _weaponTexture in Awake; ChangeTextureSize multiplies these by its
    /// coefficients, so a coefficient of 1 gives the default size.
    /// </summary>
    private float _defaultTextureWidth;
    private float _defaultTextureHeight;
    private Vector3 _defaultTexturePosition;
    
    /// <summary>
    /// Starts true so that the first "selected = false" in Init differs from the stored value and
    /// runs the deselect fade.
    /// </summary>
    private bool _selected = true;

    public UISprite hexagon;
    public UISprite selection;

    public UISprite sideLineLeft;
    public UISprite sideLineRight;

    public UILabel numberLabel;

    public GameObject timerBlock;
    public ShopTimer timerShop;

    public GameObject pricesBlock;
    public UISprite statusBack;
    public UILabel priceSoftLabel;
    public UILabel statusLabel;
    public UILabel alternativeLabel;

    public UISprite priceHardBack;
    public UILabel priceHardLabel;

    public GameObject saleBlock;
    public UILabel priceHardPrevLabel;
    public UISprite saleBack;
    public UISprite saleLine;
    public UILabel saleLabel;

    public GameObject bottomBlock;
    public UISprite lineCenter;
    public UISprite lineLeft;
    public UISprite nameBack;
    public UISprite tierIcon;
    public UILabel nameLabel;
    public UISprite powerBack;
    public UILabel powerLabel;
    public UITexture miniIcon;

    public GameObject mysteryBottomBlock;
    public UILabel currencytext1;
    public UILabel currencytext2;
    public Color defaultColor;

    public Color emphasizedColor;

    public Color defaultBackColor;

    public Color emphasizedBackColor;

    public GameObject tempBlock;
    public UILabel tempLabel;

    public UISpriteCustom tempBackground;
    
    public GameObject descriptionsBlock;
    public UILabel mainDescription;
    public UILabel defaultDescription;
    /// <summary>
    /// Local Y positions captured in Awake; SetDescriptions puts a label back here when both texts
    /// are present, or at 0 when its partner text is empty.
    /// </summary>
    private float _baseYPosForMainDescription;
    private float _baseYPosForDefaultDescription;

    private Vector2 _selectionScale;
    /// <summary>
    /// _selectionBlink is the alpha animation already on the selection sprite; _selectionAppear is
    /// a second one added in Awake for the fade in and out.
    /// </summary>
    private UIAnimationAlpha _selectionBlink;
    private UIAnimationAlpha _selectionAppear;
    private UIAnimationList _anims = new UIAnimationList(16);
    /// <summary>
    /// Original status back size and position; SetStatusBackBlue and SetStatusBackRed offset from
    /// these rather than from the current values.
    /// </summary>
    private Vector2 _statusBackSize;
    private Vector3 _statusBackPos;
    /// <summary>
    /// Sale status seen on the last check; Update compares it with the item each frame.
    /// </summary>
    private bool _saleIsActive;
    
    public CommonShopItem item { get; private set; }

    public override int GetSelectionPriority()
    {
        // -1 when no item is bound.
        return item == null ? -1 : item.selectionPriority;
    }

    protected override void Awake()
    {
        base.Awake();

        if (mainDescription != null)
        {
            _baseYPosForMainDescription = mainDescription.transform.localPosition.y;
        }

        if (defaultDescription != null)
        {
            _baseYPosForDefaultDescription = defaultDescription.transform.localPosition.y;
        }

        if (nameBack != null)
        {
            _bottomBackDefaultWidth = UIUtil.GetWidth(nameBack);
        }

        _nameLabel = Util.FindChildInHierarchy(gameObject, "NameLabel").GetComponent<UILabel>();
        this.GetComponent<UITexture>(ref _weaponTexture, "WeaponTexture");
        this.GetComponent<UITexture>(ref _mysteryWeaponTexture, "WeaponTextureMystery");
        // The handler reads item when clicked, so it reports whichever item is bound at that
        // moment.
        GetComponent<UIBaseButton>().onClick += () => { if (onClick != null) { onClick(item); } };

        _selectionScale = new Vector2(UIUtil.GetWidth(selection), UIUtil.GetHeight(selection));
        _selectionBlink = selection.gameObject.GetComponent<UIAnimationAlpha>();
        _selectionAppear = selection.gameObject.AddComponent<UIAnimationAlpha>();
        _selectionAppear.multiplyOriginal = false;
        _selectionAppear.destroyOnFinish = false;

        _statusBackSize = new Vector2(UIUtil.GetWidth(statusBack), UIUtil.GetHeight(statusBack));
        _statusBackPos = statusBack.cachedTransform.localPosition;

        _saleIsActive = false;
        
        _defaultTextureWidth = UIUtil.GetWidth(_weaponTexture);
        _defaultTextureHeight = UIUtil.GetHeight(_weaponTexture);
        _defaultTexturePosition = _weaponTexture.transform.localPosition;
    }

    public override void Init(BaseShopItem item_)
    {
        StopAllAnimations();

        // Unhook the previous item so its state changes no longer refresh this plate.
        if (item != null)
        {
            item.onStateChange -= RefreshState;
        }
        
        // item_ must be a CommonShopItem; the name is read from it on the next line.
        item = item_ as CommonShopItem;

        _nameLabel.text = item.name;
        if (item is PackShopItem)
        {
            const int NameBackXPadding = 27;
            // Pack names get 27 units of padding on each side, and the default width is the
            // minimum; e.g. text width 300 gives 354, so 432 is kept, while 420 gives 474.
            var newNameBackWidth = NameBackXPadding * 2 + UIUtil.GetTextSize(_nameLabel).x;
            UIUtil.SetWidth(nameBack, Mathf.Max(newNameBackWidth, _bottomBackDefaultWidth));
        }
        else
        {
            UIUtil.SetWidth(nameBack, _bottomBackDefaultWidth);
        }

        RefreshIcon();
        item.onStateChange += RefreshState;
        
        // Box items hide the price block and show the mystery block and mystery texture instead.
        pricesBlock.gameObject.SetActive(!(item_ is BoxShopItem));
        descriptionsBlock.SetActive(false);
        mysteryBottomBlock.gameObject.SetActive(item_ is BoxShopItem);
        _mysteryWeaponTexture.gameObject.SetActive(item_ is BoxShopItem);

        if (mysteryBottomBlock.gameObject.activeSelf)
        {
            currencytext1.text = UIUtil.ToNGUIString(UIUtil.ScColor) + UIUtil.ScSymbol
                                 + UIUtil.ToNGUIString(Color.white);
            // The first label always shows the soft currency symbol; the second shows the Rp
            // symbol for "hard" boxes and the Hc symbol otherwise, each colored and then reset to
            // white.
            if ((item_ as BoxShopItem).currency == "hard")
            {
                currencytext2.text = UIUtil.ToNGUIString(UIUtil.RpColor) + UIUtil.RpSymbol
                                     + UIUtil.ToNGUIString(Color.white);
            }
            else
            {
                currencytext2.text = UIUtil.ToNGUIString(UIUtil.HcColor) + UIUtil.HcSymbol
                                     + UIUtil.ToNGUIString(Color.white);
            }

            // Valuable box contents the player does not own yet; the first is shown as the mystery
            // image, and if none is left the mystery texture is hidden.
            var boxWeapons = BoxData.AllInBox((item_ as BoxShopItem).id).Where(b => b.IsValuable()).Where(b => !Singleton.playerInfo.weapons.HasWeapon(b.GetItemName()));
            var boxWeapon = boxWeapons.FirstOrDefault();
            
            if (boxWeapon != null)
            {
                var shopItem = Singleton.shopData.GetShopItem(boxWeapon.GetItem());
                var texture = Util.LoadFromResourcesOrBundles<Texture>("Assets/UI/Shop/Textures/Bundles", shopItem.image);
                _mysteryWeaponTexture.mainTexture = texture;
            }
            else
            {
                _mysteryWeaponTexture.gameObject.SetActive(false);
            }
        }

        // Reset the highlight for the newly bound item; this fades out if it was selected.
        selected = false;
        // Restore default texture size and position, undoing any ChangeTextureSize made for a
        // previous item.
        ChangeTextureSize(1, 1, _defaultTexturePosition.x, _defaultTexturePosition.y);
        // Runs last, after the layout reset and subscription, so the item's setup applies on top
        // of the defaults.
        RefreshState();
    }

    void RefreshIcon()
    {
        _weaponTexture.mainTexture = Util.LoadFromResourcesOrBundles<Texture>("Assets/UI/Shop/Textures/Bundles", item.image);
        _weaponTexture.color = Color.white;
    }

    public override void SetNumber(int number)
    {
        if (numberLabel != null)
        {
            numberLabel.text = number.ToString();
        }
    }

    /// <summary>
    /// With isScalePos true, value1 and value2 are width and height coefficients at the default
    /// position; with false, they are X and Y positions at the default size. E.g. (1.2, 0.8, true)
    /// makes the texture 1.2x wide and 0.8x high.
    /// </summary>
    public void ChangeTextureSize(float value1, float value2, bool isScalePos)
    {
        if (isScalePos)
        {
            ChangeTextureSize(value1, value2, _defaultTexturePosition.x, _defaultTexturePosition.y);
        }
        else
        {
            ChangeTextureSize(1f, 1f, value1, value2);
        }
    }
    
    public void ChangeTextureSize(float widthCoef, float heightCoef, float xPos, float yPos)
    {
        if (_weaponTexture != null)
        {
            UIUtil.SetSize(_weaponTexture, _defaultTextureWidth * widthCoef, _defaultTextureHeight * heightCoef);
            Util.SetLocalX(_weaponTexture.transform, xPos);
            Util.SetLocalY(_weaponTexture.transform, yPos);
        }
    }

    public void ChangeTextureColor(Color color)
    {
        if (_weaponTexture != null)
        {
            _weaponTexture.color = color;
        }
    }

    protected override void OnActivate()
    {
        base.OnActivate();
    }

    protected override void OnDeactivate()
    {
        // Unbinds only when an item is set; clearing onClick keeps a reused plate from calling an
        // old handler.
        if (item != null)
        {
            item.onStateChange -= RefreshState;
            item = null;
            onClick = null;
        }
        base.OnDeactivate();
    }

    /// <summary>
    /// Order: the item configures the plate, listeners are told, then the icon is reloaded if it
    /// has no texture yet.
    /// </summary>
    protected virtual void RefreshState()
    {
        item.SetupShopPlate(this);
        onStateChange();
        if (_weaponTexture.mainTexture == null)
        {
            RefreshIcon();
        }
    }
    
    public void SetPower(bool active, int power, int comparePower)
    {
        // Without powerBack the whole block is skipped. Sprite choice: equal power is white,
        // higher is green, lower is red; e.g. 120 against 100 gives green.
        if (powerBack != null)
        {
            lineLeft.gameObject.SetActive(active);
            lineCenter.gameObject.SetActive(active);
            powerBack.gameObject.SetActive(active);
            powerLabel.gameObject.SetActive(active);
            powerLabel.text = Strings.GetStringFormat("Power: {0}", UIUtil.FpSymbol + power);
            powerBack.spriteName = power == comparePower ? "Back_White" : power > comparePower ? "PowerBack_Green" : "PowerBack_Red";
        }
    }
    
    public void SetTier(int tier)
    {
        // A negative tier hides the icon, but SetupTierIcon still receives it.
        tierIcon.gameObject.SetActive(tier >= 0);
        UIUtil.SetupTierIcon(tierIcon, tier);
    }
    
    public void SetStatusBackBlue(bool blue)
    {
        statusBack.spriteName = blue ? "Back_Blue" : "Back_White";
        // Blue grows the back by 30 in each dimension and shifts it 15 left; false restores the
        // cached size and X.
        UIUtil.SetSize(statusBack, _statusBackSize.x + (blue ? 30 : 0), _statusBackSize.y + (blue ? 30 : 0));
        Util.SetLocalX(statusBack.cachedTransform, _statusBackPos.x + (blue ? -15 : 0));
    }

    public void SetDescriptions(string mainDescr, string defDescr)
    {
        // When both texts are empty nothing changes, so the block keeps the state it had (Init
        // hides it).
        if (mainDescr != string.Empty || defDescr != string.Empty)
        {
            descriptionsBlock.SetActive(true);
            mainDescription.text = mainDescr;
            defaultDescription.text = defDescr;
            Util.SetLocalY(defaultDescription.transform, mainDescr == string.Empty ? 0 : _baseYPosForDefaultDescription);
            Util.SetLocalY(mainDescription.transform, defDescr == string.Empty ? 0 : _baseYPosForMainDescription);
        }
    }

    public void SetStatusBackRed(bool red)
    {
        statusBack.spriteName = red ? "PowerBack_Red" : "Back_White";
        // Resets only X; the size set by SetStatusBackBlue is kept.
        Util.SetLocalX(statusBack.cachedTransform, _statusBackPos.x);
    }
    
    public void SetHexagonEnabled(bool enabled)
    {
        SetHexagonEnabled(enabled, 1f);
    }

    public void SetHexagonEnabled(bool enabled, float alpha)
    {
        if (hexagon != null)
        {
            hexagon.gameObject.SetActive(enabled);
            hexagon.alpha = alpha;
        }
    }

    public void SetMiniIcon(Texture icon)
    {
        if (miniIcon != null)
        {
            miniIcon.gameObject.SetActive(icon != null);
            UIUtil.SetTexture(miniIcon, icon);
        }
    }

    void Update()
    {
        if (item != null)
        {
            // True when the item's sale status differs from the stored one; the flag flips and the
            // plate refreshes once per change, polled every frame.
            if (item.IsOnSale() && !_saleIsActive || !item.IsOnSale() && _saleIsActive)
            {
                _saleIsActive = !_saleIsActive;
                RefreshState();
            }
        }
    }

    public void UpdateColor(bool emphasized)
    {
        tempLabel.color = emphasized ? emphasizedColor : defaultColor;
        tempBackground.color = emphasized ? emphasizedBackColor : defaultBackColor;
    }

    public bool selected
    {
        get
        {
            return _selected;
        }
        set
        {
            // No-op when the value is unchanged or selection is missing; in that case _selected is
            // not updated either.
            if (_selected != value && selection != null)
            {
                _selected = value;
                // Fades from 0 up to the blink animation's target alpha when selecting and back to
                // 0 when deselecting, over 0.23 s; the third argument is 1 only when selecting
                // while appear animations play.
                _selectionAppear.Setup(_selected ? 0 : _selectionBlink.to, _selected ? _selectionBlink.to : 0f, _anims.IsPlaying() && _selected ? 1f : 0f, 0.23f, Interpolators.EasingType.Linear);
                _selectionAppear.ForcePlay();
                _selectionBlink.Stop();

                if (_selected)
                {
                    // The blink loop starts only after the fade-in finishes; deselecting clears
                    // the callback so it does not restart.
                    _selectionAppear.onFinish = () => _selectionBlink.Play();
                }
                else
                {
                    _selectionAppear.onFinish = null;
                }
            }
        }
    }

    public override void StopAllAnimations()
    {
        _anims.StopAndClear();
    }

    public override void PlayAppearAnimation(float delay)
    {
        // With advanced UI animations off, the plate is left as it is, with no appear effect.
        if (!Singleton.quality.AdvancedUIAnimations)
        {
            return;
        }
        StopAllAnimations();

        const float startScale = 0.001f;
        const float alphaFrom = 0.01f;
        const float anchorsDuration = 0.4f;
        const float textAppearDelay = 0.3f;
        const float textDistortDelay = 0.4f;
        const float textDuration = 0.4f;

        // The whole plate fades in, children included, except the selection sprite, whose alpha
        // the selection animations drive.
        var alphaAnim = gameObject.AddComponent<UIAnimationAlpha>().Setup(alphaFrom, 1f, 0, delay, Interpolators.EasingType.BackIn);
        alphaAnim.animateChildren = true;
        alphaAnim.multiplyOriginal = true;
        alphaAnim.ExcludeWidget(selection);
        _anims.Add(alphaAnim);

        _anims.Add(nameBack.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(startScale, 1f), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        // Text types in 0.3 s after delay and distorts 0.4 s after delay, each for 0.4 s; e.g.
        // delay 0.5 gives typing from 0.8 to 1.2 and distortion from 0.9 to 1.3.
        _anims.Add(nameLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(nameLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        _anims.Add(powerBack.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(startScale, 1f), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(powerLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(powerLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        _anims.Add(statusBack.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(startScale, 1f), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(statusLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(statusLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        _anims.Add(saleBack.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(startScale, 1f), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(saleLine.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(startScale, 1f), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(saleLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(saleLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(priceHardPrevLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(priceHardPrevLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        // The timer adds its own appear animations to the same list, so they are played and
        // stopped with the rest.
        timerShop.AddAppearAnimations(ref _anims, delay);

        _anims.Add(mainDescription.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(mainDescription.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(defaultDescription.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(defaultDescription.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        _anims.Add(alternativeLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(alternativeLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        _anims.Add(priceHardBack.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(startScale, 1f), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(priceHardLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(priceHardLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        _anims.Add(priceSoftLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + textAppearDelay, textDuration, Interpolators.EasingType.Linear));
        _anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(priceSoftLabel.gameObject)).Setup(delay + textDistortDelay, textDuration, Interpolators.EasingType.Linear));

        _anims.Add(lineCenter.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(1, startScale), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(lineLeft.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(1, startScale), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(sideLineLeft.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(1, startScale), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));
        _anims.Add(sideLineRight.gameObject.AddComponent<UIAnimationScaleRelative>().Setup(new Vector2(1, startScale), Vector2.one, delay, anchorsDuration, Interpolators.EasingType.Linear));

        _anims.Play();
    }
}
