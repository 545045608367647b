/// <summary>
/// The string keys that the scripts read. A key that the table lacks comes out as itself.
/// </summary>
public static class STR
{
	public static string POPUP_AD_FAIL { get { return Text("POPUP_AD_FAIL"); } }
	public static string POPUP_LOGIN_FAIL_GPGS { get { return Text("POPUP_LOGIN_FAIL_GPGS"); } }
	public static string POPUP_ABSORB_INFO { get { return Text("POPUP_ABSORB_INFO"); } }
	public static string POPUP_ABSORB_WARN { get { return Text("POPUP_ABSORB_WARN"); } }
	public static string POPUP_ACCESS_TERMS_GLOBAL { get { return Text("POPUP_ACCESS_TERMS_GLOBAL"); } }
	public static string SYS_POPUP_USE_CASH { get { return Text("SYS_POPUP_USE_CASH"); } }
	public static string SYS_POPUP_ENERGY_CHARGE { get { return Text("SYS_POPUP_ENERGY_CHARGE"); } }
	public static string SYS_UI_BNT_CANCEL { get { return Text("SYS_UI_BNT_CANCEL"); } }
	public static string SYS_UI_BNT_SHOW_ADS { get { return Text("SYS_UI_BNT_SHOW_ADS"); } }
	public static string SYS_UI_BTN_SHOW_ADS { get { return Text("SYS_UI_BTN_SHOW_ADS"); } }
	public static string SYS_UI_BTN_CHARACTER_UPGRADE { get { return Text("SYS_UI_BTN_CHARACTER_UPGRADE"); } }
	public static string SYS_URL_COMMUNITY { get { return Text("SYS_URL_COMMUNITY"); } }
	public static string SYS_URL_MORE_GAME { get { return Text("SYS_URL_MORE_GAME"); } }

	/// <summary>
	/// The text of the key prefix + value, e.g. To("SYS_CHARACTER_NAME_", 1).
	/// </summary>
	public static string To(string prefix, int value)
	{
		return Text(prefix + value);
	}

	static string Text(string key)
	{
		return SHString.Get(key) ?? key;
	}
}
