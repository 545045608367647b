/*
 * Keeps one persistent MonoBehaviour that starts Google Play billing, Facebook, Google Play Games
 * and OneSignal on Start, and groups each service's static helpers in a nested class. Billing is
 * event-driven: QueryInventory sends the store IDs from the cash shop table, and the inventory and
 * purchase callbacks match returned product IDs back to table rows. Matched rows are granted
 * through GameManager.Payment, the sale is logged to analytics and the product is consumed. The
 * SKU list kept in mSkus backs the price and currency lookups. Opened OneSignal notifications
 * become PushGift entries in the shared giftList, and a successful Play Games login tags the
 * OneSignal account.
 */
using Facebook.Unity;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using Prime31;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class SDKManager : MonoBehaviour
{
	/// <summary>
	/// One gift parsed from a notification's extra data: index comes from the data key and count
	/// from its value, while unique is a running number from giftUniqueIndex, so two gifts with the
	/// same index stay distinct.
	/// </summary>
	public class PushGift
	{
		public int unique;

		public int index;

		public int count;
	}

	public class FACEBOOK
	{
		private static InitDelegate initDelegate = null;

		private static HideUnityDelegate hideUnityDelegate = null;

		/// <summary>
		/// The first call starts the SDK, and activation then happens in InitCallback; later calls
		/// only log another app activation.
		/// </summary>
		public static void Init()
		{
			if (!FB.IsInitialized)
			{
				FB.Init(InitCallback, delegate(bool isGameShown)
				{
				});
			}
			else
			{
				FB.ActivateApp();
			}
		}

		/// <summary>
		/// Records activation and an "initialize" event only when the SDK reports it is ready;
		/// otherwise it only writes a log line.
		/// </summary>
		private static void InitCallback()
		{
			if (FB.IsInitialized)
			{
				FB.ActivateApp();
				FB.LogAppEvent("initialize", null, null);
			}
			else
			{
				UnityEngine.Debug.Log("Failed to Initialize the Facebook SDK");
			}
		}

		/// <summary>
		/// The amount is in major currency units; callers here pass cents times 0.01, so 499 cents
		/// arrives as 4.99.
		/// </summary>
		public static void LogPurchase(float logPurchase, string currency = null)
		{
			FB.LogPurchase(logPurchase, currency, null);
		}
	}

	public class GPGS
	{
		private static InvitationReceivedDelegate invitationDelegate = null;

		private static MatchDelegate matchDelegate = null;

		private static System.Action<bool> authenticateCallback = null;

		private static System.Action<bool> reportScoreCallback = null;

		protected static string LEADERBOARD_SCORE = "YOUR_LEADERBOARD_ID";

		/// <summary>
		/// Stored in PlayerPrefs as 1 or 0, and reads true until something writes false.
		/// </summary>
		public static bool NEW_LOGIN
		{
			get
			{
				return PlayerPrefs.GetInt("NEW_LOGIN", 1) == 1;
			}
			set
			{
				PlayerPrefs.SetInt("NEW_LOGIN", value ? 1 : 0);
			}
		}

		/// <summary>
		/// Defaults to false; Login and LogOut set it from the last sign-in result.
		/// </summary>
		public static bool AUTO_LOGIN
		{
			get
			{
				return PlayerPrefs.GetInt("AUTO_LOGIN", 0) == 1;
			}
			set
			{
				PlayerPrefs.SetInt("AUTO_LOGIN", value ? 1 : 0);
			}
		}

		/// <summary>
		/// Must run before any Social call, because Activate makes PlayGamesPlatform the
		/// Social.Active implementation that isLogin, Login and LogOut go through. The invitation
		/// and match handlers do nothing.
		/// </summary>
		public static void Init()
		{
			PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration.Builder().EnableSavedGames().WithInvitationDelegate(delegate(Invitation invitation, bool shouldAutoAccept)
			{
			}).WithMatchDelegate(delegate(TurnBasedMatch match, bool shouldAutoLaunch)
			{
			}).RequireGooglePlus()
				.Build();
			PlayGamesPlatform.InitializeInstance(configuration);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();
		}

		public static bool isLogin
		{
			get
			{
				return UnityEngine.Social.localUser.authenticated;
			}
		}

		/// <summary>
		/// Completes asynchronously: on success it keeps auto-login on and sends the account name
		/// to OneSignal, and on failure it turns auto-login off and shows a popup.
		/// </summary>
		public static void Login()
		{
			UnityEngine.Social.localUser.Authenticate(delegate(bool success)
			{
				if (success)
				{
					AUTO_LOGIN = true;
					SDKManager.ONESIGNAL.SetNotification();
				}
				else
				{
					AUTO_LOGIN = false;
					PopupMessageBox.Show(STR.POPUP_LOGIN_FAIL_GPGS);
				}
			});
		}

		/// <summary>
		/// The cast needs Init to have run, so that the active Social platform is
		/// PlayGamesPlatform.
		/// </summary>
		public static void LogOut()
		{
			((GooglePlayGames.PlayGamesPlatform)UnityEngine.Social.Active).SignOut();
			AUTO_LOGIN = false;
		}

		protected static void EventLoginGpgs(bool result)
		{
			UnityEngine.Debug.Log("EventLoginGpgs : " + result);
		}

		/// <summary>
		/// When not signed in, this starts a login instead of opening the UI, and the UI is not
		/// opened after the login finishes; ShowLeaderboardUI works the same way.
		/// </summary>
		public static void ShowAchievementsUI()
		{
			if (isLogin)
			{
				UnityEngine.Social.ShowAchievementsUI();
			}
			else
			{
				Login();
			}
		}

		public static void ShowLeaderboardUI()
		{
			if (isLogin)
			{
				UnityEngine.Social.ShowLeaderboardUI();
			}
			else
			{
				Login();
			}
		}

		/// <summary>
		/// Returns null when not signed in, so callers must handle null; GetNameGPGS does the same.
		/// </summary>
		public static Texture2D GetImageGPGS()
		{
			if (UnityEngine.Social.localUser.authenticated)
			{
				return UnityEngine.Social.localUser.image;
			}
			return null;
		}

		public static string GetNameGPGS()
		{
			if (UnityEngine.Social.localUser.authenticated)
			{
				return UnityEngine.Social.localUser.userName;
			}
			return null;
		}

		/// <summary>
		/// The score is dropped when not signed in, and the result of the report is ignored.
		/// </summary>
		public static void ReportScore(long score)
		{
			if (isLogin)
			{
				UnityEngine.Social.ReportScore(score, LEADERBOARD_SCORE, delegate(bool success)
				{
				});
			}
		}

		/// <summary>
		/// Asks for a single player-centered, all-time, public entry, so Scores[0] is the local
		/// player's own score. eve is not called when the player is not signed in or the data is
		/// invalid or empty.
		/// </summary>
		public static void LoadScores(System.Action<IScore> eve)
		{
			if (isLogin)
			{
				PlayGamesPlatform.Instance.LoadScores(LEADERBOARD_SCORE, LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, delegate(LeaderboardScoreData data)
				{
					if (data.Valid && data.Scores.Length > 0 && eve != null)
					{
						eve(data.Scores[0]);
					}
				});
			}
		}
	}

	public class ADS
	{
		public static bool isReadyVideo
		{
			get
			{
				return Advertisement.IsReady("video");
			}
		}

		public static bool isReadyRewardedVideo
		{
			get
			{
				return Advertisement.IsReady("rewardedVideo");
			}
		}

		/// <summary>
		/// Does nothing when the "video" placement is not ready.
		/// </summary>
		public static void ShowVideo()
		{
			if (isReadyVideo)
			{
				Advertisement.Show("video");
			}
		}

		/// <summary>
		/// When the placement is not ready, eve is never called, so a caller waiting for a result
		/// should check isReadyRewardedVideo first.
		/// </summary>
		public static void ShowRewardedVideo(Action<ShowResult> eve)
		{
			if (isReadyRewardedVideo)
			{
				ShowOptions options = new ShowOptions
				{
					resultCallback = eve
				};
				Advertisement.Show("rewardedVideo", options);
			}
		}
	}

	public class ONESIGNAL
	{
		private static OneSignal.NotificationOpened notificationOpenedDelegate = null;

		private static OneSignal.IdsAvailableCallback idsAvailableCallback = null;

		public static void Init()
		{
			// Notifications that arrive while the app is in focus are still shown as
			// notifications, and taps on them go to HandleNotificationOpened.
			OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER").HandleNotificationOpened(HandleNotificationOpened).InFocusDisplaying(OneSignal.OSInFocusDisplayOption.Notification)
				.EndInit();
		}

		public static void SetNotification()
		{
			// Tags the device with the Social user name, or with an empty string when no one is
			// signed in, so pushes can be matched to the current account.
			string text = UnityEngine.Social.localUser.authenticated ? UnityEngine.Social.localUser.userName : string.Empty;
			OneSignal.SendTag("currentAccount", text);
			OneSignal.IdsAvailable(delegate(string userId, string pushToken)
			{
			});
		}

		private static void HandleNotificationOpened(OSNotificationOpenedResult result)
		{
			Dictionary<string, object> additionalData = result.notification.payload.additionalData;
			object version;
			// The data is accepted when it has no "ver" key or its "ver" equals the running game
			// version; for example, {"ver": current version, "12": "3"} yields one gift with index
			// 12 and count 3.
			if (additionalData != null && (!additionalData.TryGetValue("ver", out version) || (string)version == BuildManager.instance.GAME_VERSION))
			{
				foreach (KeyValuePair<string, object> item in additionalData)
				{
					if (item.Key == "ver")
					{
						continue;
					}
					PushGift pushGift = new PushGift();
					pushGift.unique = giftUniqueIndex++;
					// When a key or value does not parse as an integer, TryParse writes 0, and the
					// gift is still added.
					int.TryParse(item.Key, out pushGift.index);
					int.TryParse((string)item.Value, out pushGift.count);
					giftList.Add(pushGift);
				}
			}
		}

		public static void LocalPush(double sec, string contentLocal, string contentText)
		{
		}
	}

	private static SDKManager s_this = null;

	/// <summary>
	/// Only ever appended to here, by HandleNotificationOpened.
	/// </summary>
	public static List<PushGift> giftList = new List<PushGift>();

	private static int giftUniqueIndex = 0;

	/// <summary>
	/// Replaced as a whole by each successful inventory query and empty until the first one, so
	/// GetPrice and GetCurrency return empty strings before then.
	/// </summary>
	public static List<GoogleSkuInfo> mSkus = new List<GoogleSkuInfo>();

	/// <summary>
	/// Called with the product ID after a purchase has been granted; _EventPurchaseFail is always
	/// called with an empty string.
	/// </summary>
	public static System.Action<string> _EventPurchaseSuccess = null;

	public static System.Action<string> _EventPurchaseFail = null;

	public static bool EnablePush
	{
		set
		{
			OneSignal.SetSubscription(value);
		}
	}

	public static bool hasProduct
	{
		get
		{
			return mSkus.Count > 0;
		}
	}

	/// <summary>
	/// Keeps a single instance across scene loads: a later duplicate destroys itself and its
	/// GameObject.
	/// </summary>
	private void Awake()
	{
		if (s_this != null)
		{
			Destroy(this);
			Destroy(gameObject);
		}
		else
		{
			s_this = this;
			DontDestroyOnLoad(this);
		}
	}

	/// <summary>
	/// Awake has already set s_this, so RequestPurchase can query inventory here; the billing
	/// handlers were attached in OnEnable, which runs before Start, so the results are caught.
	/// </summary>
	private void Start()
	{
		string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init(publicKey);
		RequestPurchase();
		FACEBOOK.Init();
		GPGS.Init();
		ONESIGNAL.Init();
	}

	/// <summary>
	/// Handlers are attached only while the component is enabled. OnDisable removes the same
	/// methods, and removal works because delegates are matched by target and method.
	/// </summary>
	private void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += new global::System.Action(billingSupportedEvent);
		GoogleIABManager.billingNotSupportedEvent += new global::System.Action<string>(billingNotSupportedEvent);
		GoogleIABManager.queryInventorySucceededEvent += new global::System.Action<global::System.Collections.Generic.List<global::Prime31.GooglePurchase>, global::System.Collections.Generic.List<global::Prime31.GoogleSkuInfo>>(queryInventorySucceededEvent);
		GoogleIABManager.queryInventoryFailedEvent += new global::System.Action<string>(queryInventoryFailedEvent);
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += new global::System.Action<string, string>(purchaseCompleteAwaitingVerificationEvent);
		GoogleIABManager.purchaseSucceededEvent += new global::System.Action<global::Prime31.GooglePurchase>(purchaseSucceededEvent);
		GoogleIABManager.purchaseFailedEvent += new global::System.Action<string, int>(purchaseFailedEvent);
		GoogleIABManager.consumePurchaseSucceededEvent += new global::System.Action<global::Prime31.GooglePurchase>(consumePurchaseSucceededEvent);
		GoogleIABManager.consumePurchaseFailedEvent += new global::System.Action<string>(consumePurchaseFailedEvent);
	}

	private void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= new global::System.Action(billingSupportedEvent);
		GoogleIABManager.billingNotSupportedEvent -= new global::System.Action<string>(billingNotSupportedEvent);
		GoogleIABManager.queryInventorySucceededEvent -= new global::System.Action<global::System.Collections.Generic.List<global::Prime31.GooglePurchase>, global::System.Collections.Generic.List<global::Prime31.GoogleSkuInfo>>(queryInventorySucceededEvent);
		GoogleIABManager.queryInventoryFailedEvent -= new global::System.Action<string>(queryInventoryFailedEvent);
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= new global::System.Action<string, string>(purchaseCompleteAwaitingVerificationEvent);
		GoogleIABManager.purchaseSucceededEvent -= new global::System.Action<global::Prime31.GooglePurchase>(purchaseSucceededEvent);
		GoogleIABManager.purchaseFailedEvent -= new global::System.Action<string, int>(purchaseFailedEvent);
		GoogleIABManager.consumePurchaseSucceededEvent -= new global::System.Action<global::Prime31.GooglePurchase>(consumePurchaseSucceededEvent);
		GoogleIABManager.consumePurchaseFailedEvent -= new global::System.Action<string>(consumePurchaseFailedEvent);
	}

	public static void Purchase(string product)
	{
		GoogleIAB.purchaseProduct(product);
	}

	public static string GetCurrency(string productId)
	{
		GoogleSkuInfo googleSkuInfo = mSkus.Find(delegate(GoogleSkuInfo a)
		{
			return a.productId == productId;
		});
		if (googleSkuInfo == null)
		{
			return string.Empty;
		}
		return googleSkuInfo.priceCurrencyCode;
	}

	public static string GetPrice(string productId)
	{
		GoogleSkuInfo googleSkuInfo = mSkus.Find(delegate(GoogleSkuInfo a)
		{
			return a.productId == productId;
		});
		if (googleSkuInfo == null)
		{
			return string.Empty;
		}
		return googleSkuInfo.price;
	}

	/// <summary>
	/// Does nothing until Awake has registered an instance.
	/// </summary>
	public static void RequestPurchase()
	{
		if (!((UnityEngine.Object)s_this == (UnityEngine.Object)null))
		{
			s_this.QueryInventory();
		}
	}

	private void QueryInventory()
	{
		List<string> list = new List<string>();
		Dictionary<int, Data_Shop_CashRow>.ValueCollection values = TableManager._DATA_SHOP_CASH.m_Data.Values;
		foreach (Data_Shop_CashRow item in values)
		{
			// Rows with an empty Google Play ID or "0" have no store product and are left out of
			// the query.
			if (!string.IsNullOrEmpty(item.m_ID_GooglePlay) && !(item.m_ID_GooglePlay == "0"))
			{
				list.Add(item.m_ID_GooglePlay);
			}
		}
		UnityEngine.Debug.Log("queryInventory : " + list.Count);
		GoogleIAB.queryInventory(list.ToArray());
	}

	private void billingSupportedEvent()
	{
		UnityEngine.Debug.Log("billingSupportedEvent");
	}

	private void billingNotSupportedEvent(string error)
	{
		UnityEngine.Debug.Log("billingNotSupportedEvent: " + error);
	}

	/// <summary>
	/// Products that are still owned show up here, for example when a purchase ended before it was
	/// consumed. Each one is granted like a new purchase, and then all of them are consumed in a
	/// single call.
	/// </summary>
	private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		UnityEngine.Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Utils.logObject(purchases);
		Utils.logObject(skus);
		mSkus = skus;
		if (purchases != null && purchases.Count > 0)
		{
			List<string> list = new List<string>();
			for (int i = 0; i < purchases.Count; i++)
			{
				Dictionary<int, Data_Shop_CashRow>.ValueCollection values = TableManager._DATA_SHOP_CASH.m_Data.Values;
				foreach (Data_Shop_CashRow item in values)
				{
					GooglePurchase googlePurchase = purchases[i];
					if (!(item.m_ID_GooglePlay != googlePurchase.productId))
					{
						GameManager.Payment(item);
						// Prices come from m_InCent: 499 is sent as 4.99 to Facebook and Unity
						// Analytics, while GameAnalytics receives the cent value as it is.
						GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay(GetCurrency(googlePurchase.productId), item.m_InCent, googlePurchase.type, googlePurchase.productId, "CashShop", googlePurchase.originalJson, googlePurchase.signature);
						FACEBOOK.LogPurchase((float)item.m_InCent * 0.01f);
						UnityEngine.Analytics.Analytics.Transaction(googlePurchase.productId, (decimal)item.m_InCent * 0.01m, "USD", googlePurchase.originalJson, googlePurchase.signature);
					}
				}
				list.Add(purchases[i].productId);
			}
			GoogleIAB.consumeProducts(list.ToArray());
		}
	}

	private void queryInventoryFailedEvent(string error)
	{
		UnityEngine.Debug.Log("queryInventoryFailedEvent: " + error);
	}

	private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		UnityEngine.Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}

	/// <summary>
	/// Grants every table row with this product ID, turns off free ad mode, consumes the product so
	/// it can be bought again and then notifies listeners.
	/// </summary>
	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		UnityEngine.Debug.Log("purchaseSucceededEvent: " + purchase);
		Dictionary<int, Data_Shop_CashRow>.ValueCollection values = TableManager._DATA_SHOP_CASH.m_Data.Values;
		foreach (Data_Shop_CashRow item in values)
		{
			if (!(item.m_ID_GooglePlay != purchase.productId))
			{
				GameManager.Payment(item);
				GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay(GetCurrency(purchase.productId), item.m_InCent, purchase.type, purchase.productId, "CashShop", purchase.originalJson, purchase.signature);
				FACEBOOK.LogPurchase((float)item.m_InCent * 0.01f);
			}
		}
		GameManager.isFreeModeAds = false;
		GoogleIAB.consumeProduct(purchase.productId);
		if (_EventPurchaseSuccess != null)
		{
			_EventPurchaseSuccess(purchase.productId);
		}
	}

	private void purchaseFailedEvent(string error, int response)
	{
		UnityEngine.Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
		if (_EventPurchaseFail != null)
		{
			_EventPurchaseFail(string.Empty);
		}
	}

	/// <summary>
	/// Consume results are only logged; the grant has already happened before the consume request.
	/// </summary>
	private void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		UnityEngine.Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}

	private void consumePurchaseFailedEvent(string error)
	{
		UnityEngine.Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
