/// <summary>
/// Options popup. Its screen is not in this code.
/// </summary>
public class PopupOption : PopupBase
{
}
