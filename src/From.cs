/// <summary>
/// Plain data holder: a name and an id.
/// </summary>
public class From
{
    public string name { get; set; }
    public string id { get; set; }
}
