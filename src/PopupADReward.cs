/*
 * Shows the "+count" and the small and medium icons for an ad reward type, then hides itself 1.5
 * seconds after OnShow.
 */
using UnityEngine;
using System.Collections;

public class PopupADReward : PopupBase
{
	public UISprite spIconS;
	public UISprite spIconM;
	public UILabel txtCount;

	public class Params : IParam
	{
		public eAD_REWARD_TYPE type;

		public Params(eAD_REWARD_TYPE t)
		{
			type = t;
		}
	}

	public override bool IsKeyClose { get { return false; } }

	void Start()
	{

	}

	protected override void OnShow(IParam obj)
	{
		var type = CAST_PARAM<Params>(obj).type;

		txtCount.text = "+" + GameManager.GetAdsRewardCount(type);
		// Sprite names are built from the reward type's integer value.
		spIconS.spriteName = STR.To("POPUP_AD_REWARD_ICON_S_", (int)type);
		spIconM.spriteName = STR.To("POPUP_AD_REWARD_ICON_M_", (int)type);

		StartCoroutine(coHide());
	}

	protected override void OnHide()
	{
	}

	IEnumerator coHide()
	{
		yield return new WaitForSeconds(1.5f);
		Hide();
	}
}
