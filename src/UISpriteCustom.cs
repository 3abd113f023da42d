/// <summary>
/// Adds no members, so it behaves as the UISprite it extends.
/// </summary>
public class UISpriteCustom : UISprite
{
}
