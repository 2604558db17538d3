using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the menu scene, then delivers one click per line of standard
/// input and prints the screen after each. A line is a button name for MenuManager.ButtonName, a
/// menu handler with its argument, or discount / OnBuyClick / CloseClick for the discount popup.
/// </summary>
public static class Program
{
	public static void Main()
	{
		MenuScene scene = MenuScene.Build();
		MenuManager menu = scene.menu;
		Print(scene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string click = line.Trim();
			string[] words = click.Split(' ');
			GameObject arg = words.Length > 1 && scene.named.ContainsKey(words[1]) ? scene.named[words[1]] : null;
			Console.WriteLine("> " + click);
			try
			{
				switch (words[0])
				{
					case "BuySelectedBike": menu.BuySelectedBike(); break;
					case "Share": menu.Share(); break;
					case "SelectLvl": menu.SelectLvl(arg); break;
					case "closePop": menu.closePop(arg); break;
					case "PopUpEnableV": menu.PopUpEnableV(arg); break;
					case "SigninBtnclick": menu.SigninBtnclick(); break;
					case "OnLeaderboardClick": menu.OnLeaderboardClick(); break;
					case "OnAchievementsClick": menu.OnAchievementsClick(); break;
					case "OpenMoreGames": menu.OpenMoreGames(); break;
					case "discount": scene.discount.gameObject.SetActive(true); break;
					case "OnBuyClick": scene.discount.OnBuyClick(); break;
					case "CloseClick": scene.discount.CloseClick(); break;
					default: menu.ButtonName(click); break;
				}
			}
			catch (Exception e)
			{
				// As the engine does, a handler's exception is logged and the menu goes on.
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			Print(scene);
		}
	}

	/// <summary>
	/// Shown: the object and each of its parents at scale one.
	/// </summary>
	static bool Shown(GameObject obj)
	{
		for (Transform t = obj.transform; t != null; t = t.parent)
		{
			if (t.localScale.x != 1f)
			{
				return false;
			}
		}
		return true;
	}

	static void Print(MenuScene scene)
	{
		MenuManager m = scene.menu;
		DiscountPopUpHandler d = scene.discount;
		Console.WriteLine("  shown: " + string.Join(" ", scene.pages.Where(Shown).Select(p => p.name)) + (Shown(m.pluseBtn) ? " plus" : "")
			+ (d.gameObject.activeSelf ? " discount " + d.OldPrice.text + " -> " + d.NewPrice.text : ""));
		Console.WriteLine("  coins " + m.txt_totalcoins.text + " | bike " + m.txt_bikenumber.text + " cost " + m.txt_bikecost.text
			+ " power " + m.txt_range[0].text + (m.btnBuy.activeSelf ? " buy" : "") + (m.btnshare.activeSelf ? " share" : "")
			+ (m.btn_raceStart.gameObject.activeSelf ? " race" : ""));
		int map = Enumerable.Range(0, MenuScene.Levels).FirstOrDefault(i => m.mapsParent.transform.GetChild(i).gameObject.activeSelf, -1);
		Console.WriteLine("  levels unlocked " + m.locks_lvls.Count(l => !l.activeSelf) + " | map " + (map < 0 ? "-" : map.ToString())
			+ " | prices " + string.Join(" ", m.txt_costs.Select(t => t.text)));
		Console.WriteLine("  " + m.txt_signin.text + " | " + m.soundtxt.text);
	}
}
