/// <summary>
/// Parameterless void callback type, used by the static animation events here.
/// </summary>
public delegate void BasicCallBack  ();
