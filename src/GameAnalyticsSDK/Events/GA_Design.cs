/*
 * Forwards design events to the wrapper. The overload with a value wraps it in a nullable float,
 * and a null value selects the wrapper call without a value.
 */
using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
	public static class GA_Design
	{
		public static void NewEvent(string eventName, float eventValue)
		{
            CreateNewEvent(eventName, eventValue);
        }
        public static void NewEvent(string eventName)
        {
            CreateNewEvent(eventName, null);
        }

        static void CreateNewEvent(string eventName, float? eventValue) 
		{
			if (eventValue != null)
			{
				GA_Wrapper.AddDesignEvent(eventName, (float)eventValue);
			}
			else 
			{
				GA_Wrapper.AddDesignEvent(eventName);
			}
		}
	}
}
