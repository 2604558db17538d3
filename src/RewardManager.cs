using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stars won per level (0 to 3, stored under winstarsInLvl plus the level index): on every
/// level button, and on the map page for the selected level.
/// </summary>
public class RewardManager : MonoBehaviour
{
	public starDisImgs[] lvlWonStars; // won-star images of each level button, indexed by level
	public Image[] mapWonStars;

	public void MenuStarssystem()
	{
		for (int i = 0; i < lvlWonStars.Length; i++)
		{
			ShowStars(lvlWonStars[i].imgs, i);
		}
	}
	public void LvlRewardInfo()
	{
		ShowStars(mapWonStars, DontDestoryV.currentLevel);
	}
	void ShowStars(Image[] stars, int lvl)
	{
		int won = PlayerPrefs.GetInt(MyGameConstents.winstarsInLvl + lvl);
		for (int k = 0; k < stars.Length; k++)
		{
			stars[k].gameObject.SetActive(k < won);
		}
	}
}
