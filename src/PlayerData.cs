/*
 * Tracks the player's level and XP, saved through Preferences, and drives the XP bar, the level
 * label, the level-up panel and theme unlocks. Start stores the instance in the static data field.
 * It then builds the bet list, the theme entries and their unlocked flags, and only after that
 * calls UpdateXP, which indexes that bet list. AddXP only adds to the saved XP. UpdateLevel turns
 * that XP into a level once it reaches targetXP and opens the panel, and ContinueLevelUpPanel pays
 * the coins shown there into the slot game's gold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class PlayerData : MonoBehaviour {
	public static PlayerData data;

	public Image xpFillImage;
	public Text xpText;
	public Text levelText;

	/// <summary>
	/// XP needed for the next level, set by UpdateXP from the bet list; UpdateLevel compares
	/// Preferences.playerxp against it.
	/// </summary>
	int targetXP=0;

	[HideInInspector]
	public List<ThemesData> themesData;
	int[] unlockLevelForThemes = { 0, 10, 20, 30 };
	int[] freeCoinsCollection = { 1000, 2000, 3000, 4000, 5000, 7000 };


	public List<int> unlocked_Bets = new List<int>();

	public GameObject LevelUpPanel;
	public Text levelUpText;
	public Text freeCoinsText;
	public Text maxBetText;
	/// <summary>
	/// One-based number of the next theme to unlock; CheckThemes sets it to
	/// Preferences.unlockedTheme + 1 and CheckForLevelUnlock advances it.
	/// </summary>
	int nextLockedTheme=1;

	void Start(){
		data = this;
		CalculateBetForThisLevel ();
		SetupThemes ();
		CheckThemes ();
		UpdateXP ();
	}

	/// <summary>
	/// Adds one bet per level: a counter runs 1 to 5 and the multiplier grows tenfold after each
	/// fifth step, so levels 1 to 7 give 10, 20, 30, 40, 50, 100, 200, and the list length equals
	/// playerlevel.
	/// </summary>
	void CalculateBetForThisLevel(){
		int tempBet = 0;
		int tempBetMultiplier = 1;
		int tempBetCounter = 1;
		unlocked_Bets.Clear ();

		for (int i = 0; i < Preferences.playerlevel; i++) {
			
			if (tempBetCounter < 5) {
				tempBet = 10 * tempBetCounter * tempBetMultiplier;
				tempBetCounter++;
			} else {
				tempBet = 10 * tempBetCounter * tempBetMultiplier;
				tempBetCounter = 1;
				tempBetMultiplier *= 10;
			}
				
			unlocked_Bets.Add (tempBet);
			Debug.Log (tempBet);
		}
	}

	void SetupThemes(){
		themesData.Clear ();

		for (int i = 0; i < unlockLevelForThemes.Length; i++) {
			ThemesData tempData = new ThemesData ();
			tempData.unlockOnLevel = unlockLevelForThemes [i];
			themesData.Add (tempData);
		}
	}

	void CheckThemes(){
		nextLockedTheme = Preferences.unlockedTheme + 1;

		for (int i = 0; i < unlockLevelForThemes.Length; i++) {
			if (i < Preferences.unlockedTheme) {
				themesData [i].isUnlocked = true;
			} else {
				themesData [i].isUnlocked = false;
			}
		}
	}

	/// <summary>
	/// Level 3 needs bet 30 × 10 = 300 XP; with the list holding exactly playerlevel bets, level 6
	/// reaches the last branch: last bet 200 × 6 = 1200.
	/// </summary>
	void UpdateXP(){

		if (Preferences.playerlevel < 5) {
			targetXP = unlocked_Bets [Preferences.playerlevel - 1] * 10;
		} else if (Preferences.playerlevel < unlocked_Bets.Count) {
			targetXP = unlocked_Bets [Preferences.playerlevel] * 10;
		} else {
			targetXP = unlocked_Bets [unlocked_Bets.Count - 1] * Preferences.playerlevel;
		}
		UpdateUI ();
	}

	/// <summary>
	/// Levels up at most once per call, carrying the XP above the target over, then unlocks at most
	/// one theme; returning after that unlock skips the UpdateUI at the end.
	/// </summary>
	public void UpdateLevel(){

		if (Preferences.playerxp >=targetXP) {
			Preferences.playerxp -= targetXP;
			++Preferences.playerlevel;
			CalculateBetForThisLevel ();
			UpdateXP ();


			UnlockNewLevel (Preferences.playerlevel);
		}

		for (int i = 0; i < themesData.Count; i++) {
			if (themesData [i].isUnlocked == false) {
				if (Preferences.playerlevel >= themesData [i].unlockOnLevel) {
					themesData [i].isUnlocked = true;
					++Preferences.unlockedTheme;
					return;
				}
			}
		}

		UpdateUI ();
	}

	void UnlockNewLevel(int newLevel){
		if (LevelUpPanel) {
			LevelUpPanel.SetActive (true);
		}
			
		if (levelUpText) {
			levelUpText.text = "" +newLevel;
		}
		// Coin reward by tier of five levels: level 12 falls in 11 to 15 and gets 3000, and any
		// level above 25 gets 7000.
		int tempFreeCoins = 0;
		if (newLevel <= 5) {
			tempFreeCoins = freeCoinsCollection [0];
		} else if (newLevel > 5 && newLevel <= 10) {
			tempFreeCoins = freeCoinsCollection [1];	
		} else if (newLevel > 10 && newLevel <= 15) {
			tempFreeCoins = freeCoinsCollection [2];
		} else if (newLevel > 15 && newLevel <= 20) {
			tempFreeCoins = freeCoinsCollection [3];
		} else if (newLevel > 20 && newLevel <= 25) {
			tempFreeCoins = freeCoinsCollection [4];
		} else if (newLevel > 25) {
			tempFreeCoins = freeCoinsCollection [5];
		}
		if (freeCoinsText) {
				freeCoinsText.text = "" + tempFreeCoins;
			}
		if (maxBetText) {
			maxBetText.text = Helper.FormatCurrency(unlocked_Bets [Preferences.playerlevel - 1]);
		}
		BE.SceneSlotGame.instance.SelectLastBet ();
	}



	public void ContinueLevelUpPanel(){
		LevelUpPanel.SetActive (false);


		// The reward is read back from freeCoinsText, so that text must hold the plain integer
		// UnlockNewLevel wrote.
		BE.SlotGame.instance.Gold += int.Parse (freeCoinsText.text);
		BE.BESetting.Gold.ChangeTo (BE.SlotGame.instance.Gold);
		BE.BESetting.Save ();

		if (BE.SceneSlotGame.instance.isAutoSpinOn) {
			BE.SceneSlotGame.instance.OnButtonSpin();
		}
	}

	public void CheckForLevelUnlock(){
		if (Preferences.unlockedTheme >= 4) {
			return;
		}

		// With unlockedTheme 1, nextLockedTheme is 2 and this checks unlockLevelForThemes[1],
		// which is level 10.
		if (Preferences.playerlevel >= unlockLevelForThemes [nextLockedTheme-1]) {
			BE.SceneSlotGame.instance.UnlockNewTheme(nextLockedTheme-1);
			++nextLockedTheme;
		}


	}

	/// <summary>
	/// Returns 0 for a target of 0 or less; for 100 and 50, tMaxValue is 10 and the result is 5000
	/// / 10000 = 0.5.
	/// </summary>
	float GetFillAmmountValue(long MaxValue,long currentValue){
		if (MaxValue > 0) {
			float tMaxValue = MaxValue / 10;
			return ((currentValue * MaxValue) / ((10 * MaxValue) * tMaxValue));
		}
		return 0;
	}

	public void AddXP(int tempXPToAdd){
		Preferences.playerxp += tempXPToAdd;
	}

	void UpdateUI(){
		levelText.text = Preferences.playerlevel.ToString ();
		StartCoroutine(AnimateXPText (GetFillAmmountValue (targetXP, Preferences.playerxp)*100));
		StartCoroutine(AnimateFillAmount ( GetFillAmmountValue (targetXP, Preferences.playerxp)));
	}

	IEnumerator AnimateXPText(float targetVal){

		// Counts up by 200 per second from the number already shown, so xpText must hold a
		// parseable number; a target below that number is set at once.
		float currentVal = float.Parse (xpText.text);
		while(currentVal < targetVal){
			Debug.LogError ("AAya andar");
			currentVal += Time.deltaTime*200;
			xpText.text = currentVal.ToString ("##0");
			yield return null;
		}
		xpText.text = targetVal.ToString ("##0.##");
		yield return null;
	}

	IEnumerator AnimateFillAmount(float targetVal){
		float currentVal = xpFillImage.fillAmount;

		while(currentVal < targetVal){
			xpFillImage.fillAmount += Time.deltaTime;
			currentVal = xpFillImage.fillAmount;
			yield return null;
		}
		xpFillImage.fillAmount = targetVal;
		yield return null;
	}
}
