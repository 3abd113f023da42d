/*
 * Checks the shop tiles built at start: what each kind of plate shows for its item, how it follows
 * later changes to that item or to the player's weapons, and what its styling calls do to its
 * widgets. Plates are found by item id through GameTest.Plate, clicks arrive as
 * SendMessage("OnClick"), and animations, sales and store answers advance through Frames, so sizes
 * rest on the stub's 16-unit character advance and its default 100 widget size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void CommonTileShowsItemGrowsPackNameAndFollowsOnlyItsItem()
    {
        var plate = Plate<CommonShopItemPlate>("starter_pack");
        var pack = (CommonShopItem)plate.item;
        Assert.Equal("Starter pack: revolver, medkits and ammo", plate.nameLabel.text);
        Assert.Equal("starter_pack", Child<UITexture>(plate, "WeaponTexture").mainTexture.name);
        // The NGUI colour tag [ffffff] sits between the currency sign and the amount, so the tests
        // match only the end of the text.
        Assert.EndsWith("♦[ffffff]150", plate.priceHardLabel.text);
        Assert.False(plate.saleBlock.activeSelf);
        // The name has 40 characters, so its printed width is 40×16 = 640 and the back is 640 plus
        // 27 on each side, 694.
        Assert.Equal(27 * 2 + 40 * UILabel.CharacterAdvance, plate.nameBack.width);

        pack.price = 99;
        // Changing the item and raising its onStateChange refreshes the shown price at once.
        pack.onStateChange();
        Assert.EndsWith("99", plate.priceHardLabel.text);

        var medkit = (CommonShopItem)Singleton.shopData.GetShopItem("medkit");
        // After re-Init with the medkit, the pack's later price change leaves the label on the
        // medkit's 50. The six-character name would need only 6×16+54 = 150, yet the back is 432
        // wide.
        plate.Init(medkit);
        Assert.Equal(432, plate.nameBack.width);
        pack.price = 1;
        pack.onStateChange();
        Assert.EndsWith("$[ffffff]50", plate.priceHardLabel.text);
    }

    [Fact]
    public void BoxTileShowsCurrenciesAndFirstValuableWeaponThePlayerLacks()
    {
        var plate = Plate<CommonShopItemPlate>("weapon_box");
        var mystery = Child<UITexture>(plate, "WeaponTextureMystery");
        Assert.False(plate.pricesBlock.activeSelf);
        Assert.Contains(UIUtil.ScSymbol, plate.currencytext1.text);
        Assert.Contains(UIUtil.RpSymbol, plate.currencytext2.text);
        // The player starts without the rifle, so the mystery picture shows it; once the rifle is
        // owned and the currency is tokens, the next Init shows the shotgun and the hard currency
        // sign.
        Assert.Equal("rifle", mystery.mainTexture.name);

        Singleton.playerInfo.weapons.Add("rifle");
        ((BoxShopItem)plate.item).currency = "tokens";
        plate.Init(plate.item);
        Assert.Equal("shotgun", mystery.mainTexture.name);
        Assert.Contains(UIUtil.HcSymbol, plate.currencytext2.text);

        Singleton.playerInfo.weapons.Add("shotgun");
        plate.Init(plate.item);
        // With both owned, no weapon is left to show and the mystery picture is hidden.
        Assert.False(mystery.gameObject.activeSelf);
    }

    [Fact]
    public void ClickedTileFadesInThenBlinksAndTheOtherFadesOut()
    {
        var pistol = Plate<CommonShopItemPlate>("pistol");
        var revolver = Plate<CommonShopItemPlate>("revolver");
        Assert.True(revolver.selected);

        pistol.gameObject.SendMessage("OnClick");
        Assert.True(pistol.selected);
        Assert.False(revolver.selected);
        // Fourteen frames at 1/60 s is about 0.23 s, by which time the clicked selection has faded
        // in to 0.8 and the other is fully out; ten frames later the blink has it between 0.3 and
        // 0.7.
        Frames(14);
        Assert.Equal(0.8f, pistol.selection.alpha, 3);
        Assert.Equal(0f, revolver.selection.alpha);
        Frames(10);
        Assert.InRange(pistol.selection.alpha, 0.3f, 0.7f);
    }

    [Fact]
    public void TileAppearsOnlyAtAdvancedUIQuality()
    {
        var plate = Plate<CommonShopItemPlate>("medkit");
        // At the default quality this call changes nothing shown, so the name stays.
        plate.PlayAppearAnimation(0.1f);
        Assert.Equal("Medkit", plate.nameLabel.text);

        Singleton.quality.AdvancedUIAnimations = true;
        // With advanced animations the tile starts with no text, a back scaled to 0.001 and a
        // hexagon at 0.01 alpha; sixty frames, one second, restore all three and leave no
        // distortion on the label material.
        plate.PlayAppearAnimation(0.1f);
        Assert.Equal(string.Empty, plate.nameLabel.text);
        Assert.Equal(0.001f, plate.nameBack.transform.localScale.x, 4);
        Assert.Equal(0.01f, plate.hexagon.alpha, 3);
        Frames(60);
        Assert.Equal("Medkit", plate.nameLabel.text);
        Assert.Equal(1f, plate.nameBack.transform.localScale.x);
        Assert.Equal(1f, plate.hexagon.alpha, 3);
        Assert.Equal(0f, plate.nameLabel.material.GetFloat("_Distortion"));
    }

    [Fact]
    public void StylingCallsChangeTheTile()
    {
        var plate = Plate<CommonShopItemPlate>("revolver");
        // Equal power gives the white back, higher green and lower red, and a false first argument
        // hides the number.
        plate.SetPower(true, 10, 10);
        Assert.Equal("Back_White", plate.powerBack.spriteName);
        Assert.Equal("Power: " + UIUtil.FpSymbol + "10", plate.powerLabel.text);
        plate.SetPower(true, 12, 10);
        Assert.Equal("PowerBack_Green", plate.powerBack.spriteName);
        plate.SetPower(false, 8, 10);
        Assert.Equal("PowerBack_Red", plate.powerBack.spriteName);
        Assert.False(plate.powerLabel.gameObject.activeSelf);

        Assert.Equal("Tier1", plate.tierIcon.spriteName);
        plate.SetTier(-1);
        Assert.False(plate.tierIcon.gameObject.activeSelf);

        plate.SetStatusBackBlue(true);
        // Blue widens the back from 100 to 130 and shifts it 15 left; red keeps the 130 width but
        // puts it back at 0.
        Assert.Equal(new[] { 130f, -15f }, new[] { plate.statusBack.width, plate.statusBack.transform.localPosition.x });
        plate.SetStatusBackRed(true);
        Assert.Equal(new[] { 130f, 0f }, new[] { plate.statusBack.width, plate.statusBack.transform.localPosition.x });
        Assert.Equal("PowerBack_Red", plate.statusBack.spriteName);
        plate.SetStatusBackBlue(false);
        Assert.Equal(100, plate.statusBack.width);

        plate.SetDescriptions("Fast", string.Empty);
        Assert.True(plate.descriptionsBlock.activeSelf);
        Assert.Equal("Fast", plate.mainDescription.text);
        plate.SetHexagonEnabled(false, 0.5f);
        Assert.Equal(0.5f, plate.hexagon.alpha);
        Assert.False(plate.hexagon.gameObject.activeSelf);
        plate.SetMiniIcon(null);
        Assert.False(plate.miniIcon.gameObject.activeSelf);
        plate.UpdateColor(true);
        Assert.Equal(plate.emphasizedColor, plate.tempLabel.color);
        Assert.Equal(plate.emphasizedBackColor, plate.tempBackground.color);

        var texture = Child<UITexture>(plate, "WeaponTexture");
        // With true, the two numbers scale the 100 by 100 texture to 200 by 50; with false they
        // become its local position and the size is left alone.
        plate.ChangeTextureSize(2f, 0.5f, true);
        Assert.Equal(new[] { 200, 50 }, new[] { texture.width, texture.height });
        plate.ChangeTextureSize(10f, 20f, false);
        Assert.Equal(new[] { 100f, 10f, 20f }, new[] { texture.width, texture.transform.localPosition.x, texture.transform.localPosition.y });
        plate.ChangeTextureColor(new Color(1f, 0f, 0f));
        Assert.Equal(new Color(1f, 0f, 0f), texture.color);
        plate.SetNumber(7);
        Assert.Equal("7", plate.numberLabel.text);
    }

    [Fact]
    public void SaleStartAndEndRefreshTheTile()
    {
        var rifle = Plate<CommonShopItemPlate>("rifle");
        Frames(1);
        // The rifle's sale from the data shows after one frame: 120 less 25% is 90, with 120 kept
        // as the old price.
        Assert.True(rifle.saleBlock.activeSelf);
        Assert.EndsWith("90", rifle.priceHardLabel.text);
        Assert.EndsWith("120", rifle.priceHardPrevLabel.text);
        Assert.Equal("-25%", rifle.saleLabel.text);
        // An end time in the past closes the sale on the next frame and the full 120 comes back.
        rifle.item.saleEnd = DateTime.Now.AddSeconds(-1);
        Frames(1);
        Assert.False(rifle.saleBlock.activeSelf);
        Assert.EndsWith("120", rifle.priceHardLabel.text);

        var revolver = Plate<CommonShopItemPlate>("revolver");
        revolver.item.salePercent = 10;
        revolver.item.saleStart = DateTime.Now.AddSeconds(-1);
        revolver.item.saleEnd = DateTime.Now.AddHours(2);
        Frames(1);
        Assert.True(revolver.saleBlock.activeSelf);
        // A 10% sale that started a second ago gives 810, which is 900 less 10%; one frame later
        // the timer shows just under two hours left.
        Assert.EndsWith("810", revolver.priceHardLabel.text);
        Frames(1);
        Assert.StartsWith("1:59:", revolver.timerShop.timeLabel.text);
    }

    [Fact]
    public void ClickPassesTheItemUntilTheTileIsDeactivated()
    {
        var plate = Plate<CommonShopItemPlate>("medkit");
        var medkit = plate.item;
        BaseShopItem clicked = null;
        plate.onClick = item => clicked = item;
        plate.gameObject.SendMessage("OnClick");
        Assert.Same(medkit, clicked);

        // Deactivating the plate drops its item and handler, so the medkit's later price of 5 is
        // not shown and the label keeps 50.
        plate.gameObject.SetActive(false);
        Assert.Null(plate.item);
        Assert.Null(plate.onClick);
        medkit.price = 5;
        medkit.onStateChange();
        Assert.EndsWith("50", plate.priceHardLabel.text);
    }

    [Fact]
    public void WeaponTileShowsEquippedBoughtOrDots()
    {
        var pistol = Plate<WeaponShopItemPlate>("pistol");
        var revolver = Plate<WeaponShopItemPlate>("revolver");
        Assert.Equal("Equipped", pistol.priceSoftLabel.text);
        Assert.Equal(".......", revolver.priceSoftLabel.text);
        // Owning or equipping a weapon updates the labels without another Init, and equipping the
        // revolver turns the pistol back to Bought.
        Singleton.playerInfo.weapons.Add("revolver");
        Assert.Equal("Bought", revolver.priceSoftLabel.text);
        Singleton.playerInfo.weapons.Equip("revolver");
        Assert.Equal("Equipped", revolver.priceSoftLabel.text);
        Assert.Equal("Bought", pistol.priceSoftLabel.text);
    }

    [Fact]
    public void ConsumableTileIsTheCommonTile()
    {
        var plate = Plate<ConsumableShopItemPlate>("medkit");
        Assert.Equal("Medkit", plate.nameLabel.text);
        Assert.EndsWith("$[ffffff]50", plate.priceHardLabel.text);
    }

    [Fact]
    public void IAPTileLoadsUntilTheStoreSellsIt()
    {
        var plate = Shop.GetComponentsInChildren<IAPShopItemPlate>(true).Last();
        var item = new IAPShopItem { id = "gems_test", image = "gems_large", amount = 500, currency = "hard", bonusPercent = 20, mostPopular = true, discountPercent = 10 };
        var missing = new IAPShopItem { id = "gems_missing", image = "gems_small" };
        plate.Init(item);
        Frames(1);
        var price = plate.GetComponent<UIMainButton>().label1;
        Assert.Equal("Loading...", price.text);
        Assert.True(Child<UITexture>(plate, "LoadingFade").gameObject.activeSelf);
        // The loading circle turns in 30-degree steps, twelve per unit of game time; at gameTime
        // 0.5 that is 30×(int)(−6) = −180 degrees.
        Assert.Equal(-30f * (int)(-TimeControl.gameTime * 12), -Child<UITexture>(plate, "LoadingCircle").transform.localRotation.eulerAngles.z);

        AppStore.Fill(new Dictionary<string, string> { { "gems_test", "$1.99" } });
        // The catalogue is already filled, so AppStore answers straight away and the unsold item
        // is marked unavailable before any frame runs.
        IAPShopItem.RequestStates(new[] { item, missing });
        Assert.Equal(IAPShopItem.State.UnavailableForPurchase, missing.state);
        // One frame later the plate shows the store's price, the 20% bonus, the amount at x 100
        // and both badge texts.
        Frames(1);
        Assert.False(Child<UITexture>(plate, "LoadingCircle").gameObject.activeSelf);
        Assert.Equal("$1.99", price.text);
        Assert.Equal("20% MORE FREE", plate.GetComponent<UIMainButton>().label2.text);
        var count = Child<UILabel>(plate, "CountLabel");
        Assert.EndsWith("♦[ffffff]500", count.text);
        Assert.Equal(100f, count.transform.localPosition.x);
        Assert.Equal("MOST POPULAR", Child<UILabel>(plate, "BadgeCorner/Label").text);
        Assert.Equal("10% OFF", Child<UILabel>(plate, "BadgeTop/Label").text);

        BaseShopItem clicked = null;
        plate.onClick = i => clicked = i;
        plate.gameObject.SendMessage("OnClick");
        Assert.Same(item, clicked);

        // An item the store does not sell shows Loading... again instead of a price.
        plate.Init(missing);
        Frames(1);
        Assert.Equal("Loading...", price.text);
    }

    [Fact]
    public void NoNetworkPopupShowsOncePerRun()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        App.NoNetworkWarningWasShown = false;
        // Three offline frames still give one popup, and the static flag set here keeps it from
        // coming back during this run.
        Frames(3);
        var popups = Singleton.nui.windowManager.GetComponentsInChildren<UILabel>(true).Where(l => l.name == "IAPNoNetworkPopup");
        Assert.Single(popups);
        Assert.True(App.NoNetworkWarningWasShown);
    }

    [Fact]
    public void WeaponTypeTileShowsItsTypeAndSaleAndPassesNull()
    {
        var tiles = Shop.GetComponentsInChildren<WeaponTypePlate>(true);
        var pistols = tiles.First(t => t.GetWeaponType() == WeaponData.Type.Pistol);
        var rifles = tiles.First(t => t.GetWeaponType() == WeaponData.Type.Rifle);
        Assert.Equal("Pistols", pistols.nameLabel.text);
        Assert.Equal("PistolType", pistols.typeIcon.spriteName);
        Assert.Equal(150, pistols.typeIcon.width);
        Assert.False(pistols.saleBadge.saleBadge.gameObject.activeSelf);
        // Only the rifle type has an item on sale, so only its badge is shown.
        Assert.True(rifles.saleBadge.saleBadge.gameObject.activeSelf);

        // A width of 400 sizes the collider to 400 and puts the left line at half of it, −200.
        pistols.SetWidth(400);
        Assert.Equal(400f, pistols.GetComponent<BoxCollider>().size.x);
        Assert.Equal(-200f, pistols.lineLeft.transform.localPosition.x);
        Assert.Equal(140f, pistols.saleBadge.transform.localPosition.x);

        var clicked = new List<BaseShopItem>();
        pistols.onClick += clicked.Add;
        pistols.gameObject.SendMessage("OnClick");
        // A category tile passes null instead of an item, and clicking it narrows the weapon
        // plates to the three pistols.
        Assert.Equal(new BaseShopItem[] { null }, clicked);
        Assert.Equal(new[] { "pistol", "revolver", "magnum" }, Shop.GetComponentsInChildren<CommonShopItemPlate>(true).Select(p => p.item.id));
    }
}
