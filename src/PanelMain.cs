/*
 * Builds the main lobby screen. Start attaches a click handler to every button; each handler opens
 * a popup, opens a URL or calls SDKManager.GPGS. Start then sets the new-hero badge, the
 * new-kingdom badge and the level and experience bar once. After that, Update reads GameManager
 * every frame to refresh currency, materials, energy, the platform social menu and the selected
 * character's name. The free-coin path runs through PopupADView to EventShowAds, which shows
 * PopupADReward and starts coWaitForReward; that coroutine credits the reward 1.5 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelMain : PanelBase
{
	// Button
	public UIButton btnBattle;

	public UIWidget btnCharacterInfo;
	public UIButton[] btnCharacter;
	public UIButton[] btnCharacterManagerment;
	public UIButton btnCharacterUpgrade;

	public UIButton btnOption;
	public UIButton btnCommunity;
	public UIButton btnFreeCoin;
	public UIButton btnCashShop;
	public UIButton btnKingdomBonus;
	public UISprite btnKingdomInfo;
	public UISprite spNewKingdomInfo;

	public UIButton[] btnAchievement;
	public UIButton[] btnLeadboard;
	public UIButton[] btnMoreGame;

	public UIButton btnSignIn;
	public UIButton btnSignOut;

	public UIWidget btnEnergy;
	public UIButton btnCoin;
	public UIButton btnCash;
	public UIWidget btnMaterial;

	public UISprite spNewHero;

	// UILabel
	public UILabel txtCoin;
	public UILabel txtCash;
	public UILabel txtLevel;
	public UILabel txtExpPer;
	public UIProgressBar barExp;
	public GameObject goEnergyFill;
	public GameObject goEnergyEmpty;
	public UILabel txtEnergyEmtpy;
	public UILabel txtCharacterUpgrade;
	public UILabel txtShowAds;
	public UILabel[] txtMaterial;

	public UILabel txtLevelName;

	// Object
	public GameObject goGameMenuIOS;
	public GameObject goGameMenuGoogleSignIn;
	public GameObject goGameMenuGoogleSignOut;

	/// <summary>
	/// True only until the first free-coin click, so only that first PopupADView opening asks for a
	/// new reward type to be rolled.
	/// </summary>
	bool isFreeAdsRefresh = true;
	List<UIEnergy> mEnergyList = new List<UIEnergy>();

	void Start()
	{
		NGUIExtensions.SetEventOnClick(btnBattle, (go) =>
			{
				PopupManager.ActivePopup<PopupStageSelect1>();
			});

		// Several buttons share one action; opening character select also clears the new-hero
		// badge that UpdateNewHero set.
		foreach (var btn in btnCharacter)
		{
			NGUIExtensions.SetEventOnClick(btn, (go) =>
				{
					NGUIExtensions.SetActive(spNewHero, false);
					PopupManager.ActivePopup<PopupCharacterSelect>();
				});
		}

		foreach (var btn in btnCharacterManagerment)
		{
			NGUIExtensions.SetEventOnClick(btn, (go) =>
				{
					PopupManager.ActivePopup<PopupCharacterSetting>();
				});
		}

		NGUIExtensions.SetEventOnClick(btnCharacterInfo, (go) =>
			{
				PopupManager.ActivePopup<PopupCharacterInfo>();
			});

		NGUIExtensions.SetEventOnClick(btnCharacterUpgrade, (go) =>
			{
				PopupManager.ActivePopup<PopupCharacterUpgrade>();
			});

		NGUIExtensions.SetEventOnClick(btnOption, (go) =>
			{
				PopupManager.ActivePopup<PopupOption>();
			});

		NGUIExtensions.SetEventOnClick(btnMaterial, (go) =>
			{
				PopupManager.ActivePopup<PopupGoodsGuide>();
			});

		NGUIExtensions.SetEventOnClick(btnCommunity, (go) =>
			{
				Application.OpenURL(STR.SYS_URL_COMMUNITY);
			});

		// Each more-game button gets its handler and is then deactivated in the same pass.
		foreach (var btn in btnMoreGame)
		{
			NGUIExtensions.SetEventOnClick(btn, (go) =>
				{
					Application.OpenURL(STR.SYS_URL_MORE_GAME);
				});
			NGUIExtensions.SetActive(btn, false);
		}

		NGUIExtensions.SetEventOnClick(btnSignIn, (go) =>
			{
				SDKManager.GPGS.Login();
			});

		NGUIExtensions.SetEventOnClick(btnSignOut, (go) =>
			{
				SDKManager.GPGS.LogOut();
			});

		NGUIExtensions.SetEventOnClick(btnEnergy, (go) =>
			{
				// No charge popup opens when energy is full.
				if (GameManager.GetEnergy() != GameManager.MAX_ENERGY)
				{
					PopupManager.ActivePopup<PopupADEnergyCharge>();
				}
			});

		foreach (var btn in btnAchievement)
		{
			NGUIExtensions.SetEventOnClick(btn, (go) =>
				{
					SDKManager.GPGS.ShowAchievementsUI();
				});
		}

		foreach (var btn in btnLeadboard)
		{
			NGUIExtensions.SetEventOnClick(btn, (go) =>
				{
					SDKManager.GPGS.ShowLeaderboardUI();
				});
		}

		NGUIExtensions.SetEventOnClick(btnKingdomBonus, (go) =>
			{
				PopupManager.ActivePopup<PopupKingdomBonus>();
			});

		// Opening kingdom info clears the badge that UpdateNewKingdomInfo set.
		NGUIExtensions.SetEventOnClick(btnKingdomInfo, (go) =>
			{
				NGUIExtensions.SetActive(spNewKingdomInfo, false);
				PopupManager.ActivePopup<PopupKingdomInfo>();
			});

		NGUIExtensions.SetEventOnClick(btnFreeCoin, (go) =>
			{
				// PopupADView rolls a new reward type only when the first argument is true, so
				// later clicks reuse the type shown before.
				PopupManager.ActivePopup<PopupADView>(new PopupADView.Params(isFreeAdsRefresh, EventShowAds));
				isFreeAdsRefresh = false;
			});
		// Whether a rewarded video is ready is read only here at Start, not in Update, so the
		// button's visibility is not refreshed later.
		NGUIExtensions.SetActive(btnFreeCoin, SDKManager.ADS.isReadyRewardedVideo);

		NGUIExtensions.SetEventOnClick(btnCash, (go) =>
			{
				PopupManager.ActivePopup<PopupCashShop>(new PopupCashShop.Params(eCASH_SHOP_TYPE.CASH));
			});

		NGUIExtensions.SetEventOnClick(btnCashShop, (go) =>
			{
				PopupManager.ActivePopup<PopupCashShop>(new PopupCashShop.Params(eCASH_SHOP_TYPE.NOR_PACKAGE));
			});

		NGUIExtensions.SetEventOnClick(btnCoin, (go) =>
			{
				PopupManager.ActivePopup<PopupCashShop>(new PopupCashShop.Params(eCASH_SHOP_TYPE.EXCHANGE));
			});

		txtShowAds.text = STR.SYS_UI_BTN_SHOW_ADS;
		txtCharacterUpgrade.text = STR.SYS_UI_BTN_CHARACTER_UPGRADE;

		UpdateNewHero();
		UpdateNewKingdomInfo();
		UpdateAccountInfo();
	}

	/// <summary>
	/// PopupADView calls this with the ad result and the reward type it showed. On Finished, the
	/// button is hidden so the reward can't be asked for again. Failed shows a message, and any
	/// other result does nothing.
	/// </summary>
	void EventShowAds(UnityEngine.Advertisements.ShowResult result, eAD_REWARD_TYPE type)
	{
		switch (result)
		{
		case UnityEngine.Advertisements.ShowResult.Finished:
			NGUIExtensions.SetActive(btnFreeCoin, false);
			PopupManager.ActivePopup<PopupADReward>(new PopupADReward.Params(type));
			StartCoroutine(coWaitForReward(type));
			break;
		case UnityEngine.Advertisements.ShowResult.Failed:
			PopupMessageBox.Show(STR.POPUP_AD_FAIL);
			break;
		}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// The while loop runs at most once; it exists only so break can leave early on a missing row
	/// or zero required exp, keeping exp at 0.
	/// </summary>
	void UpdateAccountInfo()
	{
		txtLevel.text = GameManager.ACCOUNT.accountLevel.ToString();
		float exp = 0;
		while (true)
		{
			Data_AccountLevelRow data = TableManager._DATA_ACCOUNTLEVEL.GetRow(GameManager.ACCOUNT.accountLevel);
			if (data == null)
				break;
			if (data.m_AccountEXP == 0)
				break;
			// For example, 30 exp at a level that needs 120 gives 0.25, which "p0" shows as a
			// percent with no decimals, about 25%.
			exp = GameManager.ACCOUNT.accountExp * 1f / data.m_AccountEXP;
			break;
		}

		txtExpPer.text = exp.ToString("p0");
		barExp.value = exp;
	}

	/// <summary>
	/// The badge turns on when a shop character in the BUY state has a cash price of 0 and a level
	/// requirement at or below the account level. Entries with both level and price 0 are skipped.
	/// </summary>
	void UpdateNewHero()
	{
		bool isNew = false;
		foreach (var data in TableManager._DATA_SHOP_CHARACTER.m_Data.Values)
		{
			// Stops at the first match, because isNew only stays true once it is set.
			if (isNew)
				break;

			if (GameManager.CHARACTER.GetCharacterState(data.m_UniqueIndex) != CCharacter.eSTATE.BUY)
				continue;
			if (data.m_Level == 0 && data.m_CashPrice == 0)
				continue;

			isNew = data.m_Level <= GameManager.ACCOUNT.accountLevel && data.m_CashPrice == 0;
		}

		NGUIExtensions.SetActive(spNewHero, isNew);
	}

	/// <summary>
	/// The bonus row's unique index is compared as a level, so only rows at or below the account
	/// level can light the badge, and only if HaveAccountReward is true.
	/// </summary>
	void UpdateNewKingdomInfo()
	{
		bool isNew = false;

		int accountLevel = GameManager.ACCOUNT.accountLevel;
		foreach (var data in TableManager._DATA_ACCOUNTBONUS.m_Data.Values)
		{
			if (data.m_UniqueIndex > accountLevel)
				continue;
			if (!GameManager.ACCOUNT.HaveAccountReward(data.m_UniqueIndex))
				continue;

			isNew = true;
			break;
		}
		NGUIExtensions.SetActive(spNewKingdomInfo, isNew);
	}

	/// <summary>
	/// Runs every frame, so labels follow GameManager without any change events; base.Update runs
	/// last.
	/// </summary>
	public override void Update()
	{
		UpdateMaterialCount();
		UpdateTotalCash();
		UpdateTotalCoin();
		UpdateEnergy();
		UpdateSocialMenu();
		UpdateCharacterName();

		base.Update();
	}

	void UpdateTotalCash()
	{
		// "N0" adds group separators and no decimals, for example 12345 shows as 12,345 under an
		// English culture.
		txtCash.text = GameManager.ACCOUNT.totalCash.ToString("N0");
	}

	void UpdateTotalCoin()
	{
		txtCoin.text = GameManager.ACCOUNT.totalCoin.ToString("N0");
	}

	void UpdateMaterialCount()
	{
		for (int i = 0; i < txtMaterial.Length; ++i)
		{
			// Material labels map by position to item indices starting at MAT_202, so label 0 shows
			// MAT_202. The order of the labels in txtMaterial must match.
			txtMaterial[i].text = GameManager.GetMaterial(eITEM_INDEX.MAT_202 + i).ToString();
		}
	}

	/// <summary>
	/// On iOS only the iOS menu shows. On Android exactly one of sign-in or sign-out shows,
	/// depending on isLogin. On any other platform all three are hidden.
	/// </summary>
	void UpdateSocialMenu()
	{
		goGameMenuIOS.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);
		goGameMenuGoogleSignIn.SetActive(Application.platform == RuntimePlatform.Android && !SDKManager.GPGS.isLogin);
		goGameMenuGoogleSignOut.SetActive(Application.platform == RuntimePlatform.Android && SDKManager.GPGS.isLogin);
	}

	/// <summary>
	/// Shows either the energy icons or, when energy is 0, a countdown to the next charge.
	/// </summary>
	void UpdateEnergy()
	{
		int energy = GameManager.GetEnergy();

		goEnergyFill.SetActive(energy > 0);
		goEnergyEmpty.SetActive(energy == 0);

		if (energy == 0)
		{
			// The next charge is energyTime plus ENERGY_CHARGE_SECONDS. For example, 10:00:00 plus
			// 300 s, checked at 10:03:20, leaves 1:40 and shows "01:40". Only the Minutes and
			// Seconds parts are printed, so any hours are not shown.
			var time = GameManager.energyTime.AddSeconds(GameManager.ENERGY_CHARGE_SECONDS);
			var diff = time - System.DateTime.Now;
			txtEnergyEmtpy.text = diff.Minutes.ToString("d2") + ":" + diff.Seconds.ToString("d2");
		}
		else
		{
			// The list is filled once, on the first frame with energy, after goEnergyFill has been
			// activated above. This order matters because the default GetComponentsInChildren
			// skips inactive objects.
			if (mEnergyList.Count == 0)
			{
				mEnergyList.AddRange(goEnergyFill.GetComponentsInChildren<UIEnergy>());
			}

			for (int i = 0; i < mEnergyList.Count; ++i)
			{
				// The first energy icons are on and the rest are off; for example, energy 3 with 5
				// icons shows 3 and hides 2.
				mEnergyList[i].Show(i < energy);
			}
		}
	}

	void UpdateCharacterName()
	{
		// Name
		var builder = new System.Text.StringBuilder();
		builder.Append("LV.");
		// The stored level is zero-based and shown plus one, so a stored 0 displays as "LV.1".
		builder.Append(GameManager.CHARACTER.GetCharacterLevel(BattleManager.SELECT_CHARACTER) + 1);
		builder.Append(" ");
		builder.Append(STR.To("SYS_CHARACTER_NAME_", BattleManager.SELECT_CHARACTER));
		txtLevelName.text = builder.ToString();
	}

	/// <summary>
	/// Maps the ad reward type to an item index; any type not listed stays UNKNOWN and grants
	/// nothing.
	/// </summary>
	System.Collections.IEnumerator coWaitForReward(eAD_REWARD_TYPE type)
	{
		var itemIndex = eITEM_INDEX.UNKNOWN;

		switch (type)
		{
		case eAD_REWARD_TYPE.GEM_50:
		case eAD_REWARD_TYPE.GEM_100:
		case eAD_REWARD_TYPE.GEM_150:
			itemIndex = eITEM_INDEX.CASH;
			break;
		case eAD_REWARD_TYPE.GOLD_50:
		case eAD_REWARD_TYPE.GOLD_100:
		case eAD_REWARD_TYPE.GOLD_150:
			itemIndex = eITEM_INDEX.COIN;
			break;
		case eAD_REWARD_TYPE.ITEM_202:
			itemIndex = eITEM_INDEX.MAT_202;
			break;
		case eAD_REWARD_TYPE.ITEM_203:
			itemIndex = eITEM_INDEX.MAT_203;
			break;
		case eAD_REWARD_TYPE.ITEM_204:
			itemIndex = eITEM_INDEX.MAT_204;
			break;
		case eAD_REWARD_TYPE.ITEM_205:
			itemIndex = eITEM_INDEX.MAT_205;
			break;
		}

		var count = GameManager.GetAdsRewardCount(type);

		if (itemIndex != eITEM_INDEX.UNKNOWN)
		{
			// At most 15 flying icons are spawned, but the full count is credited; a count of 50
			// shows 15 icons, the text "50", and then adds 50.
			for (int i = 0; i < Mathf.Min(count, 15); ++i)
			{
				UIMaterialManager.Show(itemIndex, Vector3.zero);
			}

			UIMaterialManager.ShowText(itemIndex, count, 1.5f);
			// The 1.5 s wait matches the ShowText duration and PopupADReward's self-hide, so the
			// material is added after the animation.
			yield return new WaitForSeconds(1.5f);

			GameManager.AddMaterial(itemIndex, count);
			// Only gem (cash) rewards are reported to gem tracking.
			if (itemIndex == eITEM_INDEX.CASH)
			{
				AnalyticsManager.GemTrackingAdd(count, eTRACKING_TYPE.adReward, eTRACKING_ID.watchVideo);
			}
		}
	}

	protected override void OnShow(PanelParam param)
	{
	}

	protected override void OnHide()
	{
	}
}
