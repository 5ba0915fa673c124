/*
 * Holds static counters and flags shared across scene loads, such as the current episode and
 * level, the hint index and gift box indices. It also keeps the tag and scene-name strings that
 * lookups must match exactly, and thin wrappers that pass analytics events to GameAnalytics. The
 * statics live as long as the process, so a value meant to be fresh for each level has to be
 * reset.
 */
using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;
using GameAnalyticsSDK.Wrapper;

public static class Constant
{
	/// <summary>
	/// Episode and level start at 1, while the other counters start at 0 and the flags at false.
	/// </summary>
	public static int CurrEP = 1;
	public static int CurrLevel = 1;
	public static int HintCount;
	public static int levelValue;
	public static int Count;
	public static int playIteration;
	public static int ReplayLevel;
	/// <summary>
	/// The array has a single slot until it is reassigned.
	/// </summary>
	public static int[] GiftBoxLocationIndex = new int[1];
	public static int GiftBoxLocationIndexForTutorialLevel1;
	public static string Prefix;
	public static bool IsGiftBoxAlreadyCollected;
	public static bool InAppSuccesseedForMultiplayer;
	public static bool InAppCallFromMultiplayer;
	public static bool InAppCallFromMenu;
	public static bool isCinematicEnd;
	public static bool LevelWinFailDone;

	/// <summary>
	/// Each string must equal the tag set on the objects, since FindGameObjectWithTag matches it
	/// exactly.
	/// </summary>
	public static class TAG
	{
		public const string ENEMY = "Enemy";
		public const string PLAYER = "Player";
		public const string HUD = "HUD";
		public const string PLAYER_CAM = "PlayerCam";
		public const string MANAGER = "Manager";
		public const string HIDE_COl = "HideCol";
		public const string PlayerTrigger = "PlayerTrigger";
	}

	public static class SCENE
	{
		public const string MAIN_MENU = "MainMenu";
		public const string GAME_PLAYEpisode4 = "GamePlayEpisode4";
		public const string GamePlayEpisode3 = "GamePlayEpisode3";
		public const string GAME_PLAY_SCIENTIST = "GamePlayScientist";
	}

	/// <summary>
	/// Each logger passes its arguments through unchanged.
	/// </summary>
	public static void LogDesignEvent(string eventName)
	{
		GA_Design.NewEvent(eventName);
	}

	public static void LogResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
	{
		GA_Resource.NewEvent(flowType, currency, amount, itemType, itemId);
	}

	// amount is the price in cents.
	public static void LogBusinessEvent(int amount, string itemId, string receipt, string signature)
	{
		// Every business event is sent in USD, with item type InApp and cart type Store; an amount
		// of 199 means 1.99.
		GA_Wrapper.AddBusinessEvent("USD", amount, "InApp", itemId, "Store", receipt, signature);
	}
}
