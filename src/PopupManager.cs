using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup root of a scene. It opens the popups under it and keeps the order they were opened in, so
/// that the top one is known.
/// </summary>
public class PopupManager : MonoBehaviour
{
	static PopupManager s_this = null;

	List<PopupBase> mOpenList = new List<PopupBase>();

	void Awake()
	{
		s_this = this;
	}

	/// <summary>
	/// The open popup that was opened last, or null.
	/// </summary>
	public static PopupBase TopPopup
	{
		get { return s_this == null ? null : s_this.mOpenList.FindLast((p) => p.gameObject.activeSelf); }
	}

	public static T ActivePopup<T>() where T : PopupBase
	{
		return ActivePopup<T>(null);
	}

	public static T ActivePopup<T>(IParam param) where T : PopupBase
	{
		var popup = GetPopup<T>();
		s_this.mOpenList.Remove(popup);
		s_this.mOpenList.Add(popup);
		popup.Open(param);
		return popup;
	}

	public static bool IsActive<T>() where T : PopupBase
	{
		return GetPopup<T>().gameObject.activeSelf;
	}

	static T GetPopup<T>() where T : PopupBase
	{
		return s_this.GetComponentsInChildren<T>(true)[0];
	}
}
