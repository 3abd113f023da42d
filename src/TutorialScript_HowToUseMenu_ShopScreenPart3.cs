/*
 * Tutorial step that polls for an active ShopScreen, then disables and fades every shop plate
 * whose weapon tier is above 1, clears the back-button action and moves to Part4. The scan runs
 * only at the ScreenScanTimeout interval and once loading is ready, so the step waits until the
 * shop is open.
 */
using UnityEngine;

public class TutorialScript_HowToUseMenu_ShopScreenPart3 : TutorialScript
{
    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (Util.DoRarely(this, "WaitForHomeScreen", ScreenScanTimeout) && IsReadyAfterLoading())
        {
            var shopScreen = Singleton.nui.windowManager.FindActiveWindowOfType<ShopScreen>();

            if (shopScreen)
            {
                // Passing true also collects plates on inactive children.
                var plates = shopScreen.gameObject.GetComponentsInChildren<CommonShopItemPlate>(true);

                foreach (var plate in plates)
                {
                    // Tier 0 and 1 weapons stay usable; only higher tiers are locked.
                    if (Singleton.data.weapons[plate.item.id].tier <= 1)
                    {
                        continue;
                    }

                    plate.gameObject.GetComponent<UIBaseButton>().isDisabled = true;

                    var animation = plate.gameObject
                        .AddComponent<UIAnimationAlpha>()
                        .Setup(1, 0.25f, 0.0f, 0.01f, Interpolators.EasingType.Linear);
                    animation.animateChildren = true;
                    animation.destroyOnFinish = false;
                    animation.multiplyOriginal = true;
                    animation.playOnStart = true;
                    animation.Play();

                    plate.gameObject.AddComponent<UITutorialAnimationPlayer>();
                }

                shopScreen.SetBackButtonAction(null);
                Next<TutorialScript_HowToUseMenu_ShopScreenPart4>();
            }
        }
    }
}
