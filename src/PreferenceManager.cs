using UnityEngine;

// Saved progress, coins, unlocks and tutorial flags: one PlayerPrefs key per value.
public static class PreferenceManager
{
	public static int currentBalance { get { return GetCurrentBalance (); } }
	// Whether the player holds the pin / the paint spray: handed over by a collected Interactable, cleared at level start.
	public static bool pinPlacement { get { return PlayerPrefs.GetInt ("PinPlacement") == 1; } set { PlayerPrefs.SetInt ("PinPlacement", value ? 1 : 0); } }
	public static bool paintSpray { get { return PlayerPrefs.GetInt ("PaintSpray") == 1; } set { PlayerPrefs.SetInt ("PaintSpray", value ? 1 : 0); } }

	public static int GetCurrentBalance () { return PlayerPrefs.GetInt ("CurrentBalance"); }
	public static void SetCurrentBalance (int balance) { PlayerPrefs.SetInt ("CurrentBalance", balance); }

	// Counts the bot tutorial matches played: 0 and 1 are the tutorials, 2 and on real matches.
	public static int getIsTutorialLevelsWithBot () { return PlayerPrefs.GetInt ("TutorialLevelsWithBot"); }
	public static void setIsTutorialLevelsWithBot (int value) { PlayerPrefs.SetInt ("TutorialLevelsWithBot", value); }

	// Episode 1 is unlocked from the start.
	public static bool getEPUnlocked (int episode) { return PlayerPrefs.GetInt ("EPUnlocked" + episode, episode == 1 ? 1 : 0) == 1; }
	public static void setEPUnlocked (int episode) { PlayerPrefs.SetInt ("EPUnlocked" + episode, 1); }

	// Only the flag: the purchase unlocks each episode itself.
	public static bool getIsAllEpisodesUnlock () { return PlayerPrefs.GetInt ("AllEpisodesUnlocked") == 1; }
	public static void setIsAllEpisodesUnlock () { PlayerPrefs.SetInt ("AllEpisodesUnlocked", 1); }

	// The highest unlocked level; level 1 is open from the start.
	public static int getLevelLockingIndex () { return PlayerPrefs.GetInt ("LevelLockingIndex", 1); }
	public static void setLevelLockingIndex (int value) { PlayerPrefs.SetInt ("LevelLockingIndex", value); }

	public static int getKeyTutorialValue () { return PlayerPrefs.GetInt ("KeyTutorial"); }
	public static void setKeyTutorialValue (int value) { PlayerPrefs.SetInt ("KeyTutorial", value); }

	public static int getLastPlayedEP () { return PlayerPrefs.GetInt ("LastPlayedEP", 1); }
	public static void setLastPlayedEP (int episode) { PlayerPrefs.SetInt ("LastPlayedEP", episode); }

	public static int getCurrentLevel () { return PlayerPrefs.GetInt ("CurrentLevel", 1); }
	public static void setCurrentLevel (int level) { PlayerPrefs.SetInt ("CurrentLevel", level); }
	public static int getCurrentLevelEp1 () { return getCurrentLevel (); }

	public static bool getFreeCoinsReceived () { return PlayerPrefs.GetInt ("FreeCoinsReceived") == 1; }
	public static void setFreeCoinsReceived (int value) { PlayerPrefs.SetInt ("FreeCoinsReceived", value); }

	public static bool getLabColliderChecked () { return PlayerPrefs.GetInt ("LabColliderChecked") == 1; }
	public static void setLabColliderChecked (bool value) { PlayerPrefs.SetInt ("LabColliderChecked", value ? 1 : 0); }

	// How many multiplayer matches were started.
	public static int getPlayedMultiplayer () { return PlayerPrefs.GetInt ("PlayedMultiplayer"); }
	public static void setPlayedMultiplayer () { PlayerPrefs.SetInt ("PlayedMultiplayer", getPlayedMultiplayer () + 1); }

	public static void SetIsPrivacyPolicyAccepted (int value) { PlayerPrefs.SetInt ("PrivacyPolicyAccepted", value); }

	// Set with the unlock index once it passes level 4.
	public static bool GetMultiplayerUnlocked () { return PlayerPrefs.GetInt ("MultiplayerUnlocked") != 0; }
	public static void SetMultiplayerUnlocked (int value) { PlayerPrefs.SetInt ("MultiplayerUnlocked", value); }

	public static int getRotateTutorialValue () { return PlayerPrefs.GetInt ("RotateTutorial"); }
	public static void setRotateTutorialValue (int value) { PlayerPrefs.SetInt ("RotateTutorial", value); }

	public static int getForwardTutorialValue () { return PlayerPrefs.GetInt ("ForwardTutorial"); }
	public static void setForwardTutorialValue (int value) { PlayerPrefs.SetInt ("ForwardTutorial", value); }

	public static int getHideTutorialPlayed () { return PlayerPrefs.GetInt ("HideTutorialPlayed"); }
	public static void setHideTutorialPlayed () { PlayerPrefs.SetInt ("HideTutorialPlayed", 1); }

	public static int GetRadarValue () { return PlayerPrefs.GetInt ("RadarTutorial"); }
	public static void SetRadarValue (int value) { PlayerPrefs.SetInt ("RadarTutorial", value); }

	// True until the first Play has shown the storyboard.
	public static bool GetIsGamePlayedFirstTime () { return PlayerPrefs.GetInt ("GamePlayedFirstTime", 1) == 1; }
	public static void SetIsGamePlayedFirstTime (int value) { PlayerPrefs.SetInt ("GamePlayedFirstTime", value); }
}
