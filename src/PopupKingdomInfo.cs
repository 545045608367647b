/// <summary>
/// Kingdom info popup. Its screen is not in this code.
/// </summary>
public class PopupKingdomInfo : PopupBase
{
}
