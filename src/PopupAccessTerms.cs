/*
 * Korean terms-of-access popup. Start fills two scroll views with one label per line of the
 * privacy and terms text assets and unchecks both consent toggles. Update enables OK only while
 * both are checked, and OK then sets ACCESS_TERMS_KOR and hides. The push toggle is loaded from
 * PUSH_ALARM on show and written back on each click.
 */
using UnityEngine;

public class PopupAccessTerms : PopupBase
{
	public UIButton btnOK;
	public UIToggle tgAccess0;
	public UIToggle tgAccess1;
	public UIToggle tgAccessPush;

	public UILabel txtTitle;
	public UILabel txtPushAccess;
	public UILabel txtPrivacyPolicyAccess;
	public UILabel txtTermsOfServiceAccess;

	public GameObject prefabTextItem;
	public UIScrollView viewPrivacyPolicy;
	public UIScrollView viewTermsOfService;

	public override bool IsKeyClose { get { return false; } }

	void Start()
	{
		btnOK.isEnabled = false;
		NGUIExtensions.SetEventOnClick(btnOK, (a) =>
			{
				GameManager.ACCESS_TERMS_KOR = true;
				Hide();
			});

		tgAccess0.value = false;
		tgAccess1.value = false;
		NGUIExtensions.SetEventOnClick(tgAccessPush, (go) =>
			{
				GameManager.PUSH_ALARM = tgAccessPush.value;
			});

		InitPrivacyPolicy();
		InitTermsOfService();
	}

	void Update()
	{
		// Checked every frame, so unchecking either toggle disables OK again.
		btnOK.isEnabled = tgAccess0.value && tgAccess1.value;
	}

	protected override void OnShow(IParam param)
	{
		tgAccessPush.value = GameManager.PUSH_ALARM;
	}

	protected override void OnHide()
	{
	}

	void InitPrivacyPolicy()
	{
		// A missing text asset yields an empty string, which still splits into one empty line and
		// one label.
		var lines = LoadText("Text/PRIVACY_POLICY").Split(new char[]{'\n'});
		var pos = new Vector3(-190, 0, 0);
		foreach (var line in lines)
		{
			var go = GameObject.Instantiate(prefabTextItem);
			go.transform.parent = viewPrivacyPolicy.transform;
			go.transform.localPosition = pos;

			var drag = go.GetComponent<UIDragScrollView>();
			drag.scrollView = viewPrivacyPolicy;

			var lb = go.GetComponent<UILabel>();
			lb.text = line;
			lb.height = (int)lb.printedSize.y;

			pos.y -= lb.printedSize.y;
		}

		// Reset after all labels are added, so the view starts at the top of the full content.
		viewPrivacyPolicy.ResetPosition();
	}

	void InitTermsOfService()
	{
		var lines = LoadText("Text/TERMS_OF_SERVICE").Split(new char[]{'\n'});
		var pos = new Vector3(-190, 0, 0);
		foreach (var line in lines)
		{
			var go = GameObject.Instantiate(prefabTextItem);
			go.transform.parent = viewTermsOfService.transform;
			go.transform.localPosition = pos;

			var drag = go.GetComponent<UIDragScrollView>();
			drag.scrollView = viewTermsOfService;
			
			var lb = go.GetComponent<UILabel>();
			lb.text = line;
			lb.height = (int)lb.printedSize.y;

			pos.y -= lb.printedSize.y;
		}

		viewTermsOfService.ResetPosition();
	}

	string LoadText(string path)
	{
		var obj = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		if (null == obj)
		{
			return string.Empty;
		}

		return obj.text;
	}
}
