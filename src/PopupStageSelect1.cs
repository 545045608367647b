/// <summary>
/// Stage select popup. Its screen is not in this code.
/// </summary>
public class PopupStageSelect1 : PopupBase
{
}
