// Stand-in for the sharing service: prints the url it would share.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
	}
	public void Share(string url)
	{
		Debug.Log("share: " + url);
	}
}
