/// <summary>
/// Plain data holder whose property names are left lowercase as they stand.
/// </summary>
public class From
{
    public string name { get; set; }
    public string id { get; set; }
}
