/// <summary>
/// Tutorial step kinds NormalTap, Chain and LongPress, numbered 0 to 2.
/// </summary>
public enum TutorialStepTypes
{
    NormalTap,
    Chain,
    LongPress,
}
