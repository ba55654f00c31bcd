/*
 * Checks the shop on a fresh menu scene. Selecting a pack highlights only its frame and bullet,
 * and buying adds that pack's coins to the saved credits. The menu text is refreshed only while
 * level 0 is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopManagerTests {

	static ShopManager LoadMenu(){
		Engine.Reset ();
		// Engine.Reset leaves this static alone, and a shop left from an earlier test would
		// otherwise count as the first.
		ShopManager.instance = null;
		ShopManager shop = Program.MenuScene ();
		Engine.Frame ();
		return shop;
	}

	[Fact]
	public void BuyingTheSelectedPackAddsItsCoins(){
		ShopManager shop = LoadMenu ();
		shop.OpenShopPanel ();
		Assert.True (shop.transform.GetChild (0).gameObject.activeSelf);

		shop.OnSelectButtonClick (2);
		for (int i = 0; i < 6; i++) {
			Image frame = Program.PackFrame (shop, i);
			Assert.Equal (i == 2, frame.enabled);
			Assert.Same (i == 2 ? shop.selectedBulletSprite : shop.normalBulletSprite, frame.transform.GetChild (0).GetChild (0).GetComponent<Image> ().sprite);
		}
		shop.BuyCoins ();
		Assert.Equal (40000f, Preferences.Credits);
		Assert.Equal ("40,000", MenuManager.instance.creditsText.text);

		// Pack 5 adds 6,000 to the 40,000 from pack 5's earlier sibling, pack 2, so purchases
		// stack.
		shop.OnSelectButtonClick (5);
		shop.BuyCoins ();
		Assert.Equal (46000f, BE.BESetting.Gold.value);
		Assert.Equal ("46,000", MenuManager.instance.creditsText.text);

		Application.loadedLevel = 1;
		shop.BuyCoins ();
		Assert.Equal (52000f, Preferences.Credits);
		Assert.Equal ("46,000", MenuManager.instance.creditsText.text);
	}

	[Fact]
	public void OnlyTheFirstShopIsKeptAndEscapeQuits(){
		ShopManager shop = LoadMenu ();
		// The later shop is expected to be destroyed when it wakes, so the copy converts to false.
		ShopManager copy = new GameObject ("shop").AddComponent<ShopManager> ();
		Engine.Frame ();
		Assert.Same (shop, ShopManager.instance);
		Assert.False (copy);

		Assert.False (Application.quitRequested);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (Application.quitRequested);
	}
}
