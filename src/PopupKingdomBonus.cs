/// <summary>
/// Kingdom bonus popup. Its screen is not in this code.
/// </summary>
public class PopupKingdomBonus : PopupBase
{
}
