/// <summary>
/// The step after the shop's tiles are limited; its content is not part of this code.
/// </summary>
public class TutorialScript_HowToUseMenu_ShopScreenPart4 : TutorialScript
{
}
