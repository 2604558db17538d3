/*
 * Drives the main menu of a bike racing game. On Start it writes default save values into
 * PlayerPrefs when they are missing, then builds the screen from that saved state: level locks,
 * the bike on show, purchase buttons, sign-in text and sound text. ButtonName takes the name of
 * the pressed button and shows or hides pages by setting their scale to one or zero, then runs
 * their tweens. The static FromToBikeSelectionis records how the player reached bike selection, so
 * the back button and the race loader can pick the right page or scene. Bike ownership is saved
 * under one PlayerPrefs key per bike index, and two fixed lists give each bike its price and
 * power. AllLvels and starDisImgs hold per-level UI arrays set in the inspector, and
 * MyGameConstents holds the PlayerPrefs key names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
	#region All_Global_Defines_And Data
	/// <summary>
	/// Records which page opened bike selection. The back button and the race loader both branch on
	/// it, and Start reads lvlFinishtoNext and lvlfinistoquickrace to open the career or race page
	/// as soon as the menu loads.
	/// </summary>
	public enum CurrentStateInMenu
	{
		None,
		HomeToBikeSelection,
		ModesToBikeSelection,
		LevesToBikeSelection,
		MapsToBikeSelection,
		quickraceToBikeSelection,
		freerideToBikeSelection,
		lvlfinistoquickrace,
		lvlFinishtoNext
	}
	/// <summary>
	/// Points to the live menu. Start destroys any earlier instance and then stores itself here.
	/// </summary>
	public static MenuManager _inst;


	public GameObject homePage;
	public GameObject ModeSelection;
	public GameObject levelspage;
	public GameObject mapPage;
	public GameObject bikeSelectionPage;
	public GameObject loadingPage;

	public	GameObject	panelSet;
	public	GameObject	packs;
	public	GameObject	store;
	public	GameObject	freecash;
	public	GameObject	pluseBtn;
	public	GameObject	settingsPop;
	/// <summary>
	/// Index of the bike on show. It is used in AllbikesSet, bikesCost and bikepower, and the
	/// Nextbike and priviousBike cases clamp it to 0..AllbikesSet.Length-1.
	/// </summary>
	private int currentbike; // current shown  bike
	 public GameObject[] AllbikesSet; // all of ten bikes attribute
	public GameObject BikeSeltStarBtn;
	public GameObject mapsParent;
 private	string selectedLvl_v;
	private	Color myclr;
	public	Text txt_signin;
	public	Text soundtxt;

	/// <summary>
	/// Static, so the value is kept when a new menu instance replaces the old one after a scene
	/// load.
	/// </summary>
	public static CurrentStateInMenu FromToBikeSelectionis = CurrentStateInMenu.None;
	/// <summary>
	/// Indexed by level. HowmnyLvlsUnlocked hides the first totLvlsPlayed entries.
	/// </summary>
	public GameObject[] locks_lvls;// all lvls locks


	[Header("All Lvels Set")]
	public AllLvels sets;
	public Text txt_bikenumber;

	public GameObject btnBuy;
	public GameObject btnshare;
	public Text txt_bikecost;
	public Button btn_raceStart;
	public Text txt_totalcoins;
	public Text[] txt_range;
	public	Text[]txt_costs;
	

	public GameObject[] btns_unlockAllBikes;
	public GameObject[] btns_unlockAllLvls;
	public GameObject unlockAllLAndB_Btn;


	public GameObject noadsBtn;

	public Image[] powerimgs;
	public GameObject[] power_obj;
	/// <summary>
	/// Coin price by bike index; for example bike 2 costs 50000. Bike 1 is listed at 5000, but
	/// while it is unowned SelectedBikeCost shows the share button for it instead of buy.
	/// </summary>
	List<int> bikesCost = new List<int> {1000, 5000, 50000, 100000, 150000, 200000, 300000, 500000, 750000, 1000000};

	/// <summary>
	/// Fill amount of the power bars by bike index; for example bike 3 fills each bar to 0.4, and
	/// its range text shows that value times 100 with a percent sign.
	/// </summary>
	List<float> bikepower = new List<float>() {0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f};
	static Dictionary<string, int> uc;
	#endregion
	#region Setting_And_Methdods


	// Use this for initialization
	void Start()
	{


		// Returning to the menu scene brings a new menu; the previous one, kept by DontDestroyOnLoad,
		// is destroyed so that its OnDisable unsubscribes it from the sign-in event.
		if (_inst)
		{
			Destroy(_inst.gameObject);
		}
		_inst = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Applied by HowmnyLvlsUnlocked to the texts and images of unlocked levels.
		myclr = new Color(255, 255, 255, 255);
		// Keeps the menu alive across scene loads, which is why Start first destroys any earlier
		// instance.
		DontDestroyOnLoad (gameObject);
		// Each default below is written only when its key is missing, so saved progress is never
		// reset.
		if (!PlayerPrefs.HasKey(MyGameConstents.myTotalcoins))
		{
		PlayerPrefs.SetInt(MyGameConstents.myTotalcoins, 100);
		}
		totalcoinsUpdate();
		if(!PlayerPrefs.HasKey(MyGameConstents.selectedbike))
		{
			PlayerPrefs.SetInt(MyGameConstents.selectedbike, 0);
	     }
		if(!PlayerPrefs.HasKey(MyGameConstents.totLvlsPlayed))
		{
			PlayerPrefs.SetInt(MyGameConstents.totLvlsPlayed, 1);
		}
		if (!PlayerPrefs.HasKey(MyGameConstents.allbikespurchasedSuccess))
		{
			PlayerPrefs.SetInt(MyGameConstents.allbikespurchasedSuccess, 0);
		}
		  if(!PlayerPrefs.HasKey("UnlockAllLevelsBikes"))
		{
			PlayerPrefs.SetInt("UnlockAllLevelsBikes",0);
		}
		 if(!PlayerPrefs.HasKey("Discount"))
		{
		 PlayerPrefs.SetInt("Discount",0);
		}
		// Runs before CurrentBikeModer seeds the per-bike keys. On a first run those keys read as
		// 0, so the all-bikes flag stays unset.
		checkBikesPurchaseStatuscheck();


		HowmnyLvlsUnlocked(PlayerPrefs.GetInt(MyGameConstents.totLvlsPlayed));

		// The menu opens on the last bike raced or bought.
		currentbike = PlayerPrefs.GetInt(MyGameConstents.selectedbike);
		// Also seeds the ownership keys for any bike that has none yet.
		CurrentBikeModer(currentbike);
		gameObject.GetComponent<RewardManager>().MenuStarssystem(); // this will call the methd for collectively Menu stars udpate ,first loading. as main menu is start the scene

		//check how tp play is pressed.
		if (FromToBikeSelectionis == CurrentStateInMenu.lvlFinishtoNext)
		{
			// Skips the home and mode pages and opens the levels page.
			ButtonName("Career");
		}

			

		else if (FromToBikeSelectionis == CurrentStateInMenu.lvlfinistoquickrace)
		{
			ButtonName("RaceBtn");
		}
			
		if (AdsManager.Instance)
	    {
			// Each cost text shows the string saved under the product id at the same index, or
			// "buy" if none is saved. productIds must be at least as long as txt_costs.
			for (int i = 0; i < txt_costs.Length; i++)
			{

				txt_costs[i].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "buy");
			}
		  if ((PlayerPrefs.GetString("NoAdsRequired") == "success"))
		    {
				noadsBtn.SetActive(false);
			 }
			//Show Banner On run time As a patch.
			AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
		}


		// Only the key's presence is checked. unlockAllLvls stores 0 under it, so a key that
		// exists means all levels were bought.
		if (PlayerPrefs.HasKey(MyGameConstents.allLvlsPurchasedSuccess))
		{
			for (int i = 0; i < btns_unlockAllLvls.Length; i++)
			{

				btns_unlockAllLvls[i].GetComponent<Button>().interactable = false;
			}
		}

		if (PlayerPrefs.GetInt(MyGameConstents.allbikespurchasedSuccess) == 1)
		{
			btnBuy.SetActive(false);
			btnshare.SetActive(false);
			for (int i = 0; i < btns_unlockAllBikes.Length; i++)
			{

				btns_unlockAllBikes[i].GetComponent<Button>().interactable = false;
			}
		}
		// The combined unlock button is disabled only once both the levels purchase and the bikes
		// purchase are recorded.
		if (PlayerPrefs.HasKey(MyGameConstents.allLvlsPurchasedSuccess) && PlayerPrefs.GetInt(MyGameConstents.allbikespurchasedSuccess) == 1)
		{
			unlockAllLAndB_Btn.GetComponent<Button>().interactable = false;
		}

		if (AdsManager.Instance)
		{
			// Sets the sign-in label from the current state. Later changes arrive through the
			// event subscribed in OnEnable.
			OnPlayGamesConnected(PlayGameServicesHandler.Instance.IsSignedIn);
		}


		// Makes the sound button text match the saved sound setting.
		OnSoundTextChanged();
	}
	#endregion


	#region Ui_Animation_Functions

	/// <summary>
	/// The subscription is made only when AdsManager exists, and OnDisable unsubscribes under the
	/// same condition.
	/// </summary>
	void OnEnable()
	{
		if(AdsManager.Instance)
		   PlayGameServicesHandler.PlayGamesSignInEvent += OnPlayGamesConnected;
	}

	void OnDisable()
	{
		if (AdsManager.Instance)
			PlayGameServicesHandler.PlayGamesSignInEvent -= OnPlayGamesConnected;
	}

	/// <summary>
	/// Call this after any change to the coin balance; the label is not updated on its own.
	/// </summary>
	public void totalcoinsUpdate()
	{
		txt_totalcoins.text = PlayerPrefs.GetInt(MyGameConstents.myTotalcoins).ToString();
	}

	/// <summary>
	/// The label names the action available: "Sign Out" while signed in, "Sign In" otherwise.
	/// </summary>
	void OnPlayGamesConnected(bool isSignedIn)
	{
		if (!isSignedIn)
		{
		 txt_signin.text = "Sign In";
		}
		else
		{
		txt_signin.text = "Sign Out";
		}
	}
	public void SigninBtnclick()
	{
		if (AdsManager.Instance)
		{
			PlayGameServicesHandler.Instance.PlayGamesButtonClick();
		}
	}
	public void OnLeaderboardClick()
	{
		if (AdsManager.Instance)
		{
			PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
	    }
	}
	public void OnAchievementsClick()
	{
		if (AdsManager.Instance)
		{
			PlayGameServicesHandler.Instance.ShowAcheivements();
		}
	}
	/// <summary>
	/// Handles every menu button, choosing the case by button name after a click sound. Pages are
	/// hidden by scale rather than SetActive, so their objects stay active. A name that matches no
	/// case only plays the sound.
	/// </summary>
	public void ButtonName(string myBtn)
	{
		if (SoundManager.Instance)
		{
			SoundManager.Instance.PlaySound(0);
		}
		switch (myBtn)
		{

			// To Select Mode
			case "RaceBtn":
				SetScaleZero(homePage);
				SetScaleOne(ModeSelection);
				Tween_Menu.myScript.Menu_Out();
				Tween_Mode.myScript.modesPgeIn();
				break;
			case "Career":
				SetScaleZero(homePage);
				SetScaleZero(ModeSelection);
				SetScaleOne(levelspage);
				Tween_Levels.myscript.levelsin();
				break;
			case "quickRace":
				// Sets the state so that the back button returns to the mode page and LoingPage
				// loads scene 17.
				FromToBikeSelectionis = CurrentStateInMenu.quickraceToBikeSelection;
				SetScaleZero(ModeSelection);
				SetScaleOne(bikeSelectionPage);
				Tween_Garage.myscript.AttributsIn();
				Debug.Log("Under the construction");
				break;
			case "Freeride":
				// Sets the state so that the back button returns to the mode page and LoingPage
				// loads scene 18.
				FromToBikeSelectionis = CurrentStateInMenu.freerideToBikeSelection;
				SetScaleZero(ModeSelection);
				SetScaleOne(bikeSelectionPage);
				Tween_Garage.myscript.AttributsIn();
				Debug.Log("Under the construction");
				break;
			//Back Btns
			case "careerToBack":
				SetScaleZero(ModeSelection);
				SetScaleOne(homePage);
				Tween_Menu.myScript.Menu_In();
				break;
			case "LevelsToBack":
				SetScaleZero(levelspage);
				SetScaleOne(ModeSelection);
				Tween_Mode.myScript.modesPgeIn();
				break;
			case "MapToBack":
				SetScaleZero(mapPage);
				SetScaleOne(levelspage);

				break;


			// From None it shows the bike page together with the star button. For any of the four
			// XToBikeSelection states it does nothing, and for every other state it shows the bike
			// page without changing the star button.
			case "BikeSelection":
				if (FromToBikeSelectionis == CurrentStateInMenu.None)
				{
					SetScaleZero(mapPage);
					SetScaleOne(bikeSelectionPage);
					Tween_Garage.myscript.AttributsIn();
					SetScaleOne(BikeSeltStarBtn);
				}
				else if (FromToBikeSelectionis != CurrentStateInMenu.HomeToBikeSelection 
					&& FromToBikeSelectionis != CurrentStateInMenu.ModesToBikeSelection
					&& FromToBikeSelectionis != CurrentStateInMenu.LevesToBikeSelection
					&& FromToBikeSelectionis != CurrentStateInMenu.MapsToBikeSelection)
					
				{
					SetScaleZero(mapPage);
					SetScaleOne(bikeSelectionPage);
					Tween_Garage.myscript.AttributsIn();
				}
				break;
		
			case "BikeSelectToBack":
				// Goes back to the page that the state names. The default branch covers None and
				// both level-finish states and returns to the map page.
				switch (FromToBikeSelectionis)
				{
					case CurrentStateInMenu.HomeToBikeSelection:
						SetScaleOne(homePage);
						SetScaleZero(bikeSelectionPage);
						break;
					case CurrentStateInMenu.ModesToBikeSelection:
						SetScaleOne(ModeSelection);
						SetScaleZero(bikeSelectionPage);
					
						break;
					case CurrentStateInMenu.LevesToBikeSelection:
						SetScaleOne(levelspage);
						SetScaleZero(bikeSelectionPage);
						break;
					case CurrentStateInMenu.MapsToBikeSelection:
						SetScaleOne(mapPage);
						Tween_mappage.myscript.Mappagein();
						SetScaleZero(bikeSelectionPage);
					
						break;
					case CurrentStateInMenu.quickraceToBikeSelection:
						SetScaleZero(bikeSelectionPage);
						SetScaleOne(ModeSelection);
						Tween_Mode.myScript.modesPgeIn();
						break;
					case CurrentStateInMenu.freerideToBikeSelection:
						SetScaleZero(bikeSelectionPage);
						SetScaleOne(ModeSelection);
						Tween_Mode.myScript.modesPgeIn();
						break;
					default:
						SetScaleOne(mapPage);
						Tween_mappage.myscript.Mappagein();
						SetScaleZero(bikeSelectionPage);
						break;
				}
				// Clears the state so that the next entry to bike selection starts from None.
				FromToBikeSelectionis = CurrentStateInMenu.None;
				break;


			//Bike Selecting btns

			case "Nextbike":
				// With ten bikes, pressing next on index 9 leaves it at 9, and pressing previous
				// on 0 leaves it at 0.
				currentbike++;
				currentbike = Mathf.Clamp(currentbike, 0, AllbikesSet.Length - 1);
				CurrentBikeModer(currentbike);
				break;
			case "priviousBike":
				currentbike--;
				currentbike = Mathf.Clamp(currentbike, 0, AllbikesSet.Length - 1);
				CurrentBikeModer(currentbike);
				break;


			// Saves the bike on show as the selected bike before loading. SelectedBikeCost shows
			// btn_raceStart only for owned bikes.
			case "LoingPage":
				if (FromToBikeSelectionis == CurrentStateInMenu.quickraceToBikeSelection)
				{
					SetScaleZero(panelSet);
					SetScaleOne(loadingPage);
					FromToBikeSelectionis = CurrentStateInMenu.None;
					PlayerPrefs.SetInt(MyGameConstents.selectedbike, currentbike);

					LoadingBar._inst.LoadScene(17);
				}
				else if (FromToBikeSelectionis == CurrentStateInMenu.freerideToBikeSelection)
				{
					SetScaleZero(panelSet);
					SetScaleOne(loadingPage);
					FromToBikeSelectionis = CurrentStateInMenu.None;
					PlayerPrefs.SetInt(MyGameConstents.selectedbike, currentbike);

					LoadingBar._inst.LoadScene(18);
				}
				else
				{
					SetScaleZero(panelSet);
					SetScaleOne(loadingPage);

					FromToBikeSelectionis = CurrentStateInMenu.None;

					PlayerPrefs.SetInt(MyGameConstents.selectedbike, currentbike);
					// Career scenes follow the level number, so level 3 loads scene 5.
					LoadingBar._inst.LoadScene(DontDestoryV.currentLevel + 2);
				}
				break;
			// Each XToBikeSelection case records its source page and hides the star button that
			// the map route shows.
			case "HomeToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.HomeToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(homePage);
				SetScaleZero(BikeSeltStarBtn);
				break;
			case "ModesToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.ModesToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(ModeSelection);
				SetScaleZero(BikeSeltStarBtn);
				break;
			case "LevelsToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.LevesToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(levelspage);
				SetScaleZero(BikeSeltStarBtn);
			
				break;
			case "MapsToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.MapsToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(mapPage);
			
				SetScaleZero(BikeSeltStarBtn);
			
				break;
			// This case shows the map page, not the bike page. SelectLvl uses it after a level is
			// chosen.
			case "BikeSelectionPage":
				SetScaleZero(levelspage);
				SetScaleOne(mapPage);
				Tween_mappage.myscript.Mappagein();
				SetScaleOne(BikeSeltStarBtn);
				break;

			// Opening the packs hides the other popups and the plus button. closePop shows the
			// plus button again.
			case "packs":
				SetScaleOne(packs);
				SetScaleZero(store);
				SetScaleZero(freecash);
				SetScaleZero(pluseBtn);
				SetScaleZero(settingsPop);
				packs.GetComponent<Tween_Packs>().Packs_In();
				break;
			case "store":
				SetScaleOne(store);
				store.GetComponent<Tween_Packs>().Packs_In();
				break;
			case "freecash":
				SetScaleOne(freecash);
				SetScaleZero(store);
				freecash.GetComponent<Tween_Packs>().Packs_In();
				break;
			case "settings":
				SetScaleOne(settingsPop);
				settingsPop.GetComponent<Tween_Packs>().Packs_In();
				break;
			case "sound":
				
				SoundsOnOff();
				break;
			// Each pack case buys one product through Purchaser, using indexes 0 to 9, and only
			// when AdsManager exists.
			case "pack1":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(0);
				}
				break;
			case "pack2":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(1);
				}

				break;
			case "pack3":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(2);
				}
				break;
			case "pack4":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(3);
				}
				break;
			case "pack5":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(4);
				}
				break;
			case "pack6":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(5);
				}
				break;
			case "UnlockallLevels":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(6);
				}
				break;
			case "Unlockallbikes":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(7);
				}
				break;
			case "UnlockallBikesandLevells":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(8);
				}
				break;
			case "noads":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(9);
				}
				break;
			case "moregames":
				if (AdsManager.Instance)
				{
					AdsManager.Instance.ShowMoreGames();
				}

				break;

			case "watchvedio":
				if (AdsManager.Instance)
				{
					AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
				}
				break;
				
		}
	}
	/// <summary>
	/// A missing key reads as 1, which counts as sound on. Each call flips the value, and the label
	/// then names the next action, so "SOUND ON" is shown while sound is off.
	/// </summary>
	void SoundsOnOff()
	{
		if (PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 0)
		{
			PlayerPrefs.SetInt(MyGameConstents.soundOnoff, 1);
			soundtxt.text = "SOUND OFF";
		}
		else if(PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 1)
		{
			PlayerPrefs.SetInt(MyGameConstents.soundOnoff, 0);
			soundtxt.text = "SOUND ON";
		}
		// SoundManager applies the new setting to its audio sources.
		SoundManager.Instance.SetAudioSourceStatus();
	}
	/// <summary>
	/// Uses the same value-to-label mapping as SoundsOnOff.
	/// </summary>
	public void OnSoundTextChanged()
	{
		if (PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 1)
		{
			soundtxt.text = "SOUND OFF";
		}
		else if (PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 0)
		{
			soundtxt.text = "SOUND ON";
		}
	}
	public void closePop(GameObject obj_Mypop)
	{
		SetScaleZero(obj_Mypop);
		// Closing the coin packs popup brings back the plus button that the packs case hid.
		if (obj_Mypop.name == "Packs_coins")
		{
			SetScaleOne(pluseBtn);
		}
	}
	/// <summary>
	/// The level object's name must parse as an integer, because int.Parse throws otherwise. Levels
	/// count from 0, so with totLvlsPlayed at 1 only level "0" opens. A locked level changes
	/// nothing on screen, but currentLevel is still set.
	/// </summary>
	public void SelectLvl(GameObject lvlObject)
	{

		int lvlsUnlocked = PlayerPrefs.GetInt(MyGameConstents.totLvlsPlayed);

		selectedLvl_v = lvlObject.name;
		DontDestoryV.currentLevel = int.Parse(selectedLvl_v);

		if (DontDestoryV.currentLevel < lvlsUnlocked)
		{
			ButtonName("BikeSelectionPage");

			gameObject.GetComponent<RewardManager>().LvlRewardInfo();
			// Activates only the map child whose index equals the level and deactivates the rest.
			for (int i = 0; i < mapsParent.transform.childCount; i++)
			{
				if (i == DontDestoryV.currentLevel)
				{
					//this will trigger each map bgScane UI to update itself
					mapsParent.transform.GetChild(i).gameObject.SetActive(true);
				}
				else
				{
					mapsParent.transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
	}

	#endregion


	#region selecting_Bikes_And_Upgrades
	/// <summary>
	/// If the player has enough coins, the price is deducted and the bike is marked owned and
	/// selected. For example, 6000 coins buying bike 1 for 5000 leaves 1000 and writes 1 under
	/// "wonedbikes1". The key joins the prefix with the index, the same as the i.ToString() keys
	/// elsewhere.
	/// </summary>
	public void BuySelectedBike()
	{
		int total_coins = PlayerPrefs.GetInt(MyGameConstents.myTotalcoins);

		if (bikesCost[currentbike] <= total_coins)
		{
			PlayerPrefs.SetInt(MyGameConstents.myTotalcoins, total_coins - bikesCost[currentbike]);

			PlayerPrefs.SetInt(MyGameConstents.wonedbikes + currentbike, 1);
			Debug.Log(currentbike + " selected bike is " + PlayerPrefs.GetInt(MyGameConstents.wonedbikes + currentbike) + " bike is unlocked");

			SelectedBikeCost(currentbike);
			PlayerPrefs.SetInt(MyGameConstents.selectedbike, currentbike);
			totalcoinsUpdate();

		}

		else if (AdsManager.Instance)
		{
			AdsManager.Instance.ShowToast("No enogh coins");
		}
	}

	/// <summary>
	/// Marks the bike on show as owned without charging coins, then refreshes the bike display.
	/// </summary>
	public void UnlockBike()
	{
		PlayerPrefs.SetInt(MyGameConstents.wonedbikes + currentbike, 1);
		CurrentBikeModer(currentbike);
	}
	public void Share()
	{
		FacebookHandler.Instance.Share(AdsManager.Instance.shareFBUrl);
	}
	/// <summary>
	/// The argument is overwritten with currentbike, so the method always shows the current bike.
	/// </summary>
	void CurrentBikeModer(int mybike)
	{
		mybike = currentbike;



		for (int a = 0; a < powerimgs.Length; a++)
		{
			// Every power bar gets the same fill. txt_range must have at least as many entries as
			// powerimgs.
			ValueTo.FillAmountTo(powerimgs[a].gameObject, bikepower[mybike], 1f, 0f, iTween.EaseType.easeOutExpo);
			txt_range[a].text = (bikepower[mybike] * 100).ToString() + " %";
		}






		// Seeds ownership keys that are missing, with bike 0 owned and all others not, and
		// activates only the model of the bike on show.
		for (int i = 0; i <= AllbikesSet.Length - 1; i++)
		{

			if (!PlayerPrefs.HasKey(MyGameConstents.wonedbikes + i.ToString()))
			{
				if (i == 0)
				{
					PlayerPrefs.SetInt(MyGameConstents.wonedbikes + i.ToString(), 1);
				}
				else
				{
					PlayerPrefs.SetInt(MyGameConstents.wonedbikes + i.ToString(), 0);
				}
			}




			if (i == mybike)
			{
				AllbikesSet[mybike].SetActive(true);
			}
			else
			{
				AllbikesSet[i].SetActive(false);
			}
		}

		SelectedBikeCost(mybike);
		// The total is written as 10, so index 4 shows "5/10".
		txt_bikenumber.text = (currentbike + 1).ToString() + "/10";
	}

	#endregion

	#region To_Buy_Bikes
	/// <summary>
	/// For an owned bike only the race button is shown. For an unowned bike the race button is
	/// hidden and either share (bike 1) or buy (any other bike) is shown. The price text is updated
	/// in both cases.
	/// </summary>
	void SelectedBikeCost(int mybikeis)
	{
		if (PlayerPrefs.GetInt(MyGameConstents.wonedbikes + mybikeis) == 1)
		{
			btnBuy.SetActive(false);
			btnshare.SetActive(false);
			btn_raceStart.gameObject.SetActive(true);
		}
		else
		{
			btn_raceStart.gameObject.SetActive(false);
			if (mybikeis == 1)
			{
				btnshare.SetActive(true);
				btnBuy.SetActive(false);
			}

			else
			{
				btnBuy.SetActive(true);
				btnshare.SetActive(false);
				
			}
		    

			
		}
		
		txt_bikecost.text = bikesCost[mybikeis].ToString();


		Debug.Log(PlayerPrefs.GetInt(MyGameConstents.wonedbikes + mybikeis));

	}
	/// <summary>
	/// Hides an object by scale while keeping it active, so its scripts and tweens keep running.
	/// </summary>
	void SetScaleZero(GameObject obj_pop)
	{
		obj_pop.transform.localScale = new Vector3(0f, 0f, 0f);
	}
	void SetScaleOne(GameObject obj_pop)
	{
		obj_pop.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	/// <summary>
	/// Unlocks all 15 levels and stores the levels-purchased key, whose presence counts as the
	/// flag. Then it disables the unlock-levels buttons.
	/// </summary>
	public void unlockAllLvls()
	{
		PlayerPrefs.SetInt(MyGameConstents.totLvlsPlayed, 15);
		HowmnyLvlsUnlocked(PlayerPrefs.GetInt(MyGameConstents.totLvlsPlayed));
		PlayerPrefs.SetInt(MyGameConstents.allLvlsPurchasedSuccess, 0);
		for (int i = 0; i < btns_unlockAllLvls.Length; i++)
		{

			btns_unlockAllLvls[i].GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefs.HasKey(MyGameConstents.allLvlsPurchasedSuccess) && PlayerPrefs.GetInt(MyGameConstents.allbikespurchasedSuccess) == 1)
		{
			unlockAllLAndB_Btn.GetComponent<Button>().interactable = false;
		}
	}
	#endregion







	/// <summary>
	/// Marks every bike owned and sets the all-bikes flag to 1. It hides buy and share, shows the
	/// race button and disables the unlock-bikes buttons.
	/// </summary>
	public void unlockAllBikes()
	{

		for (int i = 0; i <= AllbikesSet.Length - 1; i++)
		{

			PlayerPrefs.SetInt(MyGameConstents.wonedbikes + i.ToString(), 1);
		}
		PlayerPrefs.SetInt(MyGameConstents.allbikespurchasedSuccess, 1);
		btnshare.SetActive(false);

		btnBuy.SetActive(false);
		for (int i = 0; i < btns_unlockAllBikes.Length; i++)
		{

			btns_unlockAllBikes[i].GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefs.HasKey(MyGameConstents.allLvlsPurchasedSuccess) && PlayerPrefs.GetInt(MyGameConstents.allbikespurchasedSuccess) == 1)
		{
			unlockAllLAndB_Btn.GetComponent<Button>().interactable = false;
		}

		btn_raceStart.gameObject.SetActive(true);
	}
	/// <summary>
	/// Levels are unlocked first, so the combined-button check in unlockAllBikes sees both
	/// purchases and disables the button.
	/// </summary>
	public void UnlockAllLevelsAndBikes()
	{
		unlockAllLvls();
		unlockAllBikes();
	}

	/// <summary>
	/// Sets the all-bikes flag only when every bike key is nonzero and stops at the first unowned
	/// bike. A missing key reads as 0, so it counts as unowned.
	/// </summary>
	void checkBikesPurchaseStatuscheck()
	{
		for (int i = 0; i <= AllbikesSet.Length - 1; i++)
		{
			if (PlayerPrefs.GetInt(MyGameConstents.wonedbikes + i.ToString()) == 0)
			{
				return;
			}
		}
		PlayerPrefs.SetInt(MyGameConstents.allbikespurchasedSuccess, 1);

	}
	/// <summary>
	/// For each unlocked level it hides the lock, recolors the texts and images, and labels it "L"
	/// plus its number, with the last unlocked level labeled "PLAY". For example, 3 gives L1, L2,
	/// PLAY. Each array must hold at least totLvlsUnlocked entries.
	/// </summary>
	public void HowmnyLvlsUnlocked(int totLvlsUnlocked)
	{

		if (totLvlsUnlocked == 15)
		{
			PlayerPrefs.SetInt(MyGameConstents.allLvlsPurchasedSuccess, 0);
		}
		for (int i = 0; i < totLvlsUnlocked; i++)
		{
			locks_lvls[i].SetActive(false);
			sets.txt_howmanyRacers[i].color = myclr;
			sets.txt_Laps[i].color = myclr;
			sets.txt_playtxt[i].color = myclr;

			sets.txt_playtxt[i].text = "L" + (i + 1).ToString();
			sets.txt_playtxt[totLvlsUnlocked - 1].text = "PLAY";
			sets.alllvlImgs[i].color = myclr;
			sets.alllvlStrips[i].color = myclr;
			// Recolors the star images of every unlocked level, and this is repeated on each pass
			// of the outer loop.
			for (int j = 0; j < totLvlsUnlocked; j++)
			{
				for (int k = 0; k < sets.starsinactiv[j].imgs.Length; k++)
				{
					sets.starsinactiv[j].imgs[k].color = myclr;
				}
			}
		}
	}
	public void PopUpEnableV(GameObject obj_popV)
	{
		// Grows the popup's x and y scale to 1 over one second after a 0.8 second delay, with
		// elastic easing.
		iTween.ScaleTo(obj_popV, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutElastic));
	}

	public void OpenMoreGames()
	{
		AdsManager.Instance.ShowMoreGames();
	}


}



/// <summary>
/// Parallel arrays indexed by level number, read by HowmnyLvlsUnlocked.
/// </summary>
[System.Serializable]
public class AllLvels
{
	public Text[] txt_howmanyRacers;
	public Text[] txt_Laps;
	public Text[] txt_playtxt;
	public Image[] alllvlImgs;
	public Image[] alllvlStrips;
	public starDisImgs[] starsinactiv;


}
/// <summary>
/// Star images for a single level.
/// </summary>
[System.Serializable]
public class starDisImgs
{
	public Image[] imgs;
}


/// <summary>
/// PlayerPrefs key names shared by the menu.
/// </summary>
public class MyGameConstents : MonoBehaviour
{
	public  const string selectedbike = "selectedbike"; // the game remember ur last selected bike
	public	const string totLvlsPlayed = "totLvlsPlayed";//inital 1 this how many levels u have player its increasing when u complete a level above. To All select panel
	public	const string winstarsInLvl = "winstarsInLvl";//total win strels uo are won in one level
	public	const string myTotalcoins = "MyTotalcoins";//intial 100 total coins i suppose u have . for diesplaying in all UI .
	/// <summary>
	/// Used as a prefix joined with a bike index, such as "wonedbikes3". A value of 1 means the
	/// bike is owned.
	/// </summary>
	public	const string wonedbikes = "wonedbikes"; // by defult first bike
	public	const string allbikespurchasedSuccess = "allbikespurchasedSuccess";
	/// <summary>
	/// Checked by presence, since unlockAllLvls stores 0 under it.
	/// </summary>
	public	const string allLvlsPurchasedSuccess = "allLvlsPurchasedSuccess";

	public  const string BothArePurchased = "BothArePurchased";
	/// <summary>
	/// 1 means sound on. Readers fall back to 1 when the key is missing.
	/// </summary>
	public  const string soundOnoff ="soundOnoff";

}
