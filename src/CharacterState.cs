/// <summary>
/// Five movement states for a character, from Idle through Jumping.
/// </summary>
public enum CharacterState {
	Idle,
	Walking,
	Trotting,
	Running,
	Jumping
}
