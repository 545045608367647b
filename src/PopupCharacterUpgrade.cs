/// <summary>
/// Hero upgrade popup. Its screen is not in this code.
/// </summary>
public class PopupCharacterUpgrade : PopupBase
{
}
