/*
 * Shows the saved credits in the menu; Awake stores the last instance to wake, so others can reach
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	public static MenuManager instance;

	public Text creditsText;

	void Awake(){
		instance = this;
	}

	public void UpdateUI(){
		creditsText.text = Helper.FormatCurrency (Preferences.Credits);
	}
}
