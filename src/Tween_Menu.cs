/*
 * Hides or shows the home page's items by tweening each item's scale to 0 or 1, rather than
 * popping them in.
 */
using UnityEngine;

public class Tween_Menu : TweenPopIn
{
	public static Tween_Menu myScript;

	void Awake()
	{
		myScript = this;
	}
	public void Menu_Out()
	{
		ScaleItems(0);
	}
	public void Menu_In()
	{
		ScaleItems(1);
	}
	void ScaleItems(float scale)
	{
		for (int i = 0; i < items.Length; i++)
		{
			iTween.ScaleTo(items[i], iTween.Hash("x", scale, "y", scale, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
		}
	}
}
