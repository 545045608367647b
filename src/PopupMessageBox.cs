/// <summary>
/// A message with an OK button that closes it.
/// </summary>
public class PopupMessageBox : PopupBase
{
	public UIButton btnOK;
	public UILabel txtMessage;

	void Start()
	{
		NGUIExtensions.SetEventOnClick(btnOK, (go) => { Hide(); });
	}

	public static void Show(string message)
	{
		PopupManager.ActivePopup<PopupMessageBox>().txtMessage.text = message;
	}
}
