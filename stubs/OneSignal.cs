// Stand-in for the OneSignal push service, which is not rebuilt: the builder keeps the opened-
// notification handler, OpenNotification hands it a notification as the service would, and tags
// and the subscription are kept and logged.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only the opened-notification handler is kept: the app ID, project number and display option are
/// ignored, EndInit starts nothing, and IdsAvailable never calls back, unlike the real SDK.
/// </summary>
public class OneSignal
{
	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public delegate void IdsAvailableCallback(string playerID, string pushToken);

	public enum OSInFocusDisplayOption
	{
		Notification,
	}

	public static Dictionary<string, string> tags = new Dictionary<string, string>();
	public static bool subscription = true;
	static NotificationOpened s_opened = null;

	public class UnityBuilder
	{
		public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
		{
			s_opened = handler;
			return this;
		}

		public UnityBuilder InFocusDisplaying(OSInFocusDisplayOption display)
		{
			return this;
		}

		public void EndInit()
		{
		}
	}

	public static UnityBuilder StartInit(string appID, string googleProjectNumber)
	{
		return new UnityBuilder();
	}

	public static void OpenNotification(Dictionary<string, object> additionalData)
	{
		var result = new OSNotificationOpenedResult();
		result.notification.payload.additionalData = additionalData;
		s_opened(result);
	}

	public static void SendTag(string key, string value)
	{
		tags[key] = value;
		Debug.Log("OneSignal.SendTag: " + key + "=" + value);
	}

	public static void IdsAvailable(IdsAvailableCallback callback)
	{
	}

	public static void SetSubscription(bool enable)
	{
		subscription = enable;
		Debug.Log("OneSignal.SetSubscription: " + enable);
	}
}

public class OSNotificationOpenedResult
{
	public OSNotification notification = new OSNotification();
}

public class OSNotification
{
	public OSNotificationPayload payload = new OSNotificationPayload();
}

public class OSNotificationPayload
{
	public Dictionary<string, object> additionalData;
}
