/// <summary>
/// A button with two labels, which ShopPrefabs builds as children Label1 and Label2.
/// </summary>
public class UIMainButton : UIBaseButton
{
    public UILabel label1;
    public UILabel label2;
}
