/// <summary>
/// The step after the Chicken fires its machine gun; its content is not part of this code.
/// </summary>
public class TutorialScript_HowToPlayPart2_ED209ErrorPart5 : TutorialScript
{
}
