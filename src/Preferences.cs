/*
 * Wraps PlayerPrefs in static properties, one per key, so each read fetches the stored value or a
 * default and each write stores it at once through PlayerPrefs.Set; nothing here calls
 * PlayerPrefs.Save. Defaults are 1 for player level, unlocked themes and spin wheel, 0 for the
 * other numbers, and an empty string for the dates.
 */
using UnityEngine;

public static class Preferences
{
	/// <summary>
	/// These strings are the storage keys; renaming one leaves values saved under the old key
	/// unread.
	/// </summary>
	const string CREDITS = "Credit";
	const string PLAYERLEVEL = "playerlevel";
	const string PLAYERXP = "playerxp";
	const string SPIN_WHEEL = "spinWheel";
	const string UNLOCKED_THEME = "unlockedTheme";
	const string LAST_DAILYBONUS_DATE = "lastDailyBonusDate";
	const string LAST_DAILYBONUS_NUMBER = "lastDailyBonusNumber";
	const string FIRST_TIME_LOGIN_DATE = "firstTimeLoginDate";
	const string FIRST_TIME_STARTED = "firstTimeStarted";

	const string SOUND_STATUS = "soundStatus";
	const string MUSIC_STATUS = "musicStatus";

	const string PUSH_STATUS = "pushStatus";

	public static int spinWheel{
		get{return PlayerPrefs.GetInt(SPIN_WHEEL,1);}
		set{PlayerPrefs.SetInt(SPIN_WHEEL,value);}
	}

	public static int pushStatus{
		get{return PlayerPrefs.GetInt(PUSH_STATUS,0);}
		set{PlayerPrefs.SetInt(PUSH_STATUS,value);}
	}

	public static int musicStatus{
		get{return PlayerPrefs.GetInt(MUSIC_STATUS,0);}
		set{PlayerPrefs.SetInt(MUSIC_STATUS,value);}
	}

	public static int soundStatus{
		get{return PlayerPrefs.GetInt(SOUND_STATUS,0);}
		set{PlayerPrefs.SetInt(SOUND_STATUS,value);}
	}
	public static int firstTimeStarted {
		get{ return PlayerPrefs.GetInt (FIRST_TIME_STARTED, 0); }
		set{ PlayerPrefs.SetInt (FIRST_TIME_STARTED, value); }
	}

	public static string firstTimeLoginDate {
		get{ return PlayerPrefs.GetString (FIRST_TIME_LOGIN_DATE, string.Empty); }
		set{ PlayerPrefs.SetString (FIRST_TIME_LOGIN_DATE, value); }
	}
	public static int lastDailyBonusNumber {
		get{ return PlayerPrefs.GetInt (LAST_DAILYBONUS_NUMBER, 0); }
		set{ PlayerPrefs.SetInt (LAST_DAILYBONUS_NUMBER, value); }
	}
	public static string lastDailyBonusDate {
		get{ return PlayerPrefs.GetString (LAST_DAILYBONUS_DATE, string.Empty); }
		set{ PlayerPrefs.SetString (LAST_DAILYBONUS_DATE, value); }
	}




	/// <summary>
	/// The default of 1 makes PlayerData.CheckThemes treat the first theme as unlocked on a fresh
	/// install.
	/// </summary>
	public static int unlockedTheme{
		get{return PlayerPrefs.GetInt(UNLOCKED_THEME,1);}
		set{PlayerPrefs.SetInt(UNLOCKED_THEME,value);}
	}


	/// <summary>
	/// Stored as a float, so ShopManager's integer coin amounts are added to it as floats.
	/// </summary>
	public static float Credits{
		get{return PlayerPrefs.GetFloat(CREDITS,0);}
		set{PlayerPrefs.SetFloat(CREDITS,value);}
	}

	/// <summary>
	/// The default of 1 keeps PlayerData.UpdateXP's index playerlevel - 1 at 0 for a new player.
	/// </summary>
	public static int playerlevel{
		get{return PlayerPrefs.GetInt(PLAYERLEVEL,1);}
		set{PlayerPrefs.SetInt(PLAYERLEVEL,value);}
	}

	public static int playerxp{
		get{return PlayerPrefs.GetInt(PLAYERXP,0);}
		set{PlayerPrefs.SetInt(PLAYERXP,value);}
	}

}
