// Stand-in for the Facebook Unity SDK (the sign-in service): no user is signed in, so every call answers its callback at once with an error result.
namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
	}

	public interface IAppLinkResult : IResult { }

	public interface IAccessTokenRefreshResult : IResult { }

	internal class NotSignedInResult : IAppLinkResult, IAccessTokenRefreshResult
	{
		public string Error { get { return "No user is signed in"; } }
	}

	internal static class Constants
	{
		internal static bool IsMobile { get; set; }
	}

	public sealed class FB
	{
		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback) { callback(new NotSignedInResult()); }

		public sealed class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback) { callback(new NotSignedInResult()); }
			public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback) { callback(new NotSignedInResult()); }
		}
	}
}
