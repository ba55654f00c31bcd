/*
 * Checks the slot scene's level bar, level-ups and theme unlocks. Each case loads a fresh scene
 * from a chosen saved level and XP and runs sixty frames. It then drives PlayerData and checks its
 * texts, the preferences and what the kit stub recorded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerDataTests {

	/// <summary>
	/// Engine.Reset clears PlayerPrefs first, so the level and XP set next are the only saved
	/// progress when the frames wake the scene's scripts.
	/// </summary>
	static PlayerData LoadSlotScene(int level, int xp){
		Engine.Reset ();
		Preferences.playerlevel = level;
		Preferences.playerxp = xp;
		Program.SlotScene ();
		Engine.Frame (60);
		return PlayerData.data;
	}

	[Fact]
	public void LevelBarShowsTheSavedLevel(){
		PlayerData data = LoadSlotScene (6, 300);
		// The asserted numbers fit a target of 100 times the level: 300 of 600 is 50 percent, and
		// here 150 XP past a target of 100 leaves 50 of 200, which is 25 percent.
		Assert.Equal (new[] { 10, 20, 30, 40, 50, 100 }, data.unlocked_Bets);
		Assert.Equal ("6", data.levelText.text);
		Assert.Equal ("50", data.xpText.text);
		Assert.Equal (0.5f, data.xpFillImage.fillAmount);
		Assert.Equal (new[] { true, false, false, false }, data.themesData.Select (theme => theme.isUnlocked));
	}

	[Fact]
	public void XPPastTheTargetRaisesTheLevel(){
		PlayerData data = LoadSlotScene (1, 0);
		data.AddXP (50);
		data.UpdateLevel ();
		Engine.Frame (60);
		Assert.Equal (1, Preferences.playerlevel);
		Assert.False (data.LevelUpPanel.activeSelf);

		data.AddXP (100);
		data.UpdateLevel ();
		Engine.Frame (60);
		Assert.Equal (2, Preferences.playerlevel);
		Assert.Equal (50, Preferences.playerxp);
		Assert.Equal ("25", data.xpText.text);
		Assert.True (data.LevelUpPanel.activeSelf);
		Assert.Equal (new[] { "2", "1000", "20" }, new[] { data.levelUpText.text, data.freeCoinsText.text, data.maxBetText.text });
		Assert.Equal (20, BE.SceneSlotGame.instance.selectedBet);

		// One UpdateLevel call is expected to stop at level 10, which unlocks the second theme and
		// gives 2000 free coins and a 500 max bet.
		data = LoadSlotScene (9, 3600);
		data.UpdateLevel ();
		Assert.Equal (10, Preferences.playerlevel);
		Assert.Equal (new[] { "2000", "500" }, new[] { data.freeCoinsText.text, data.maxBetText.text });
		Assert.True (data.themesData [1].isUnlocked);
		Assert.Equal (2, Preferences.unlockedTheme);
	}

	[Fact]
	public void CollectingTheRewardAddsTheFreeCoins(){
		// The reward must reach three places: the slot game's gold, the BESetting value and the
		// saved Gold pref. A spin is asked only when auto spin was on.
		foreach (bool autoSpin in new[] { false, true }) {
			PlayerData data = LoadSlotScene (1, 100);
			BE.SlotGame.instance.Gold = 500;
			BE.SceneSlotGame.instance.isAutoSpinOn = autoSpin;
			// At level 1, 100 XP is enough for UpdateLevel to level up with no AddXP first.
			data.UpdateLevel ();
			data.ContinueLevelUpPanel ();
			Assert.False (data.LevelUpPanel.activeSelf);
			Assert.Equal (1500, BE.SlotGame.instance.Gold);
			Assert.Equal (1500f, BE.BESetting.Gold.value);
			Assert.Equal (1500f, PlayerPrefs.GetFloat ("Gold", 0));
			Assert.Equal (autoSpin ? 1 : 0, BE.SceneSlotGame.instance.spinsAsked);
		}
	}

	[Fact]
	public void ThemeUnlockNoticeNamesTheNextLockedTheme(){
		// With four themes, an unlockedTheme of 4 leaves none to unlock, even at level 30.
		LoadSlotScene (10, 0).CheckForLevelUnlock ();
		Assert.Equal (new[] { 1 }, BE.SceneSlotGame.instance.unlockedThemes);

		PlayerData data = LoadSlotScene (30, 0);
		Preferences.unlockedTheme = 4;
		data.CheckForLevelUnlock ();
		Assert.Empty (BE.SceneSlotGame.instance.unlockedThemes);
	}
}
