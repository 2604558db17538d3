using UnityEngine;
using UnityEngine.UI;

public class ValueTo
{
	/// <summary>
	/// Tweens the Image.fillAmount of obj to the given value.
	/// </summary>
	public static void FillAmountTo(GameObject obj, float to, float time, float delay, iTween.EaseType easeType)
	{
		Image img = obj.GetComponent<Image>();
		iTween.ValueTo(obj, iTween.Hash("from", img.fillAmount, "to", to, "time", time, "delay", delay, "easetype", easeType,
			"onupdate", (System.Action<object>)(v => img.fillAmount = (float)v)));
	}
}
