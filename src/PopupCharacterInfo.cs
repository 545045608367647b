/// <summary>
/// Hero info popup. Its screen is not in this code.
/// </summary>
public class PopupCharacterInfo : PopupBase
{
}
