/// <summary>
/// Close-game popup. Its screen is not in this code.
/// </summary>
public class PopupCloseGame : PopupBase
{
}
