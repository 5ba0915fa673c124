// What reaching a waypoint does to the neighbour's detection of the player.
public enum Enemy_States_Detection
{
	NoChange,
	Enable,
	Disable
}
