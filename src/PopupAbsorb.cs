/*
 * Shows fixed info and warning text, closes on cancel, and keeps the EventUpdateUI callback passed
 * in Params when shown.
 */
using System;
using UnityEngine;

public class PopupAbsorb : PopupBase
{
	public UIButton btnBuy;
	public UIButton btnCancel;
	
	public UILabel txtInfo;
	public UILabel txtRemainCount;
	public UILabel txtWarn;

	public class Params : IParam
	{
		public Action EventUpdateUI;

		public Params(Action eve)
		{
			EventUpdateUI = eve;
		}
	}

	protected Params mParams;

	void Start()
	{
		NGUIExtensions.SetEventOnClick(btnCancel, (a) => { Hide(); });
		
		txtInfo.text = STR.POPUP_ABSORB_INFO;
		txtWarn.text = STR.POPUP_ABSORB_WARN;
	}

	protected override void OnShow(IParam param)
	{
		mParams = CAST_PARAM<Params>(param);
	}

	protected override void OnHide()
	{
	}
}
