// Stand-in for the ads service: prints what it is asked. No ad shows, and no video is watched to the
// end, so nothing is rewarded.
using UnityEngine;

public enum ReachedPage
{
	Menu
}

public enum RewardType
{
	Coins
}

public class AdsManager : MonoBehaviour
{
	[System.Serializable]
	public class ProductId
	{
		public string id;
	}

	public static AdsManager Instance;
	/// <summary>
	/// Set by the scene: 0-5 coin packs, 6 all levels, 7 all bikes, 8 both, 9 no ads, 10 both at the
	/// discount price.
	/// </summary>
	public ProductId[] productIds;
	public string shareFBUrl;

	void Awake()
	{
		Instance = this;
	}
	public void SetStatus(ReachedPage page, int status)
	{
		Debug.Log("ads: banner on " + page);
	}
	public void ShowMoreGames()
	{
		Debug.Log("ads: more games");
	}
	public void ShowRewardedVideo(RewardType reward)
	{
		Debug.Log("ads: rewarded video for " + reward + " not watched to the end, no reward");
	}
	public void ShowToast(string message)
	{
		Debug.Log("toast: " + message);
	}
}
