using System;

/// <summary>
/// A question with Y and N buttons. Either closes it and answers the caller with true or false.
/// </summary>
public class PopupMessageBoxYN : PopupBase
{
	public UIButton btnY;
	public UIButton btnN;
	public UILabel txtMessage;

	protected Action<bool> mEventResult;

	void Start()
	{
		NGUIExtensions.SetEventOnClick(btnY, (go) => { Answer(true); });
		NGUIExtensions.SetEventOnClick(btnN, (go) => { Answer(false); });
	}

	void Answer(bool tf)
	{
		Hide();
		mEventResult(tf);
	}

	public static void Show(string message, Action<bool> eve)
	{
		var popup = PopupManager.ActivePopup<PopupMessageBoxYN>();
		popup.txtMessage.text = message;
		popup.mEventResult = eve;
	}
}
