/// <summary>
/// Void callback type that receives a single integer value from its caller.
/// </summary>
public delegate void BasicCallBackWithParams (int pValue);
