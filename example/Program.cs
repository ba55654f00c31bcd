// The start: plays Unity's part. It builds in code the objects that the scenes hold, with their fields set as a scene
// would, runs frames, and does what a player does, printing what the screen shows after each step.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static GameObject Child(GameObject parent, string name){
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		return child;
	}

	static Text Label(GameObject parent, string name, string text){
		Text label = Child (parent, name).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	// The slot scene: the kit's slot game, the level bar with its level-up panel, and the theme carousel.
	public static PlayerData SlotScene(){
		GameObject slot = new GameObject ("slot");
		slot.AddComponent<BE.SlotGame> ();
		slot.AddComponent<BE.SceneSlotGame> ().BUTTONCLICK = new AudioClip ();
		PlayerData data = slot.AddComponent<PlayerData> ();
		data.xpFillImage = Child (slot, "xpFill").AddComponent<Image> ();
		data.xpText = Label (slot, "xp", "0");
		data.levelText = Label (slot, "level", "");
		data.LevelUpPanel = Child (slot, "levelUpPanel");
		data.LevelUpPanel.SetActive (false);
		data.levelUpText = Label (data.LevelUpPanel, "newLevel", "");
		data.freeCoinsText = Label (data.LevelUpPanel, "freeCoins", "");
		data.maxBetText = Label (data.LevelUpPanel, "maxBet", "");

		GameObject themes = Child (slot, "themes");
		themes.AddComponent<ScrollRect> ();
		ScriptSnap snap = themes.AddComponent<ScriptSnap> ();
		snap.stations.AddRange (new float[] { 0, -300, -600, -900 });
		GameObject content = Child (Child (themes, "viewport"), "content");
		content.AddComponent<HorizontalLayoutGroup> ();
		for (int i = 0; i < 4; i++) {
			Child (content, "theme" + i);
		}
		Child (themes, "nextButton").AddComponent<Button> ();
		Child (themes, "prevButton").AddComponent<Button> ();
		return data;
	}

	// The menu scene: the menu with its credits, and the shop with its panel and six coin packs.
	public static ShopManager MenuScene(){
		MenuManager menu = new GameObject ("menu").AddComponent<MenuManager> ();
		menu.creditsText = Label (menu.gameObject, "credits", "0");

		GameObject shopObject = new GameObject ("shop");
		ShopManager shop = shopObject.AddComponent<ShopManager> ();
		Child (shopObject, "panel").SetActive (false);
		shop.shopItemsParent = Child (shopObject, "packs");
		shop.normalBulletSprite = new Sprite ();
		shop.selectedBulletSprite = new Sprite ();
		for (int i = 0; i < 6; i++) {
			GameObject frame = Child (Child (shop.shopItemsParent, "pack" + i), "frame");
			frame.AddComponent<Image> ();
			Child (Child (frame, "bullet"), "selector").AddComponent<Image> ();
		}
		return shop;
	}

	public static Image PackFrame(ShopManager shop, int pack){
		return shop.shopItemsParent.transform.GetChild (pack).GetChild (0).GetComponent<Image> ();
	}

	static void ShowCarousel(ScriptSnap snap, string step){
		Transform themes = snap.transform;
		Console.WriteLine (step + ": themes at " + themes.GetChild (0).GetChild (0).GetComponent<RectTransform> ().anchoredPosition.x
			+ ", Previous shown " + themes.FindChild ("prevButton").gameObject.activeSelf + ", Next shown " + themes.FindChild ("nextButton").gameObject.activeSelf);
	}

	static void Main(){
		// The menu is loaded first; its shop is kept when the slot scene is loaded.
		ShopManager shop = MenuScene ();
		PlayerData data = SlotScene ();
		Application.loadedLevel = 1;
		Engine.Frame (60);
		Console.WriteLine ("Level bar: level " + data.levelText.text + ", XP " + data.xpText.text + "%, fill " + data.xpFillImage.fillAmount);

		while (!data.LevelUpPanel.activeSelf) {
			data.AddXP (40);
			data.UpdateLevel ();
			Engine.Frame (60);
			Console.WriteLine ("Won 40 XP: level " + data.levelText.text + ", XP " + data.xpText.text + "%");
		}
		Console.WriteLine ("Level-up panel: level " + data.levelUpText.text + ", free coins " + data.freeCoinsText.text
			+ ", max bet " + data.maxBetText.text + ", bet selected " + BE.SceneSlotGame.instance.selectedBet);
		data.ContinueLevelUpPanel ();
		Console.WriteLine ("Reward collected: gold " + BE.SlotGame.instance.Gold + ", panel shown " + data.LevelUpPanel.activeSelf);

		ScriptSnap snap = data.transform.FindChild ("themes").GetComponent<ScriptSnap> ();
		ShowCarousel (snap, "Theme carousel");
		snap.Next ();
		Engine.Frame (60);
		ShowCarousel (snap, "Next");
		snap.Previous ();
		Engine.Frame (60);
		ShowCarousel (snap, "Previous");

		// Back in the menu.
		Application.loadedLevel = 0;
		shop.OpenShopPanel ();
		Console.WriteLine ("Shop opened: panel shown " + shop.transform.GetChild (0).gameObject.activeSelf);
		shop.OnSelectButtonClick (2);
		Console.WriteLine ("Pack 2 selected: frames shown " + string.Join (" ", Enumerable.Range (0, 6).Select (i => PackFrame (shop, i).enabled)));
		shop.BuyCoins ();
		Console.WriteLine ("Pack bought: credits " + MenuManager.instance.creditsText.text);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Console.WriteLine ("Escape: quit asked " + Application.quitRequested);
	}
}
