/// <summary>
/// Hero setting popup. Its screen is not in this code.
/// </summary>
public class PopupCharacterSetting : PopupBase
{
}
