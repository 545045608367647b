/*
 * Integration tests that drive the game through the Player harness: load a scene, click or go back
 * by object path, wait seconds, then read the screen text or find an object. They also check
 * PlayerPrefs, the console log and static game state. The constructor clears the save and resets
 * shared statics before every test, and the log buffer it installs is what many assertions search.
 * Show turns the screen dump into one object's value, Field reads private state by reflection, and
 * Garrison seeds a save and opens the lobby. Parallel runs are switched off because every test
 * touches the same static PlayerPrefs, Console, LANG variable and manager fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the game does, driven as a player drives it (Player: load, click, back, wait), each from
/// an empty save file, then the rules it rests on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Receives all Console output once the constructor redirects it. Tests search it for log lines
	/// such as "design: PLAY_STEP_title", "OpenURL: …" or "consumeProduct: …". xUnit builds a new
	/// instance per test, so each test sees only its own log.
	/// </summary>
	StringWriter mLog = new StringWriter();

	/// <summary>
	/// Runs before each test. LANG is set to English so texts default to English unless a test
	/// changes it. Ads are set to finish and sign-in is not refused, so only tests that set Failed
	/// or refuse see those paths. Both purchase callbacks are cleared so a handler from one test
	/// cannot fire in another.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(mLog);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Advertisement.showResult = ShowResult.Finished;
		LocalUser.refuse = false;
		SDKManager._EventPurchaseSuccess = null;
		SDKManager._EventPurchaseFail = null;
	}

	/// <summary>
	/// What the object at PATH shows on the screen, or null when it is not shown.
	/// </summary>
	static string Show(string path)
	{
		// Screen lines begin with an object path. A line matches on the exact path or the path
		// followed by a space, so "Popups/PopupADView" does not match the child line
		// "Popups/PopupADView/txtItem". For a line `PanelMain/txtLevel "3"`, the result is `"3"`
		// with its quotes. A matching line with no value gives an empty string, not null, so
		// NotNull checks still pass.
		var line = Player.Screen().Split('\n').FirstOrDefault((l) => l == path || l.StartsWith(path + " "));
		return line == null ? null : line.Substring(path.Length).Trim();
	}

	static object Field(object obj, string name)
	{
		// Only private or protected instance fields are found. GetField returns null for an
		// unknown name, so a misspelled name throws on GetValue.
		return obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
	}

	static void Garrison(params object[] prefs)
	{
		// Arguments alternate key and value, and every value is stored as a string through
		// ToString. Garrison("ENERGY", 3) stores "3" under "ENERGY". An odd count throws on the
		// missing value, and no arguments just loads the lobby on an empty save.
		for (int i = 0; i < prefs.Length; i += 2)
			PlayerPrefs.SetString((string)prefs[i], prefs[i + 1].ToString());
		Player.Load("Garrison");
	}

	[Theory]
	[InlineData("ko_KR.UTF-8", "PopupAccessTerms", "ACCESS_TERMS_KOR")]
	[InlineData("en_US.UTF-8", "PopupAccessTermsGlobal", "ACCESS_TERMS_GLOBAL")]
	public void TitleShowsTheLanguagesTermsAfterTwoSecondsThenTheStartButton(string lang, string terms, string key)
	{
		// LANG picks the Korean or the global terms popup. The popup is absent at 1.5 seconds and
		// present by 3.5 seconds.
		Environment.SetEnvironmentVariable("LANG", lang);
		Player.Load("Title");
		Assert.Contains("design: PLAY_STEP_title", mLog.ToString());
		Player.Wait(1.5f);
		Assert.Null(Show("Popups/" + terms));
		Player.Wait(2);
		Assert.NotNull(Show("Popups/" + terms));
		Assert.Null(Show("PanelTitle/btnStart"));
		// The start button stays hidden while the terms popup is up. Wait(0) lets a frame run so
		// hiding the popup takes effect.
		Player.Find("Popups/" + terms).GetComponent<PopupBase>().Hide();
		Player.Wait(0);
		Assert.NotNull(Show("PanelTitle/btnStart"));

		// Once the language's accepted key is saved, the title skips the popup and shows the start
		// button directly.
		PlayerPrefs.SetInt(key, 1);
		Player.Load("Title");
		Player.Wait(3);
		Assert.Null(Show("Popups/" + terms));
		Assert.NotNull(Show("PanelTitle/btnStart"));
	}

	[Fact]
	public void StartButtonPlaysTheOpeningOnceThenGoesToTheGarrison()
	{
		PlayerPrefs.SetInt("ACCESS_TERMS_GLOBAL", 1);
		Player.Load("Title");
		Player.Wait(2);
		Player.Click("PanelTitle/btnStart");
		Assert.StartsWith("== Opening ==", Player.Screen());
		// The default of 1 shows that the flag was written as 0, so the second press goes straight
		// to the Garrison.
		Assert.Equal(0, PlayerPrefs.GetInt("SHOW_OPENNING", 1));
		Player.Load("Title");
		Player.Wait(2);
		Player.Click("PanelTitle/btnStart");
		Assert.StartsWith("== Garrison ==", Player.Screen());
		Assert.NotNull(Show("PanelMain/txtLevel"));
	}

	[Fact]
	public void KoreanTermsNeedBothTogglesAndSavePushConsent()
	{
		Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
		Player.Load("Title");
		Player.Wait(3);
		Assert.Contains("\"개인정보 처리방침\"", Player.Screen());
		Assert.Contains("\"이용약관\"", Player.Screen());
		// The push toggle starts on. Pressing OK with neither access toggle on, or with only
		// tgAccess0 on, leaves the popup open, and in the second case OK is shown disabled.
		Assert.Equal("[x]", Show("Popups/PopupAccessTerms/tgAccessPush"));
		Player.Click("Popups/PopupAccessTerms/btnOK");
		Player.Click("Popups/PopupAccessTerms/tgAccess0");
		Player.Click("Popups/PopupAccessTerms/btnOK");
		Assert.Equal("[disabled]", Show("Popups/PopupAccessTerms/btnOK"));
		Player.Click("Popups/PopupAccessTerms/tgAccess1");
		// Turning push off saves PUSH_ALARM 0 and unsubscribes OneSignal. After Back the popup is
		// still shown and OK is enabled, because both access toggles are now on.
		Player.Click("Popups/PopupAccessTerms/tgAccessPush");
		Assert.Equal(0, PlayerPrefs.GetInt("PUSH_ALARM", 1));
		Assert.False(OneSignal.subscription);
		Player.Back();
		Assert.Equal("[button]", Show("Popups/PopupAccessTerms/btnOK"));
		Player.Click("Popups/PopupAccessTerms/btnOK");
		Assert.Null(Show("Popups/PopupAccessTerms"));
		Assert.Equal(1, PlayerPrefs.GetInt("ACCESS_TERMS_KOR"));
	}

	[Theory]
	[InlineData("btnY", 1)]
	[InlineData("btnN", 0)]
	public void GlobalTermsAnswerSetsPushAndAccepts(string button, int push)
	{
		Player.Load("Title");
		Player.Wait(3);
		Player.Click("Popups/PopupAccessTermsGlobal/" + button);
		Assert.Null(Show("Popups/PopupAccessTermsGlobal"));
		// The default of -1 tells an unset pref apart from a saved 0.
		Assert.Equal(push, PlayerPrefs.GetInt("PUSH_ALARM", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("ACCESS_TERMS_GLOBAL"));
	}

	[Fact]
	public void LobbyShowsTheSaveFile()
	{
		Garrison("ACCOUNT_LEVEL", 3, "ACCOUNT_EXP", 100, "TOTAL_CASH", 120, "TOTAL_COIN", 450, "MAT_202", 7, "MAT_203", 2,
			"ENERGY", 3, "SELECT_CHARACTER", 2, "CHARACTER_LEVEL_2", 4);
		// The save holds level 3 with 100 exp, 120 gems, 450 coins and materials 202 and 203 at 7
		// and 2.
		Assert.Equal("\"3\"", Show("PanelMain/txtLevel"));
		Assert.Equal("\"" + 0.25f.ToString("p0") + "\"", Show("PanelMain/txtExpPer"));
		Assert.Equal("0.25", Show("PanelMain/barExp"));
		Assert.Equal("\"120\"", Show("PanelMain/txtCash"));
		Assert.Equal("\"450\"", Show("PanelMain/txtCoin"));
		Assert.Equal("\"7\"", Show("PanelMain/txtMaterial[0]"));
		Assert.Equal("\"2\"", Show("PanelMain/txtMaterial[1]"));
		// With 3 energy, slots 0 to 2 are filled and slot 3 is empty.
		Assert.NotNull(Show("PanelMain/goEnergyFill/energy[2]/spFill"));
		Assert.Null(Show("PanelMain/goEnergyFill/energy[3]/spFill"));
		// CHARACTER_LEVEL_2 is 4 but the label reads LV.5, so the shown level is one above the
		// stored one.
		Assert.Equal("\"LV.5 Archer\"", Show("PanelMain/txtLevelName"));
		Assert.NotNull(Show("PanelMain/goGameMenuGoogleSignIn"));
		Assert.NotNull(Show("PanelMain/spNewHero"));
		Assert.NotNull(Show("PanelMain/spNewKingdomInfo"));

		PlayerPrefs.DeleteAll();
		// With no energy, the timer shows the time left to the next point: 900 − 65.5 = 834.5
		// seconds, shown truncated as 13:54.
		GameManager.energyTime = DateTime.Now.AddSeconds(-65.5);
		Garrison("ENERGY", 0);
		Assert.Null(Show("PanelMain/goEnergyFill"));
		Assert.Equal("\"13:54\"", Show("PanelMain/txtEnergyEmtpy"));
		Assert.Null(Show("PanelMain/spNewHero"));
		Assert.Null(Show("PanelMain/spNewKingdomInfo"));
	}

	[Fact]
	public void LobbyButtonsOpenTheirPopups()
	{
		Garrison("ACCOUNT_LEVEL", 3, "ENERGY", 5);
		// Pairs of lobby button and the popup it opens. Back closes each popup before the next
		// click.
		var buttons = new string[] { "btnBattle", "PopupStageSelect1", "btnCharacterManagerment[1]", "PopupCharacterSetting",
			"btnCharacterInfo", "PopupCharacterInfo", "btnCharacterUpgrade", "PopupCharacterUpgrade", "btnOption", "PopupOption",
			"btnMaterial", "PopupGoodsGuide", "btnKingdomBonus", "PopupKingdomBonus", "btnEnergy", "PopupADEnergyCharge" };
		for (int i = 0; i < buttons.Length; i += 2)
		{
			Player.Click("PanelMain/" + buttons[i]);
			Assert.NotNull(Show("Popups/" + buttons[i + 1]));
			Player.Back();
		}

		var shops = new string[] { "btnCash", "btnCashShop", "btnCoin" };
		// The shop buttons open one popup, and the index in this array is the eCASH_SHOP_TYPE it
		// receives: 0, 1, 2.
		for (int i = 0; i < shops.Length; ++i)
		{
			Player.Click("PanelMain/" + shops[i]);
			var shop = Player.Find("Popups/PopupCashShop").GetComponent<PopupCashShop>();
			Assert.Equal((eCASH_SHOP_TYPE)i, ((PopupCashShop.Params)Field(shop, "mParams")).type);
			Player.Back();
		}

		// Opening character select and kingdom info clears their new markers.
		Player.Click("PanelMain/btnCharacter[0]");
		Assert.NotNull(Show("Popups/PopupCharacterSelect"));
		Assert.Null(Show("PanelMain/spNewHero"));
		Player.Click("PanelMain/btnKingdomInfo");
		Assert.NotNull(Show("Popups/PopupKingdomInfo"));
		Assert.Null(Show("PanelMain/spNewKingdomInfo"));
		Player.Click("PanelMain/btnCommunity");
		Assert.Contains("OpenURL: https://example.com/community", mLog.ToString());
		Assert.Null(Show("PanelMain/btnMoreGame[0]"));
	}

	[Fact]
	public void EnergyRefillByAdOrByGemsAfterConfirmation()
	{
		Garrison("TOTAL_CASH", 10);
		Player.Click("PanelMain/btnEnergy");
		// Without an ENERGY pref the charge popup does not open.
		Assert.Null(Show("Popups/PopupADEnergyCharge"));

		PlayerPrefs.SetInt("ENERGY", 5);
		Player.Click("PanelMain/btnEnergy");
		Player.Click("Popups/PopupADEnergyCharge/btnAds");
		// A finished ad adds one point: 5 becomes 6.
		Assert.Equal(6, GameManager.GetEnergy());
		Assert.Null(Show("Popups/PopupADEnergyCharge"));

		Player.Click("PanelMain/btnEnergy");
		Player.Click("Popups/PopupADEnergyCharge/btnCash");
		// A gem refill costs 30. With only 10 gems, confirming changes nothing and leaves the
		// popup open.
		Assert.Equal("\"Use 30 gems?\"", Show("Popups/PopupMessageBoxYN/txtMessage"));
		Player.Click("Popups/PopupMessageBoxYN/btnY");
		Assert.NotNull(Show("Popups/PopupADEnergyCharge"));
		Assert.Equal(6, GameManager.GetEnergy());
		Assert.Equal(10, PlayerPrefs.GetInt("TOTAL_CASH"));

		PlayerPrefs.SetInt("TOTAL_CASH", 40);
		Player.Click("Popups/PopupADEnergyCharge/btnCash");
		Player.Click("Popups/PopupMessageBoxYN/btnY");
		Assert.Null(Show("Popups/PopupADEnergyCharge"));
		// With 40 gems, confirming fills energy to the maximum of 8, leaves 10 gems and logs the
		// sink.
		Assert.Equal(8, GameManager.GetEnergy());
		Assert.Equal(10, PlayerPrefs.GetInt("TOTAL_CASH"));
		Assert.Contains("Sink Gem 30 energyMax", mLog.ToString());
	}

	[Fact]
	public void FreeRewardIsKeptWhenReopenedAndCreditedAfterTheAd()
	{
		Garrison();
		Player.Click("PanelMain/btnFreeCoin");
		// The reward chosen on first open stays the same after closing and reopening, and its text
		// has no unfilled "[#" placeholder.
		var item = Show("Popups/PopupADView/txtItem");
		var view = Player.Find("Popups/PopupADView").GetComponent<PopupADView>();
		var type = (eAD_REWARD_TYPE)Field(view, "mType");
		Assert.Contains(GameManager.GetAdsRewardCount(type).ToString(), item);
		Assert.DoesNotContain("[#", item);
		Player.Click("Popups/PopupADView/btnClose");
		Player.Click("PanelMain/btnFreeCoin");
		Assert.Equal(item, Show("Popups/PopupADView/txtItem"));

		// Showing the ad removes the free button and opens a reward popup for the same type. The
		// amount is credited only after about 1.3 to 1.6 seconds, when the popup closes.
		Player.Click("Popups/PopupADView/btnShow");
		Assert.Null(Show("PanelMain/btnFreeCoin"));
		Assert.Equal("\"+" + GameManager.GetAdsRewardCount(type) + "\"", Show("Popups/PopupADReward/txtCount"));
		Assert.Equal("<POPUP_AD_REWARD_ICON_S_" + (int)type + ">", Show("Popups/PopupADReward/spIconS"));
		Player.Wait(1.3f);
		Assert.Equal(0, Credited());
		Player.Wait(0.3f);
		Assert.Null(Show("Popups/PopupADReward"));
		Assert.Equal(GameManager.GetAdsRewardCount(type), Credited());
	}

	static int Credited()
	{
		// Sums every material an ad reward can give, so the check holds whichever type was rolled.
		// The sum is 0 on an empty save.
		return new int[] { 1, 2, 202, 203, 204, 205 }.Sum((i) => GameManager.GetMaterial((eITEM_INDEX)i));
	}

	[Fact]
	public void GooglePlayGamesSignsInForTheMenusAndKeepsTheBestScore()
	{
		Garrison();
		// The first press while signed out signs in instead of opening the achievements UI. It
		// also tags the OneSignal account as "Player".
		Player.Click("PanelMain/btnAchievement[0]");
		Assert.DoesNotContain("ShowAchievementsUI", mLog.ToString());
		Assert.NotNull(Show("PanelMain/goGameMenuGoogleSignOut"));
		Assert.Equal("Player", OneSignal.tags["currentAccount"]);
		Player.Click("PanelMain/btnAchievement[1]");
		Player.Click("PanelMain/btnLeadboard[0]");
		Assert.Contains("ShowAchievementsUI", mLog.ToString());
		Assert.Contains("ShowLeaderboardUI", mLog.ToString());

		// Only the best reported score is kept, so 30 after 50 leaves 50.
		SDKManager.GPGS.ReportScore(50);
		SDKManager.GPGS.ReportScore(30);
		long best = 0;
		SDKManager.GPGS.LoadScores((score) => { best = score.value; });
		Assert.Equal(50, best);

		Player.Click("PanelMain/btnSignOut");
		Assert.NotNull(Show("PanelMain/goGameMenuGoogleSignIn"));
		// Signing out saves AUTO_LOGIN 0 and brings back the sign-in menu.
		Assert.Equal(0, PlayerPrefs.GetInt("AUTO_LOGIN", 1));
	}

	[Fact]
	public void PurchaseSuccessCreditsTheRowAndFailureIsReported()
	{
		Garrison();
		// Loading the lobby queries the store inventory and logs how many products it asked for.
		Assert.Contains("queryInventory : 3", mLog.ToString());
		string bought = null;
		string failed = null;
		SDKManager._EventPurchaseSuccess = (id) => { bought = id; };
		SDKManager._EventPurchaseFail = (id) => { failed = id; };
		GameManager.isFreeModeAds = true;
		// A successful gem_550 purchase calls the success callback, adds 550 gems, turns off
		// free-ads mode and consumes the product.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "gem_550" });
		Assert.Equal("gem_550", bought);
		Assert.Equal(550, PlayerPrefs.GetInt("TOTAL_CASH"));
		Assert.False(GameManager.isFreeModeAds);
		Assert.Contains("consumeProduct: gem_550", mLog.ToString());

		// Here a purchase of gem_100 fails, the failure callback gets an empty string and the gems
		// stay at 550.
		SDKManager.Purchase("gem_100");
		Assert.Equal(string.Empty, failed);
		Assert.Equal(550, PlayerPrefs.GetInt("TOTAL_CASH"));
	}

	[Fact]
	public void InventoryPurchasesAreCreditedAndConsumedAndSkusPriced()
	{
		Garrison();
		var sku = new GoogleSkuInfo { productId = "gem_100", price = "$0.99", priceCurrencyCode = "USD" };
		// Purchases found in the inventory are credited (gem_100 gives 100 gems) and consumed
		// together. The returned sku info supplies price and currency, and an unlisted product's
		// price is an empty string.
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase> { new GooglePurchase { productId = "gem_100" } }, new List<GoogleSkuInfo> { sku });
		Assert.Equal(100, PlayerPrefs.GetInt("TOTAL_CASH"));
		Assert.Contains("consumeProducts: gem_100", mLog.ToString());
		Assert.Equal("$0.99", SDKManager.GetPrice("gem_100"));
		Assert.Equal("USD", SDKManager.GetCurrency("gem_100"));
		Assert.Equal(string.Empty, SDKManager.GetPrice("gem_550"));
	}

	[Fact]
	public void OpenedNotificationBecomesGiftsOnlyForThisVersion()
	{
		Garrison();
		SDKManager.giftList.Clear();
		// A notification whose "ver" differs from GAME_VERSION gives nothing. With a matching
		// "ver", every other key becomes a gift of that item index and count, in order, each with
		// a distinct unique value.
		OneSignal.OpenNotification(new Dictionary<string, object> { { "202", "5" }, { "ver", "0.0.0" } });
		Assert.Empty(SDKManager.giftList);
		OneSignal.OpenNotification(new Dictionary<string, object> { { "202", "5" }, { "ver", BuildManager.instance.GAME_VERSION }, { "204", "9" } });
		Assert.Equal(new int[] { 202, 204 }, SDKManager.giftList.Select((g) => g.index));
		Assert.Equal(new int[] { 5, 9 }, SDKManager.giftList.Select((g) => g.count));
		Assert.NotEqual(SDKManager.giftList[0].unique, SDKManager.giftList[1].unique);
	}

	[Fact]
	public void BackKeyClosesTheTopPopupUnlessItRefuses()
	{
		Garrison();
		PopupManager.ActivePopup<PopupOption>();
		PopupMessageBox.Show("message");
		// Back closes only the topmost popup, so the message box goes first and the option popup
		// second.
		Player.Back();
		Assert.Null(Show("Popups/PopupMessageBox"));
		Assert.NotNull(Show("Popups/PopupOption"));
		Player.Back();
		Assert.Null(Show("Popups/PopupOption"));

		// The ad reward popup ignores Back and stays on screen.
		PopupManager.ActivePopup<PopupADReward>(new PopupADReward.Params(eAD_REWARD_TYPE.GEM_150));
		Player.Back();
		Assert.Equal("\"+150\"", Show("Popups/PopupADReward/txtCount"));
	}

	[Fact]
	public void AbsorbPopupShowsItsTextsKeepsItsParameterAndCancels()
	{
		Garrison();
		var param = new PopupAbsorb.Params(() => { });
		var popup = PopupManager.ActivePopup<PopupAbsorb>(param);
		// Wait(0) lets the popup fill its texts. The popup keeps the very Params object it was
		// given.
		Player.Wait(0);
		Assert.Equal("\"" + STR.POPUP_ABSORB_WARN + "\"", Show("Popups/PopupAbsorb/txtWarn"));
		Assert.Same(param, Field(popup, "mParams"));
		Player.Click("Popups/PopupAbsorb/btnCancel");
		Assert.Null(Show("Popups/PopupAbsorb"));
	}

	[Fact]
	public void EnergyComesBackEvery900SecondsUpToEight()
	{
		// Energy rises by one every 900 seconds: 1850 seconds gives two points, 5 to 7. energyTime
		// moves forward by the 1800 seconds used, keeping the 50 seconds left over.
		var start = DateTime.Now.AddSeconds(-1850);
		GameManager.energyTime = start;
		PlayerPrefs.SetInt("ENERGY", 5);
		Assert.Equal(7, GameManager.GetEnergy());
		Assert.Equal(start.AddSeconds(1800), GameManager.energyTime);
		PlayerPrefs.SetInt("ENERGY", 6);
		// Five hours would give far more than two points, but energy stops at 8, and AddEnergy
		// cannot push it past 8.
		GameManager.energyTime = DateTime.Now.AddHours(-5);
		Assert.Equal(8, GameManager.GetEnergy());
		GameManager.AddEnergy(1);
		Assert.Equal(8, GameManager.GetEnergy());
	}

	[Fact]
	public void WeightedRollNeverPicksAZeroWeightAndReachesTheLast()
	{
		var chance = new CChanceData<string>();
		chance.AddData("a", 1);
		chance.AddData("never", 0);
		chance.AddData("c", 1);
		// Over 200 rolls an entry of weight 0 never comes up, while the first and the last entries
		// both do.
		var rolls = Enumerable.Range(0, 200).Select((i) => chance.GetRandom()).ToList();
		Assert.DoesNotContain("never", rolls);
		Assert.Contains("a", rolls);
		Assert.Contains("c", rolls);
	}

	[Fact]
	public void TextsFollowTheLanguageAndFallBackToTheKey()
	{
		Assert.Equal("Knight", STR.To("SYS_CHARACTER_NAME_", 1));
		Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
		Assert.Equal("기사", STR.To("SYS_CHARACTER_NAME_", 1));
		// A key with no text comes back as the key itself.
		Assert.Equal("POPUP_AD_REWARD_ICON_S_3", STR.To("POPUP_AD_REWARD_ICON_S_", 3));
	}

	[Fact]
	public void ExpIsZeroForALevelThatTheTableLacks()
	{
		// Level 99 has no row in the account level table, so the exp bar shows 0.00 instead of
		// failing.
		Garrison("ACCOUNT_LEVEL", 99, "ACCOUNT_EXP", 50);
		Assert.Null(TableManager._DATA_ACCOUNTLEVEL.GetRow(99));
		Assert.Equal("0.00", Show("PanelMain/barExp"));
	}

	[Fact]
	public void FailedAdsAndRefusedSignInShowTheirMessages()
	{
		Garrison("ENERGY", 5);
		// A failed ad shows the failure message and leaves the free button in place for another
		// try.
		Advertisement.showResult = ShowResult.Failed;
		Player.Click("PanelMain/btnFreeCoin");
		Player.Click("Popups/PopupADView/btnShow");
		Assert.Equal("\"" + STR.POPUP_AD_FAIL + "\"", Show("Popups/PopupMessageBox/txtMessage"));
		Assert.NotNull(Show("PanelMain/btnFreeCoin"));
		Player.Click("Popups/PopupMessageBox/btnOK");
		Assert.Null(Show("Popups/PopupMessageBox"));

		Player.Click("PanelMain/btnEnergy");
		// A failed energy ad also shows a message and leaves energy at 5.
		Player.Click("Popups/PopupADEnergyCharge/btnAds");
		Assert.NotNull(Show("Popups/PopupMessageBox"));
		Assert.Equal(5, GameManager.GetEnergy());
		Player.Click("Popups/PopupMessageBox/btnOK");

		// A refused sign-in shows the sign-in failure message and keeps the sign-in menu.
		LocalUser.refuse = true;
		Player.Click("PanelMain/btnSignIn");
		Assert.Equal("\"" + STR.POPUP_LOGIN_FAIL_GPGS + "\"", Show("Popups/PopupMessageBox/txtMessage"));
		Assert.NotNull(Show("PanelMain/goGameMenuGoogleSignIn"));
	}
}
