/// <summary>
/// Match state shared through statics across scenes: game type, the local side, mission outcome,
/// tutorial step, objective text and the rewarded-video flag. Each value lasts until it is
/// reassigned.
/// </summary>
public static class CentralVariables
{
	public enum MP_MODE { None, Theif, Neighbor }
	public enum gType { single, multi, free }
	public enum Mission_State { None, Started, Caught, Escaped, TimeUp, Left }
	public enum MP_TS { ReachRoom, CollectGiftBox, Escape }

	public static MP_MODE GAME_MODE;
	public static gType GAME_TYPE;
	public static bool isLocalMultiplayer;
	public static Mission_State Curr_Mission_State;
	public static MP_TS Tutorial_Step;
	public static string MISSION_OBJECTIVE;
	public static bool WatchRewardedVideoToPlay;
}
