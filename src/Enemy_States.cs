/// <summary>
/// Cast to int for the Animator's State: IDLE is 0, Catch 7.
/// </summary>
public enum Enemy_States
{
	IDLE,
	Walk,
	Run,
	Fall,
	ShoutBeforeLeave,
	ScreamReaction,
	PinReaction,
	Catch
}
