/*
 * Either button marks the global terms as accepted and hides the popup; yes turns push alarms on
 * and no turns them off.
 */
using UnityEngine;

public class PopupAccessTermsGlobal : PopupBase
{
	public UIButton btnY;
	public UIButton btnN;

	public UILabel txtMessage;

	public override bool IsKeyClose { get { return false; } }

	void Start()
	{
		txtMessage.text = STR.POPUP_ACCESS_TERMS_GLOBAL;

		NGUIExtensions.SetEventOnClick(btnY, (a) =>
			{
				GameManager.PUSH_ALARM = true;
				GameManager.ACCESS_TERMS_GLOBAL = true;
				Hide();
			});

		NGUIExtensions.SetEventOnClick(btnN, (a) =>
			{
				GameManager.PUSH_ALARM = false;
				GameManager.ACCESS_TERMS_GLOBAL = true;
				Hide();
			});
	}

	protected override void OnShow(IParam param)
	{
	}

	protected override void OnHide()
	{
	}
}
