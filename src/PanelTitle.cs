/*
 * Runs the title screen. It reports game start to analytics, and its start button loads the
 * opening scene while SHOW_OPENNING is set, otherwise the garrison scene. coShowOpenningButton
 * activates the start button only after a two-second wait and, where the terms for the current
 * localisation were not yet accepted, after that terms popup has closed.
 */
using UnityEngine;
using System.Collections;

public class PanelTitle : PanelBase
{
	public UIWidget btnStart;

	void Start()
	{
		AnalyticsManager.GameStart();
		AnalyticsManager.CheckAndPlayStep(ePLAY_STEP.title);

		NGUIExtensions.SetEventOnClick(btnStart, (go) =>
			{
				AnalyticsManager.GameStartComplete();

				if (GameManager.SHOW_OPENNING)
				{
					// The flag is cleared before loading, so later starts go straight to the
					// garrison while it stays false.
					GameManager.SHOW_OPENNING = false;
					UnityEngine.SceneManagement.SceneManager.LoadScene(GameManager.SCENE_OPENING);
				}
				else
				{
					UnityEngine.SceneManagement.SceneManager.LoadScene(GameManager.SCENE_GARRISON);
				}
			});

		StartCoroutine(coShowOpenningButton());
	}

	IEnumerator coShowOpenningButton()
	{
		yield return new WaitForSeconds(2f);

		// Korean localisation uses the detailed PopupAccessTerms; every other localisation uses
		// the yes/no global popup, and each has its own acceptance flag.
		switch (SHString._Localize)
		{
		case SHString.eLocalize.KOR:
			if (!GameManager.ACCESS_TERMS_KOR)
			{
				PopupManager.ActivePopup<PopupAccessTerms>();
				// Waiting to the end of the frame lets the popup be active before the IsActive
				// polling loop starts checking it.
				yield return new WaitForEndOfFrame();
				while (PopupManager.IsActive<PopupAccessTerms>())
				{
					yield return null;
				}
			}
			break;
		default:
			if (!GameManager.ACCESS_TERMS_GLOBAL)
			{
				PopupManager.ActivePopup<PopupAccessTermsGlobal>();
				yield return new WaitForEndOfFrame();
				while (PopupManager.IsActive<PopupAccessTermsGlobal>())
				{
					yield return null;
				}
			}
			break;
		}

		btnStart.gameObject.SetActive(true);
	}

	protected override void OnShow(PanelParam param)
	{
	}

	protected override void OnHide()
	{
	}
}
