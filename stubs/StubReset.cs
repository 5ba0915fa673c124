// Stand-in plumbing: resets every SDK stand-in's state; called by UnityEngine.Engine.Reset().
internal static class StubReset
{
	internal static void All()
	{
		PhotonServer.Reset();
		GameAnalyticsSDK.Wrapper.GA_Wrapper.Events.Clear();
		Facebook.Unity.Constants.IsMobile = false;
		AppStore.Reset();
		Tapdaq.AdService.Reset();
	}
}
