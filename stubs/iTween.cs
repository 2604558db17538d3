// Stand-in for iTween: no frames run here, so each tween lands on its end state at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeOutBounce,
		easeOutExpo,
		easeOutElastic
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}
	/// <summary>
	/// Tweens from the given scale back to the object's own, where it is left.
	/// </summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
	}
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), target.transform.localScale.z);
	}
	public static void ValueTo(GameObject target, Hashtable args)
	{
		((Action<object>)args["onupdate"])(args["to"]);
	}
}
