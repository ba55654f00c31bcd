/*
 * Keeps one shop across scene loads: the first instance survives through DontDestroyOnLoad and
 * builds its item lists, and any later copy destroys itself. A select button stores the item index
 * and highlights that item's frame and bullet. BuyCoins then adds the matching coin amount to
 * Credits and pushes the new total to the game's gold setting.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

	public static ShopManager instance;

	public GameObject shopItemsParent;
	List<GameObject> shopItems;
	List<Image> selectedFrames;
	List<Image> selectedBulletImages;

	public Sprite normalBulletSprite;
	public Sprite selectedBulletSprite;

	int selectedItemNum;
	/// <summary>
	/// Indexed by item order under shopItemsParent, so item 0 gives 200000 and item 5 gives 6000;
	/// selectedItemNum starts at 0, so buying with no selection credits item 0.
	/// </summary>
	int[] coinsValues={200000,100000,40000,20000,12000,6000};

	void Awake(){
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
			SetupUI ();
		} else {
			Destroy (gameObject);
		}
	}

	public void BuyCoins(){
		Preferences.Credits += coinsValues [selectedItemNum];
		BE.BESetting.Gold.ChangeTo (Preferences.Credits);
		BE.BESetting.Save();

		if (Application.loadedLevel == 0) {
			MenuManager.instance.UpdateUI ();
		}
	}

	public void OpenShopPanel(){
		transform.GetChild (0).gameObject.SetActive (true);
	}

	void SetupUI(){
		shopItems = new List<GameObject> ();
		selectedFrames = new List<Image> ();
		selectedBulletImages = new List<Image> ();

		for (int i = 0; i < shopItemsParent.transform.childCount; i++) {
			shopItems.Add (shopItemsParent.transform.GetChild (i).gameObject);
			selectedFrames.Add (shopItems [i].transform.GetChild(0).GetComponent<Image> ());
			// Each item's first child must have an Image frame, and that frame's first child must
			// hold a child named selector with an Image.
			selectedBulletImages.Add(selectedFrames[i].transform.GetChild(0).FindChild("selector").GetComponent<Image>());
		}
	}

	void SelectThisItem(int tmpItemNum){
		for (int i = 0; i < selectedFrames.Count; i++) {
			if (tmpItemNum == i) {
				selectedFrames [i].enabled = true;
				selectedBulletImages [i].sprite = selectedBulletSprite;
			} else {
				selectedFrames [i].enabled = false;
				selectedBulletImages [i].sprite = normalBulletSprite;
			}
		}
	}

	public void OnSelectButtonClick(int itemNum){
		selectedItemNum = itemNum;
		SelectThisItem (itemNum);
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
}
