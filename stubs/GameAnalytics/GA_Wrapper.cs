// Stand-in for the GameAnalytics Unity SDK's wrapper and enums (the analytics service): each event is recorded in GA_Wrapper.Events and logged.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }
	public enum GAResourceFlowType { Undefined, Source, Sink }
}

namespace GameAnalyticsSDK.Wrapper
{
	// One sent event: its kind (Design, Progression, Resource, Business) and its fields as sent.
	public record GAEvent(string Kind, string[] Fields)
	{
		public override string ToString() { return Kind + ":" + string.Join(":", Fields); }
	}

	public static class GA_Wrapper
	{
		public static readonly List<GAEvent> Events = new List<GAEvent>();

		/// <summary>
		/// Only records the event in Events and logs it; the GameAnalytics SDK would also queue it
		/// and send it to the GameAnalytics service.
		/// </summary>
		static void Add(string kind, params object[] fields)
		{
			var e = new GAEvent(kind, System.Array.ConvertAll(fields, f => System.Convert.ToString(f, CultureInfo.InvariantCulture)));
			Events.Add(e);
			Debug.Log("GameAnalytics " + e);
		}

		public static void AddDesignEvent(string eventID) { Add("Design", eventID); }
		public static void AddDesignEvent(string eventID, float eventValue) { Add("Design", eventID, eventValue); }

		public static void AddProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
		{
			Add("Progression", progressionStatus, progression01, progression02, progression03);
		}

		public static void AddProgressionEventWithScore(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			Add("Progression", progressionStatus, progression01, progression02, progression03, score);
		}

		public static void AddResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			Add("Resource", flowType, currency, amount, itemType, itemId);
		}

		public static void AddBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
		{
			Add("Business", currency, amount, itemType, itemId, cartType, receipt, signature);
		}
	}
}
