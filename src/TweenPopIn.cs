using UnityEngine;

/// <summary>
/// The page tweens' shared pop-in: the page's items scale in from zero, each 0.15 s after the
/// previous.
/// </summary>
public class TweenPopIn : MonoBehaviour
{
	public GameObject[] items;

	protected void PopIn()
	{
		for (int i = 0; i < items.Length; i++)
		{
			iTween.ScaleFrom(items[i], iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", i * 0.15f, "easeType", iTween.EaseType.easeOutBounce));
		}
	}
}
