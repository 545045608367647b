/*
 * Helpers acting on a widget's GameObject: one sets its UIEventListener click handler, replacing
 * any earlier one; the other shows or hides it.
 */
using UnityEngine;

/// <summary>
/// Shorthands for NGUI widgets.
/// </summary>
public static class NGUIExtensions
{
	public static void SetEventOnClick(Component widget, UIEventListener.VoidDelegate eve)
	{
		UIEventListener.Get(widget.gameObject).onClick = eve;
	}

	public static void SetActive(Component widget, bool active)
	{
		widget.gameObject.SetActive(active);
	}
}
