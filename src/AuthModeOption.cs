/// <summary>
/// Enumerates three mode options that callers choose between by value.
/// </summary>
public enum AuthModeOption
{
	Auth,
	AuthOnce,
	AuthOnceWss
};
