/*
 * Checks app-level behaviour started by GameTest's App object: the shop built from its data file,
 * the quality profile and shader LOD per device, level and quality index, saved and derived
 * settings, drag damping on rigidbody hits, alpha-additive material values, the shop logger's
 * threshold and two tutorial steps that replace themselves on the same object. Each test drives
 * the stub host directly, with SendMessage for clicks and contacts and Host.Step or Frames for
 * time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Zenmetor.SoundManager;

public class AppTests : GameTest
{
    [Fact]
    public void StartOpensTheShopFromTheDataFile()
    {
        // CommonShopItemPlate and its weapon, consumable and box subclasses are counted here; only
        // the three category tiles are left out, so every data item has one plate.
        Assert.Equal(Singleton.shopData.items.Count, Shop.GetComponentsInChildren<BaseShopItemPlate>(true).Count(p => !(p is WeaponTypePlate)));
        Assert.Equal(3, Shop.GetComponentsInChildren<WeaponTypePlate>(true).Length);
        // Inactive plates are included, so all eight item plates show up in scene order before any
        // category is chosen.
        Assert.Equal(new[] { "Pistol", "Revolver", "Magnum", "Assault rifle", "Shotgun", "Starter pack: revolver, medkits and ammo", "Medkit", "Weapon box" },
            Shop.GetComponentsInChildren<CommonShopItemPlate>(true).Select(p => p.nameLabel.text));
        Assert.Equal(2, Shop.GetComponentsInChildren<IAPShopItemPlate>(true).Length);
        Assert.Equal("Home", Loader.loadedLevel);
        Assert.NotNull(app.GetComponent<Settings>());
    }

    [Fact]
    public void QualitySetterPicksTheProfileAndShaderLevels()
    {
        var loader = app.GetComponent<Loader>();
        // On the default test device the setter picks AndroidHigh, 120 frames per second and a
        // 0.025 s physics step without post effects; shader LOD is 600 at home and 500 once a
        // level is loaded.
        Assert.Equal("AndroidHigh", QualitySettings.names[QualitySettings.GetQualityLevel()]);
        Assert.Equal(120, Application.targetFrameRate);
        Assert.Equal(0.025f, Time.fixedDeltaTime);
        Assert.False(Singleton.quality.PostEffects);
        Assert.Equal(600, Shader.globalMaximumLOD);
        loader.LoadLevel("Level1");
        Assert.Equal(500, Shader.globalMaximumLOD);

        // With this device model, the LOD stays at 500 even on the home level, where the default
        // device gets 600. The model is a shared static, so it is put back for later tests.
        var model = SystemInfo.deviceModel;
        SystemInfo.deviceModel = "SAMSUNG-SGH-I337";
        loader.LoadLevel(Loader.HomeLevel);
        Singleton.quality.UpdateQualitySetup();
        Assert.Equal(500, Shader.globalMaximumLOD);
        SystemInfo.deviceModel = model;

        // Quality level 0 (AndroidLow) gives 600 inside a level, while PC&Mac turns post effects
        // on and gives 500 in the same level.
        QualitySettings.SetQualityLevel(0, true);
        Singleton.quality.UpdateQualitySetup();
        loader.LoadLevel("Level1");
        Assert.Equal(600, Shader.globalMaximumLOD);
        QualitySettings.SetQualityLevel(System.Array.IndexOf(QualitySettings.names, "PC&Mac"), true);
        Singleton.quality.UpdateQualitySetup();
        Assert.True(Singleton.quality.PostEffects);
        Assert.Equal(500, Shader.globalMaximumLOD);
    }

    [Fact]
    public void SettingsKeepDefaultsSaveLoadAndReachTheSoundManager()
    {
        var settings = app.GetComponent<Settings>();
        // Defaults are 1 for sound and 0.5 for music, and the music value already reaches the
        // sound manager when the app starts.
        Assert.Equal(new[] { 1f, 0.5f }, new[] { settings.SoundVolume, settings.MusicVolume });
        Assert.Equal(0.5f, SoundManager.Instance.VolumeMusic);
        Assert.True(settings.Notifications);
        Assert.Equal("en", settings.MainLocale);

        var changes = 0;
        settings.onSettingsChanged += () => changes++;
        settings.MusicVolume = 0.2f;
        Assert.Equal(0.2f, SoundManager.Instance.VolumeMusic);
        // Turning notifications off reaches the notification service and both analytics stubs,
        // seen in the captured console text; the music change and this one each raise
        // onSettingsChanged, so the count is 2.
        var log = Output(() => settings.Notifications = false);
        Assert.Contains("Notifications enabled: False", log);
        Assert.Contains("Kontagent: NOTIFICATION_SETTING_CHANGED DCP", log);
        Assert.Contains("Nanigans: NOTIFICATION_SETTING_CHANGED", log);
        Assert.Equal(2, changes);
        settings.Sensitivity = 2f;
        settings.Save();

        // A new Settings added to a fresh object reads the file saved just before from the same
        // per-test folder.
        var loaded = new GameObject("Loaded").AddComponent<Settings>();
        Assert.Equal(new[] { 0.2f, 2f }, new[] { loaded.MusicVolume, loaded.Sensitivity });
        Assert.False(loaded.Notifications);

        // A file that is not XML gives defaults again, such as music 0.5, instead of failing.
        File.WriteAllText(Path.Combine(StorageManager.PersistentDataPath, Const.SettingsFileName), "not xml");
        Assert.Equal(0.5f, new GameObject("Broken").AddComponent<Settings>().MusicVolume);
    }

    [Fact]
    public void SettingsDeriveControlsAndCameraSensitivity()
    {
        var settings = app.GetComponent<Settings>();
        settings.AutoRotate = true;
        // With default controls and auto-rotate on, hold-to-cover, auto-fire and two-zone controls
        // are on; switching AlternativeControls off swaps to tap-to-cover with auto-snap and also
        // clears AutoRotate.
        Assert.Equal(new[] { true, true, false, false, true, true }, new[] { settings.HoldToCover, settings.AutoFire, settings.TapToCover, settings.AutoSnap, settings.TwoZonesControls, settings.AutoRotate });
        settings.AlternativeControls = false;
        Assert.Equal(new[] { false, true, true, false }, new[] { settings.HoldToCover, settings.TapToCover, settings.AutoSnap, settings.AutoRotate });

        // Slider value to camera sensitivity, compared to five decimal places: 1 gives 1, 2 gives
        // 5, 0.5 gives a third and 0 gives 0.2.
        var sensitivity = new Dictionary<float, float> { { 1f, 1f }, { 2f, 5f }, { 0.5f, 1f / 3f }, { 0f, 0.2f } };
        foreach (var pair in sensitivity)
        {
            settings.Sensitivity = pair.Key;
            Assert.Equal(pair.Value, settings.GetCameraSensitivity(), 5);
        }
    }

    [Fact]
    public void RigidbodyFixerDoublesDragOnHitsAndDecaysToTheOriginal()
    {
        var box = new GameObject("Box");
        var body = box.AddComponent<Rigidbody>();
        body.drag = 1f;
        body.angularDrag = 0.5f;
        box.AddComponent<RigidbodyFixer>();
        // Each contact doubles both drags: 1 to 2 to 4 and 0.5 to 1 to 2.
        box.SendMessage("OnCollisionEnter", new Collision());
        box.SendMessage("OnCollisionEnter", new Collision());
        Assert.Equal(new[] { 4f, 2f }, new[] { body.drag, body.angularDrag });
        // Half a second lowers each value by 1 (4 to 3, 2 to 1); two more seconds bring them back
        // to the stored originals and no lower.
        Host.Step(0.5f);
        Assert.Equal(new[] { 3f, 1f }, new[] { body.drag, body.angularDrag });
        Host.Step(2f);
        Assert.Equal(new[] { 1f, 0.5f }, new[] { body.drag, body.angularDrag });

        // Destroy is immediate in the stub, and the next frame's update removes the fixer along
        // with its body.
        Object.Destroy(body);
        Host.Step();
        Assert.Null(box.GetComponent<RigidbodyFixer>());
    }

    [Fact]
    public void AlphaAdditiveHelperSetsGlowAndAlphaWithCoefficients()
    {
        var effect = new GameObject("Effect");
        var first = new Material(Shader.Find("CKZ2/Alpha Additive"));
        var other = new Material(Shader.Find("Standard"));
        var second = new Material(Shader.Find("CKZ2/Alpha Additive"));
        effect.AddComponent<Renderer>().materials = new[] { first, other };
        var hidden = new GameObject("Hidden");
        hidden.transform.parent = effect.transform;
        hidden.SetActive(false);
        hidden.AddComponent<Renderer>().materials = new[] { second };
        var helper = effect.AddComponent<ShaderHelperAlphaAdditive>();
        helper.glowIntensity = 2f;
        helper.alphaIntensity = 0.5f;
        helper.isDifferentGlow = true;
        helper.glowCoefficient = new List<float> { 0.5f };
        Host.Step();
        // The first matching material gets glow 2×0.5 = 1 and alpha 0.5×0.5 = 0.25; the one on the
        // inactive child still gets the plain 2 and 0.5; the Standard material is never set, so
        // its read gives the stub's 0.
        Assert.Equal(new[] { 1f, 0.25f }, new[] { first.GetFloat("_GlowIntensity"), first.GetFloat("_AlphaIntensity") });
        Assert.Equal(new[] { 2f, 0.5f }, new[] { second.GetFloat("_GlowIntensity"), second.GetFloat("_AlphaIntensity") });
        Assert.Equal(0f, other.GetFloat("_GlowIntensity"));
    }

    [Fact]
    public void ShopLoggerLogsAsShopFromLevel20()
    {
        // Level 20 prints one line tagged [Shop] and level 10 prints nothing; carriage returns are
        // dropped so the line end matches on any platform.
        Assert.Equal("[Shop] bought\n", Output(() => ShopLogger.Instance.Log(20, "bought")).Replace("\r", string.Empty));
        Assert.Equal(string.Empty, Output(() => ShopLogger.Instance.Log(10, "detail")));
    }

    [Fact]
    public void HowToPlayStepMovesOnWhenTheChickenFiresItsMachinegun()
    {
        var chicken = new GameObject("Chicken").AddComponent<Chicken>();
        var tutorial = new GameObject("Tutorial");
        tutorial.AddComponent<TutorialScript_HowToPlayPart2_ED209ErrorPart4>();
        // The step stays on for two frames while the chicken is not firing, then one frame after
        // firing starts it swaps part 4 for part 5 on the same object.
        Frames(2);
        Assert.NotNull(tutorial.GetComponent<TutorialScript_HowToPlayPart2_ED209ErrorPart4>());
        chicken.shootingWithMachinegun = true;
        Frames(1);
        Assert.Null(tutorial.GetComponent<TutorialScript_HowToPlayPart2_ED209ErrorPart4>());
        Assert.NotNull(tutorial.GetComponent<TutorialScript_HowToPlayPart2_ED209ErrorPart5>());
    }

    [Fact]
    public void HowToUseMenuStepLocksTilesAboveTierOneAndTheBackButton()
    {
        // Opening the pistol category leaves three weapon plates; within two frames part 3 moves
        // on to part 4, which disables and fades to 0.25 alpha only the third plate and puts the
        // tutorial animation on it.
        Shop.GetComponentsInChildren<WeaponTypePlate>(true).First(t => t.GetWeaponType() == WeaponData.Type.Pistol).gameObject.SendMessage("OnClick");
        var tutorial = new GameObject("Tutorial");
        tutorial.AddComponent<TutorialScript_HowToUseMenu_ShopScreenPart3>();
        Frames(2);
        Assert.NotNull(tutorial.GetComponent<TutorialScript_HowToUseMenu_ShopScreenPart4>());
        Assert.Null(tutorial.GetComponent<TutorialScript_HowToUseMenu_ShopScreenPart3>());

        var plates = Shop.GetComponentsInChildren<CommonShopItemPlate>(true);
        Assert.Equal(new[] { false, false, true }, plates.Select(p => p.GetComponent<UIBaseButton>().isDisabled));
        Assert.Equal(new[] { 1f, 1f, 0.25f }, plates.Select(p => p.nameLabel.alpha));
        Assert.NotNull(plates[2].GetComponent<UITutorialAnimationPlayer>());

        // The back button is locked during this step, so the shop window stays open and active.
        Shop.backButton.gameObject.SendMessage("OnClick");
        Assert.NotNull(Shop);
    }
}
