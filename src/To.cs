/// <summary>
/// Plain data holder pairing a name with an id.
/// </summary>
public class To
{
    public string name { get; set; }
    public string id { get; set; }
}
