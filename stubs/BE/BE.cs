// A plain stand-in for the slot-game kit (namespace BE) that the scripts call: the slot machine itself
// (reels, paylines, wins) is not rebuilt here; each member keeps what it is asked so that the game's scripts run.
using System.Collections.Generic;
using UnityEngine;

namespace BE {
	public class SlotGame : MonoBehaviour {
		public static SlotGame instance;
		public int Gold;

		void Awake(){
			instance = this;
		}
	}

	public class BESetting {
		public static SettingValue Gold = new SettingValue ();

		public static void Save(){
			PlayerPrefs.SetFloat ("Gold", Gold.value);
		}
	}

	public class SettingValue {
		public float value;

		public void ChangeTo(float newValue){
			value = newValue;
		}
	}

	public class SceneSlotGame : MonoBehaviour {
		public static SceneSlotGame instance;
		public AudioClip BUTTONCLICK;
		public bool isAutoSpinOn;
		public int selectedBet;
		public int spinsAsked;
		public List<int> unlockedThemes;
		public AudioClip lastSoundPlayed;

		void Awake(){
			instance = this;
		}

		public void SelectLastBet(){
			selectedBet = PlayerData.data.unlocked_Bets [PlayerData.data.unlocked_Bets.Count - 1];
		}

		public void OnButtonSpin(){
			spinsAsked++;
		}

		public void UnlockNewTheme(int themeIndex){
			unlockedThemes.Add (themeIndex);
		}

		public void PlayThisSound(AudioClip clip){
			lastSoundPlayed = clip;
		}
	}
}
