using UnityEngine;

/// <summary>
/// Base of the popups under the PopupManager. Open shows the popup with its parameter, Hide closes
/// it.
/// </summary>
public abstract class PopupBase : MonoBehaviour
{
	public virtual bool IsKeyClose { get { return true; } }

	public void Open(IParam param)
	{
		gameObject.SetActive(true);
		OnShow(param);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		OnHide();
	}

	protected virtual void OnShow(IParam param)
	{
	}

	protected virtual void OnHide()
	{
	}

	protected T CAST_PARAM<T>(IParam param) where T : class, IParam
	{
		return param as T;
	}
}
