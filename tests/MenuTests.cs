/*
 * Drives the example's scene through MenuManager's handlers under xUnit, then checks the resulting
 * texts, scales, active flags, saved prefs and printed log. The constructor clears static state
 * that would otherwise carry over from one test to the next. It also sends console output into a
 * buffer, where the stubs' Debug.Log lines land. Each test sets its prefs first and only then
 * calls Open, so the scene's components see them as they wake. Tests run one at a time because
 * they share PlayerPrefs, the static fields and the console.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty prefs and the example's scene, driven through the menu's own handlers.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Every line the stubs log ends up here; asserts search it, or count a phrase by splitting on
	/// it, where n matches give n+1 parts.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	MenuScene scene;
	MenuManager menu;

	/// <summary>
	/// xUnit makes a new instance for every test, so this reset runs before each one.
	/// </summary>
	public MenuTests()
	{
		PlayerPrefs.DeleteAll();
		MenuManager.FromToBikeSelectionis = MenuManager.CurrentStateInMenu.None;
		DontDestoryV.currentLevel = 0;
		System.Console.SetOut(output);
	}

	/// <summary>
	/// Calling it again builds a second scene; the earlier objects stay in memory, while the static
	/// Instance fields move to the new ones.
	/// </summary>
	void Open()
	{
		scene = MenuScene.Build();
		menu = scene.menu;
	}
	void Click(params string[] names)
	{
		foreach (string name in names)
		{
			menu.ButtonName(name);
		}
	}
	/// <summary>
	/// Reads the page's own scale only, unlike Program.Shown, which also checks every parent.
	/// </summary>
	static bool Shown(GameObject page)
	{
		return page.transform.localScale.x == 1f;
	}
	static bool Interactable(GameObject button)
	{
		return button.GetComponent<UnityEngine.UI.Button>().interactable;
	}
	/// <summary>
	/// A level counts as unlocked when its lock object is inactive.
	/// </summary>
	int Unlocked()
	{
		return menu.locks_lvls.Count(l => !l.activeSelf);
	}

	[Fact]
	public void OpenMenu_SeedsProgressAndPaintsTheScreen()
	{
		Open();
		// From empty prefs, coins read 100 and one level is played. So only level 0 is unlocked
		// and labelled PLAY, and bike 1 of 10 is shown.
		Assert.Equal("100", menu.txt_totalcoins.text);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstents.totLvlsPlayed));
		Assert.Equal(1, Unlocked());
		Assert.Equal("PLAY", menu.sets.txt_playtxt[0].text);
		Assert.Equal(1f, menu.sets.alllvlImgs[0].color.r);
		Assert.Equal("1/10", menu.txt_bikenumber.text);
		Assert.True(menu.btn_raceStart.gameObject.activeSelf);
		Assert.All(menu.txt_costs, t => Assert.Equal("buy", t.text));
		Assert.Equal("Sign In", menu.txt_signin.text);
		// With no soundOnoff key, sound is on and the label reads SOUND OFF.
		Assert.Equal("SOUND OFF", menu.soundtxt.text);
		Assert.Contains("ads: banner on Menu", output.ToString());
	}

	[Fact]
	public void OpenMenu_KeepsSavedProgressAndShowsWonStars()
	{
		PlayerPrefs.SetInt(MyGameConstents.myTotalcoins, 500);
		PlayerPrefs.SetInt(MyGameConstents.totLvlsPlayed, 3);
		PlayerPrefs.SetInt(MyGameConstents.selectedbike, 2);
		PlayerPrefs.SetInt(MyGameConstents.winstarsInLvl + 1, 2);
		Open();
		Assert.Equal("500", menu.txt_totalcoins.text);
		// Three levels played unlocks indices 0 to 2; the played ones read L1 and L2, and the next
		// one reads PLAY.
		Assert.Equal(new[] { "L1", "L2", "PLAY" }, menu.sets.txt_playtxt.Take(3).Select(t => t.text));
		Assert.Equal(3, Unlocked());
		// The saved bike index 2 shows as 3/10.
		Assert.Equal("3/10", menu.txt_bikenumber.text);
		RewardManager rewards = menu.GetComponent<RewardManager>();
		// Two stars saved for level 1 light the first two of its three images.
		Assert.Equal(new[] { true, true, false }, rewards.lvlWonStars[1].imgs.Select(i => i.gameObject.activeSelf));
		Assert.DoesNotContain(rewards.lvlWonStars[0].imgs, i => i.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(MenuManager.CurrentStateInMenu.lvlFinishtoNext, "levels")]
	[InlineData(MenuManager.CurrentStateInMenu.lvlfinistoquickrace, "modes")]
	public void OpenMenu_AfterALevelFinish_JumpsToItsPage(MenuManager.CurrentStateInMenu state, string page)
	{
		// Set before Open, so the menu that Open builds starts from this state.
		MenuManager.FromToBikeSelectionis = state;
		Open();
		Assert.Equal(new[] { page }, scene.pages.Where(Shown).Select(p => p.name));
	}

	[Fact]
	public void Pages_MoveWithEveryClickAndPlayTheClickSound()
	{
		Open();
		Click("RaceBtn");
		Assert.True(Shown(menu.ModeSelection) && !Shown(menu.homePage));
		Click("Career");
		Assert.True(Shown(menu.levelspage) && !Shown(menu.ModeSelection));
		Click("LevelsToBack", "careerToBack");
		Assert.True(Shown(menu.homePage) && !Shown(menu.ModeSelection));
		// RaceBtn, Career, LevelsToBack and careerToBack each play one click sound.
		Assert.Equal(4, output.ToString().Split("sound: click").Length - 1);
	}

	[Theory]
	[InlineData("HomeToBikeSelection", "home")]
	[InlineData("RaceBtn ModesToBikeSelection", "modes")]
	[InlineData("RaceBtn Career LevelsToBikeSelection", "levels")]
	[InlineData("RaceBtn Career BikeSelectionPage MapsToBikeSelection", "map")]
	[InlineData("RaceBtn quickRace", "modes")]
	[InlineData("RaceBtn Career BikeSelectionPage BikeSelection", "map")]
	public void BikeSelectToBack_ReturnsToThePageThatOpenedTheGarage(string wayIn, string page)
	{
		Open();
		// Each way in is a space-separated chain of button names, clicked in order.
		Click(wayIn.Split(' '));
		Assert.True(Shown(menu.bikeSelectionPage));
		Click("BikeSelectToBack");
		Assert.Equal(new[] { page }, scene.pages.Where(Shown).Select(p => p.name));
		Assert.Equal(MenuManager.CurrentStateInMenu.None, MenuManager.FromToBikeSelectionis);
	}

	[Fact]
	public void BrowseBikes_ShowsEachBikeAndClampsAtBothEnds()
	{
		Open();
		Click("priviousBike");
		// At the first bike, priviousBike leaves the index at 1/10.
		Assert.Equal("1/10", menu.txt_bikenumber.text);
		Click("Nextbike");
		Assert.Equal("2/10", menu.txt_bikenumber.text);
		// Bike index 1 shows a cost of 5000 and a power of 20 %, which is a fill of 0.2.
		Assert.Equal("5000", menu.txt_bikecost.text);
		Assert.Equal("20 %", menu.txt_range[0].text);
		Assert.Equal(0.2f, menu.powerimgs[0].fillAmount);
		Assert.True(menu.AllbikesSet[1].activeSelf && !menu.AllbikesSet[0].activeSelf);
		Assert.True(menu.btnshare.activeSelf && !menu.btnBuy.activeSelf && !menu.btn_raceStart.gameObject.activeSelf);
		Click("Nextbike");
		Assert.True(menu.btnBuy.activeSelf && !menu.btnshare.activeSelf);
		// Ten more clicks from 3/10 would pass the end, so the index stops at 10/10.
		Click(Enumerable.Repeat("Nextbike", 10).ToArray());
		Assert.Equal("10/10", menu.txt_bikenumber.text);
	}

	[Fact]
	public void BuySelectedBike_SpendsCoinsOwnsAndSelectsTheBike()
	{
		PlayerPrefs.SetInt(MyGameConstents.myTotalcoins, 6000);
		Open();
		Click("Nextbike");
		menu.BuySelectedBike();
		// 6000 coins less the 5000 cost of bike index 1 leaves 1000.
		Assert.Equal("1000", menu.txt_totalcoins.text);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstents.wonedbikes + 1));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstents.selectedbike));
		Assert.True(menu.btn_raceStart.gameObject.activeSelf && !menu.btnshare.activeSelf);
	}

	[Fact]
	public void BuySelectedBike_WithTooFewCoins_ChangesNothingAndShowsTheToast()
	{
		Open();
		Click("Nextbike", "Nextbike");
		// Bike index 2 against only the seeded 100 coins.
		menu.BuySelectedBike();
		Assert.Contains("toast: No enogh coins", output.ToString());
		Assert.Equal("100", menu.txt_totalcoins.text);
		Assert.Equal(0, PlayerPrefs.GetInt(MyGameConstents.wonedbikes + 2));
		Assert.Equal(0, PlayerPrefs.GetInt(MyGameConstents.selectedbike));
		Assert.True(menu.btnBuy.activeSelf);
	}

	[Fact]
	public void Share_HandsTheShareUrlToTheSharingService()
	{
		Open();
		Click("Nextbike");
		menu.Share();
		Assert.Contains("share: " + AdsManager.Instance.shareFBUrl, output.ToString());
	}

	[Fact]
	public void UnlockBike_OwnsTheShownBike()
	{
		Open();
		Click("Nextbike", "Nextbike");
		// Called directly, with no purchase, for bike index 2.
		menu.UnlockBike();
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstents.wonedbikes + 2));
		Assert.True(menu.btn_raceStart.gameObject.activeSelf && !menu.btnBuy.activeSelf);
	}

	[Fact]
	public void SelectLvl_OpensTheMapOfAnUnlockedLevelOnly()
	{
		PlayerPrefs.SetInt(MyGameConstents.totLvlsPlayed, 3);
		PlayerPrefs.SetInt(MyGameConstents.winstarsInLvl + 2, 3);
		Open();
		Click("Career");
		// With three levels played, level 5 is still locked, so the levels page stays. Level 2
		// then opens the map page with only map 2 active.
		menu.SelectLvl(scene.named["5"]);
		Assert.True(Shown(menu.levelspage) && !Shown(menu.mapPage));
		menu.SelectLvl(scene.named["2"]);
		Assert.True(Shown(menu.mapPage) && !Shown(menu.levelspage));
		Transform maps = menu.mapsParent.transform;
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, maps.childCount).Where(i => maps.GetChild(i).gameObject.activeSelf));
		// Three stars saved for level 2 light all three map stars.
		Assert.All(menu.GetComponent<RewardManager>().mapWonStars, s => Assert.True(s.gameObject.activeSelf));
	}

	[Theory]
	[InlineData("quickRace", 17)]
	[InlineData("Freeride", 18)]
	[InlineData("BikeSelection", 3)]
	public void LoingPage_LoadsTheRaceSceneAndSavesTheShownBike(string wayIn, int buildIndex)
	{
		// Two levels played unlocks level 1, which SelectLvl then picks.
		PlayerPrefs.SetInt(MyGameConstents.totLvlsPlayed, 2);
		Open();
		Click("Career");
		menu.SelectLvl(scene.named["1"]);
		// The Nextbike before LoingPage shows bike index 1, which is what selectedbike then holds.
		Click(wayIn, "Nextbike", "LoingPage");
		// Carriage returns are dropped so that the newline matches on any platform, and the
		// newline makes the build index match whole.
		Assert.Contains("load scene " + buildIndex + "\n", output.ToString().Replace("\r", ""));
		Assert.True(Shown(menu.loadingPage) && !Shown(menu.panelSet));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstents.selectedbike));
	}

	[Fact]
	public void Popups_OpenAndCloseWithThePlusButton()
	{
		Open();
		Click("packs");
		// While a popup is open, the plus button is hidden.
		Assert.True(Shown(menu.packs) && !Shown(menu.pluseBtn));
		menu.closePop(menu.packs);
		Assert.True(!Shown(menu.packs) && Shown(menu.pluseBtn));
		Click("store", "settings");
		Assert.True(Shown(menu.store) && Shown(menu.settingsPop));
		Click("freecash");
		Assert.True(Shown(menu.freecash) && !Shown(menu.store));
		menu.closePop(menu.settingsPop);
		menu.PopUpEnableV(menu.store);
		Assert.True(Shown(menu.store) && !Shown(menu.settingsPop));
	}

	[Fact]
	public void Sound_FlipsTheSavedFlagTheLabelAndTheMute()
	{
		Open();
		Click("sound");
		Assert.Equal(0, PlayerPrefs.GetInt(MyGameConstents.soundOnoff));
		Assert.Equal("SOUND ON", menu.soundtxt.text);
		Assert.True(SoundManager.Instance.source.mute);
		Click("sound");
		Assert.Equal("SOUND OFF", menu.soundtxt.text);
		Assert.False(SoundManager.Instance.source.mute);
	}

	[Fact]
	public void Sound_SavedOffOpensMutedWithTheOnLabel()
	{
		PlayerPrefs.SetInt(MyGameConstents.soundOnoff, 0);
		Open();
		Assert.Equal("SOUND ON", menu.soundtxt.text);
		Assert.True(SoundManager.Instance.source.mute);
		// A muted AudioSource logs nothing, so no click sound appears.
		Assert.DoesNotContain("sound: click", output.ToString());
	}

	[Fact]
	public void Store_AsksForEachProductAndTheUnpaidStoreGrantsNothing()
	{
		// Listed in product order: button i asks for product i, so pack1 is product0 and noads is
		// product9.
		string[] buttons = { "pack1", "pack2", "pack3", "pack4", "pack5", "pack6", "UnlockallLevels", "Unlockallbikes", "UnlockallBikesandLevells", "noads" };
		Open();
		Click(buttons);
		string printed = output.ToString();
		for (int i = 0; i < buttons.Length; i++)
		{
			Assert.Contains("store: product" + i + " unpaid", printed);
		}
		Assert.Equal("100", menu.txt_totalcoins.text);
		Assert.Equal(1, Unlocked());
		Assert.Equal(0, PlayerPrefs.GetInt(MyGameConstents.allbikespurchasedSuccess));
		Assert.True(menu.noadsBtn.activeSelf);
	}

	[Fact]
	public void Store_ShowsStoredPricesAndHidesNoAdsOncePaid()
	{
		// Prices come from prefs under the product id strings; a missing one shows buy.
		PlayerPrefs.SetString("product3", "$1.99");
		PlayerPrefs.SetString("NoAdsRequired", "success");
		Open();
		Assert.Equal("$1.99", menu.txt_costs[3].text);
		Assert.Equal("buy", menu.txt_costs[2].text);
		Assert.False(menu.noadsBtn.activeSelf);
	}

	[Fact]
	public void UnlockAllLevelsAndBikes_UnlocksEverythingAndTurnsTheButtonsOff()
	{
		Open();
		menu.UnlockAllLevelsAndBikes();
		Assert.Equal(15, Unlocked());
		Assert.Equal("PLAY", menu.sets.txt_playtxt[14].text);
		Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(1, PlayerPrefs.GetInt(MyGameConstents.wonedbikes + i)));
		Assert.All(menu.btns_unlockAllLvls.Concat(menu.btns_unlockAllBikes).Append(menu.unlockAllLAndB_Btn),
			b => Assert.False(Interactable(b)));
		Assert.True(menu.btn_raceStart.gameObject.activeSelf);
	}

	[Fact]
	public void UnlockAll_ButtonsFollowTheirFlagsWhenTheMenuOpens()
	{
		Open();
		// HowmnyLvlsUnlocked(15) saves the all-levels flag, and a fresh Open shows how a new menu
		// sets the buttons from it.
		menu.HowmnyLvlsUnlocked(15);
		Assert.True(PlayerPrefs.HasKey(MyGameConstents.allLvlsPurchasedSuccess));
		Open();
		Assert.False(Interactable(menu.btns_unlockAllLvls[0]));
		Assert.True(Interactable(menu.btns_unlockAllBikes[0]));
		Assert.True(Interactable(menu.unlockAllLAndB_Btn));
		for (int i = 0; i < 10; i++)
		{
			// Owning all ten bikes turns off both the all-bikes button and the both button on the
			// next Open.
			PlayerPrefs.SetInt(MyGameConstents.wonedbikes + i, 1);
		}
		Open();
		Assert.False(Interactable(menu.btns_unlockAllBikes[0]));
		Assert.False(Interactable(menu.unlockAllLAndB_Btn));
	}

	[Fact]
	public void Ads_GoThroughTheAdsServiceAndRewardNoCoins()
	{
		Open();
		Click("moregames", "watchvedio");
		// More games is asked for twice, once by button and once directly; the stub video never
		// finishes, so coins stay at 100.
		menu.OpenMoreGames();
		string printed = output.ToString();
		Assert.Equal(2, printed.Split("ads: more games").Length - 1);
		Assert.Contains("ads: rewarded video", printed);
		Assert.Equal(100, PlayerPrefs.GetInt(MyGameConstents.myTotalcoins));
	}

	[Fact]
	public void PlayGames_SignsInAndOutAndOpensBoards()
	{
		Open();
		menu.SigninBtnclick();
		Assert.Equal("Sign Out", menu.txt_signin.text);
		menu.SigninBtnclick();
		Assert.Equal("Sign In", menu.txt_signin.text);
		menu.OnLeaderboardClick();
		menu.OnAchievementsClick();
		Assert.Contains("play games: leaderboard", output.ToString());
		Assert.Contains("play games: achievements", output.ToString());

		// Back from a race, the menu scene loads again: only its new menu follows the sign-in.
		MenuManager earlier = menu;
		Open();
		menu.SigninBtnclick();
		Assert.Equal("Sign Out", menu.txt_signin.text);
		Assert.Equal("Sign In", earlier.txt_signin.text);
	}

	[Fact]
	public void DiscountPopup_ReadsItsPricesOnTheFirstShowOnly()
	{
		PlayerPrefs.SetString("product8", "$9");
		// product8 supplies the old price and product10 the discounted one.
		PlayerPrefs.SetString("product10", "$4");
		Open();
		DiscountPopUpHandler popup = scene.discount;
		popup.gameObject.SetActive(true);
		Assert.Equal("$9", popup.OldPrice.text);
		Assert.Equal("$4", popup.NewPrice.text);
		popup.CloseClick();
		Assert.False(popup.gameObject.activeSelf);
		// A new price set after the first show is ignored, as the popup read its prices once.
		PlayerPrefs.SetString("product10", "$2");
		popup.gameObject.SetActive(true);
		Assert.Equal("$4", popup.NewPrice.text);
		// Buying asks for product10 and closes the popup.
		popup.OnBuyClick();
		Assert.Contains("store: product10 unpaid", output.ToString());
		Assert.False(popup.gameObject.activeSelf);
	}
}
