/*
 * Asks whether to watch a rewarded video for a randomly chosen reward. OnShow stores the Params
 * and rolls a new mType only when isRefresh is set; otherwise it keeps the type from this
 * instance's earlier showing. The show button hides the popup first, then plays the ad and passes
 * the result and mType to the caller's EventResult.
 */
using System;
using UnityEngine;

public class PopupADView : PopupBase
{
	public class Params : IParam
	{
		public bool isRefresh;
		public Action<UnityEngine.Advertisements.ShowResult , eAD_REWARD_TYPE> EventResult;

		public Params(bool refresh, Action<UnityEngine.Advertisements.ShowResult , eAD_REWARD_TYPE> eve)
		{
			isRefresh = refresh;
			EventResult = eve;
		}
	}

	public UIButton btnClose;
	public UIButton btnShow;

	public UILabel txtItem;
	public UILabel txtCancel;
	public UILabel txtShow;

	protected eAD_REWARD_TYPE mType;
	protected Params mParams;

	protected CChanceData<eAD_REWARD_TYPE> mChanceData = new CChanceData<eAD_REWARD_TYPE>();

	void Start()
	{
		NGUIExtensions.SetEventOnClick(btnClose, (go) =>
			{
				Hide();
			});

		NGUIExtensions.SetEventOnClick(btnShow, (go) =>
			{
				Hide();

				SDKManager.ADS.ShowRewardedVideo((result) =>
					{
						// Guards against a showing without Params or with a null callback; the
						// result is then dropped.
						if (mParams != null && mParams.EventResult != null)
						{
							mParams.EventResult(result, mType);
						}
					});
			});
		
		txtCancel.text = STR.SYS_UI_BNT_CANCEL;
		txtShow.text = STR.SYS_UI_BNT_SHOW_ADS;
	}

	protected override void OnShow(IParam obj)
	{
		mParams = CAST_PARAM<Params>(obj);
		if (mParams.isRefresh)
		{
			mType = GetRandom();
		}

		var count = GameManager.GetAdsRewardCount(mType);
		// All three placeholders get the same count, so whichever one this type's text contains is
		// filled.
		txtItem.text = STR.To("POPUP_AD_REWARD_", (int)mType)
			.Replace("[#GOLD]", count.ToString())
			.Replace("[#GEM]", count.ToString())
			.Replace("[#MAT]", count.ToString());
	}

	protected override void OnHide()
	{
	}

	eAD_REWARD_TYPE GetRandom()
	{
		// The weight table is filled once, on the first roll. The weights sum to 60, from 10 for
		// GOLD_50 down to 1 for GEM_150.
		if (mChanceData._Count == 0)
		{
			mChanceData.AddData(eAD_REWARD_TYPE.GOLD_50, 10);
			mChanceData.AddData(eAD_REWARD_TYPE.GOLD_100, 8);
			mChanceData.AddData(eAD_REWARD_TYPE.GOLD_150, 5);

			mChanceData.AddData(eAD_REWARD_TYPE.ITEM_202, 7);
			mChanceData.AddData(eAD_REWARD_TYPE.ITEM_203, 7);
			mChanceData.AddData(eAD_REWARD_TYPE.ITEM_204, 7);
			mChanceData.AddData(eAD_REWARD_TYPE.ITEM_205, 7);

			mChanceData.AddData(eAD_REWARD_TYPE.GEM_50, 5);
			mChanceData.AddData(eAD_REWARD_TYPE.GEM_100, 3);
			mChanceData.AddData(eAD_REWARD_TYPE.GEM_150, 1);
		}

		return mChanceData.GetRandom();
	}
}
