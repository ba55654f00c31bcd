/*
 * Holds the level a theme unlocks at and whether it has been unlocked.
 */
using System;

[Serializable]
public class ThemesData {
	public int unlockOnLevel;
	public bool isUnlocked;
}
