/*
 * Builds the menu's object tree in code through small helpers: Obj makes and registers each object
 * by name, Script adds a component to an object it has just deactivated, and Page builds a pop-in
 * page with a title item and a buttons item at a given scale and lists it in pages. Wire sizes the
 * menu's arrays by Levels, Bikes and Products, fills them with these objects, and only then
 * activates them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene, built in code as the engine does on loading it: every object with a script is
/// inactive until wired, then the services, the pages and the menu are activated in that order.
/// </summary>
public class MenuScene
{
	/// <summary>
	/// Array sizes used throughout: every per-level array holds 15, AllbikesSet holds 10 and
	/// productIds holds 11.
	/// </summary>
	public const int Levels = 15, Bikes = 10, Products = 11;
	public MenuManager menu;
	public DiscountPopUpHandler discount;
	/// <summary>
	/// Every object made by Obj, keyed by its name; a repeated name keeps only the latest object.
	/// Program and the tests look up click arguments here.
	/// </summary>
	public Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	public List<GameObject> pages = new List<GameObject>();

	GameObject Obj(string name, GameObject parent)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
		{
			obj.transform.SetParent(parent.transform);
		}
		named[name] = obj;
		return obj;
	}
	T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}
	/// <summary>
	/// Deactivating before AddComponent keeps the new component asleep, since adding it to an
	/// active object runs its Awake at once; it wakes only when Wire activates the object.
	/// </summary>
	T Script<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject obj = Obj(name, parent);
		obj.SetActive(false);
		return obj.AddComponent<T>();
	}
	T[] Many<T>(string name, int count, GameObject parent) where T : Component, new()
	{
		T[] all = new T[count];
		for (int i = 0; i < count; i++)
		{
			all[i] = Add<T>(name + i, parent);
		}
		return all;
	}
	GameObject[] Objs<T>(T[] all) where T : Component
	{
		return System.Array.ConvertAll(all, c => c.gameObject);
	}
	/// <summary>
	/// Scale 1 shows the page and scale 0 hides it, because the visibility checks read
	/// localScale.x; the title and buttons items are what PopIn scales.
	/// </summary>
	T Page<T>(string name, GameObject parent, float scale) where T : TweenPopIn, new()
	{
		T page = Script<T>(name, parent);
		page.items = new GameObject[] { Obj(name + " title", page.gameObject), Obj(name + " buttons", page.gameObject) };
		page.transform.localScale = new Vector3(scale, scale, 1f);
		pages.Add(page.gameObject);
		return page;
	}
	Image[] Stars(string name, GameObject parent)
	{
		return Many<Image>(name, 3, parent);
	}

	public static MenuScene Build()
	{
		MenuScene s = new MenuScene();
		s.Wire();
		return s;
	}

	void Wire()
	{
		// Services
		AdsManager ads = Script<AdsManager>("AdsManager", null);
		// Ids product0 to product10, one for each index listed on productIds; the tests store
		// prices under these strings.
		ads.productIds = new AdsManager.ProductId[Products];
		for (int i = 0; i < Products; i++)
		{
			ads.productIds[i] = new AdsManager.ProductId { id = "product" + i };
		}
		ads.shareFBUrl = "https://example.com/bike-racing";
		SoundManager sound = Script<SoundManager>("SoundManager", null);
		// The AudioSource is added before the SoundManager wakes, because its Awake sets this
		// source's mute straight away.
		sound.source = sound.gameObject.AddComponent<AudioSource>();
		sound.clips = new AudioClip[] { new AudioClip { name = "click" } };
		Component[] services = { ads, sound, Script<Purchaser>("Purchaser", null), Script<PlayGameServicesHandler>("PlayGameServicesHandler", null), Script<FacebookHandler>("FacebookHandler", null) };

		// Pages and popups
		menu = Script<MenuManager>("Menu", null);
		// Added while the menu's object is still inactive, so it wakes together with the menu; the
		// tests reach it through menu.GetComponent.
		RewardManager rewards = menu.gameObject.AddComponent<RewardManager>();
		menu.panelSet = Obj("panelSet", null);
		menu.homePage = Page<Tween_Menu>("home", menu.panelSet, 1f).gameObject;
		menu.ModeSelection = Page<Tween_Mode>("modes", menu.panelSet, 0f).gameObject;
		menu.levelspage = Page<Tween_Levels>("levels", menu.panelSet, 0f).gameObject;
		menu.mapPage = Page<Tween_mappage>("map", menu.panelSet, 0f).gameObject;
		menu.bikeSelectionPage = Page<Tween_Garage>("garage", menu.panelSet, 0f).gameObject;
		// Built with Script rather than Page, so it gets no items, and its zero scale and its
		// place in pages are set by hand.
		menu.loadingPage = Script<LoadingBar>("loading", null).gameObject;
		menu.loadingPage.transform.localScale = new Vector3(0f, 0f, 1f);
		pages.Add(menu.loadingPage);
		// The popups have no parent, so scaling panelSet to zero leaves them as they are.
		menu.packs = Page<Tween_Packs>("Packs_coins", null, 0f).gameObject;
		menu.store = Page<Tween_Packs>("store", null, 0f).gameObject;
		menu.freecash = Page<Tween_Packs>("freecash", null, 0f).gameObject;
		menu.settingsPop = Page<Tween_Packs>("settings", null, 0f).gameObject;
		menu.pluseBtn = Obj("plus", null);
		menu.txt_totalcoins = Add<Text>("coins", null);
		menu.txt_signin = Add<Text>("signin", menu.settingsPop);
		menu.soundtxt = Add<Text>("sound", menu.settingsPop);
		menu.noadsBtn = Obj("noads", menu.homePage);
		menu.txt_costs = Many<Text>("price", 10, menu.store);
		menu.btns_unlockAllLvls = Objs(new Button[] { Add<Button>("unlockLevels", menu.store), Add<Button>("unlockLevels popup", menu.levelspage) });
		menu.btns_unlockAllBikes = Objs(new Button[] { Add<Button>("unlockBikes", menu.store), Add<Button>("unlockBikes popup", menu.bikeSelectionPage) });
		menu.unlockAllLAndB_Btn = Add<Button>("unlockBoth", menu.store).gameObject;

		// Garage
		GameObject garage = menu.bikeSelectionPage;
		menu.AllbikesSet = new GameObject[Bikes];
		for (int i = 0; i < Bikes; i++)
		{
			menu.AllbikesSet[i] = Obj("bike" + i, garage);
		}
		menu.powerimgs = Many<Image>("power", 3, garage);
		menu.power_obj = Objs(menu.powerimgs);
		menu.txt_range = Many<Text>("range", 3, garage);
		menu.txt_bikenumber = Add<Text>("bikenumber", garage);
		menu.txt_bikecost = Add<Text>("bikecost", garage);
		menu.btnBuy = Obj("buy", garage);
		menu.btnshare = Obj("share", garage);
		menu.btn_raceStart = Add<Button>("race", garage);
		menu.BikeSeltStarBtn = Obj("start", garage);

		// Levels and maps, indexed by level
		menu.locks_lvls = new GameObject[Levels];
		menu.sets = new AllLvels
		{
			txt_howmanyRacers = new Text[Levels], txt_Laps = new Text[Levels], txt_playtxt = new Text[Levels],
			alllvlImgs = new Image[Levels], alllvlStrips = new Image[Levels], starsinactiv = new starDisImgs[Levels]
		};
		rewards.lvlWonStars = new starDisImgs[Levels];
		menu.mapsParent = Obj("maps", menu.mapPage);
		for (int i = 0; i < Levels; i++)
		{
			// The level object's name is its bare index, which is what the Program and tests pass
			// to SelectLvl, e.g. "2" for level 2.
			GameObject lvl = Obj(i.ToString(), menu.levelspage);
			menu.locks_lvls[i] = Obj("lock" + i, lvl);
			menu.sets.txt_howmanyRacers[i] = Add<Text>("racers" + i, lvl);
			menu.sets.txt_Laps[i] = Add<Text>("laps" + i, lvl);
			menu.sets.txt_playtxt[i] = Add<Text>("play" + i, lvl);
			menu.sets.alllvlImgs[i] = Add<Image>("img" + i, lvl);
			menu.sets.alllvlStrips[i] = Add<Image>("strip" + i, lvl);
			// Each row is three images named with the level and the star index, e.g. star4_0 to
			// star4_2 for level 4.
			menu.sets.starsinactiv[i] = new starDisImgs { imgs = Stars("star" + i + "_", lvl) };
			rewards.lvlWonStars[i] = new starDisImgs { imgs = Stars("won" + i + "_", lvl) };
			// One inactive map per level, created in index order, so child i of mapsParent is map
			// i.
			Obj("map" + i, menu.mapsParent).SetActive(false);
		}
		rewards.mapWonStars = Stars("mapstar", menu.mapPage);

		// Wire never activates this popup; it stays hidden until something calls SetActive(true)
		// on it.
		DiscountPopUpHandler d = Script<DiscountPopUpHandler>("discount", null);
		d.OldPrice = Add<Text>("oldprice", d.gameObject);
		d.NewPrice = Add<Text>("newprice", d.gameObject);
		d.anims = new GameObject[] { d.OldPrice.gameObject, d.NewPrice.gameObject, Obj("discount buy", d.gameObject) };
		discount = d;

		// Services wake first, so the Instance fields their Awake sets exist before any page
		// wakes; the menu wakes last.
		foreach (Component c in services)
		{
			c.gameObject.SetActive(true);
		}
		foreach (GameObject page in pages)
		{
			page.SetActive(true);
		}
		menu.gameObject.SetActive(true);
	}
}
