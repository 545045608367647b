/*
 * Offers two ways to charge energy. A finished rewarded video adds 1 energy and closes the popup,
 * and a failed one shows a message. Paying ENERGY_PRICE cash after a yes/no prompt fills energy to
 * max. If UseCash returns false, or the ad is skipped, the popup stays open with nothing changed.
 * Gem spending is reported to analytics only after a successful charge.
 */
using UnityEngine;

public class PopupADEnergyCharge : PopupBase
{
	public UIButton btnAds;
	public UIButton btnCash;
	public UIButton btnClose;
	public UILabel txtTitle;
	public UILabel txtPrice;

	void Start()
	{
		NGUIExtensions.SetEventOnClick(btnClose, (go) =>
			{
				Hide();
			});

		NGUIExtensions.SetEventOnClick(btnAds, (go) =>
			{
				SDKManager.ADS.ShowRewardedVideo((result) =>
					{
						switch (result)
						{
						case UnityEngine.Advertisements.ShowResult.Finished:
							GameManager.AddEnergy(1);
							Hide();
							break;
						case UnityEngine.Advertisements.ShowResult.Failed:
							PopupMessageBox.Show(STR.POPUP_AD_FAIL);
							break;
						}
					});
			});

		NGUIExtensions.SetEventOnClick(btnCash, (go) =>
			{
				// The [#CASH] placeholder in the prompt is replaced with the energy price.
				PopupMessageBoxYN.Show(STR.SYS_POPUP_USE_CASH.Replace("[#CASH]", GameManager.ENERGY_PRICE.ToString()),
					(tf) =>
					{
						if (tf)
						{
							if (GameManager.UseCash(GameManager.ENERGY_PRICE))
							{
								GameManager.FullEnergy();
								Hide();
								AnalyticsManager.GemTrackingUse(GameManager.ENERGY_PRICE, eTRACKING_TYPE.energyMax, eTRACKING_ID.energyMax);
							}
						}
					});
			});

		txtTitle.text = STR.SYS_POPUP_ENERGY_CHARGE;
		txtPrice.text = GameManager.ENERGY_PRICE.ToString();
	}

	protected override void OnShow(IParam obj)
	{
	}

	protected override void OnHide()
	{
	}
}
