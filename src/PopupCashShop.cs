/// <summary>
/// Cash shop. Its screen is not in this code; it keeps the shop type it was opened with.
/// </summary>
public class PopupCashShop : PopupBase
{
	public class Params : IParam
	{
		public eCASH_SHOP_TYPE type;

		public Params(eCASH_SHOP_TYPE t)
		{
			type = t;
		}
	}

	protected Params mParams;

	protected override void OnShow(IParam param)
	{
		mParams = CAST_PARAM<Params>(param);
	}
}
