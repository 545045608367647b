// Stand-in for the Facebook SDK: Init marks it initialised and calls back; the rest is logged.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public static class FB
	{
		static bool s_initialized = false;

		public static bool IsInitialized { get { return s_initialized; } }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			s_initialized = true;
			onInitComplete();
		}

		/// <summary>
		/// This stub only writes a log line; the Facebook SDK sends an app-activation event.
		/// </summary>
		public static void ActivateApp()
		{
			Debug.Log("FB.ActivateApp");
		}

		public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
		{
			Debug.Log("FB.LogAppEvent: " + logEvent);
		}

		public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
		{
			Debug.Log("FB.LogPurchase: " + logPurchase + " " + currency);
		}
	}
}
