/// <summary>
/// Materials guide popup. Its screen is not in this code.
/// </summary>
public class PopupGoodsGuide : PopupBase
{
}
