/// <summary>
/// Ad size and type options, and a callback receiving both.
/// </summary>
public enum AdSizes {
	Small,
	Medium,
	Large
}

public enum AdTypes
{
	CPOverAll,
	CPCategory,
	Video,
	Interstitial,
	Rewarded
}

public delegate void AdAvailableDelegate (AdTypes ad,AdSizes size);
