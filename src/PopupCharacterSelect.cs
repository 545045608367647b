/// <summary>
/// Hero select popup. Its screen is not in this code.
/// </summary>
public class PopupCharacterSelect : PopupBase
{
}
