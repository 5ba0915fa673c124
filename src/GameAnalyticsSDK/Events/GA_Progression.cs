/*
 * Static entry point for progression events. Every NewEvent overload fills the progression levels
 * it omits with null and, if given a score, passes it as a nullable int, so all six reach
 * CreateEvent. CreateEvent picks the wrapper call with a score or without one based only on
 * whether the score has a value. Levels can only be left out from the end, so a caller cannot give
 * progression03 without progression02.
 */
using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
	public static class GA_Progression
	{
        #region NewEvents
        
        // unique event id: progressionStatus:progression01

        public static void NewEvent( GAProgressionStatus progressionStatus, 
            string progression01)
        {
            // Both trailing levels and the score are null here, so this reaches the wrapper's
            // progression call that takes no score.
            CreateEvent(progressionStatus, progression01, null, null, null);
        }
        
        // unique event id: progressionStatus:progression01:progression02
        
        public static void NewEvent( GAProgressionStatus progressionStatus, 
            string progression01, string progression02)
        {
            CreateEvent(progressionStatus, progression01, progression02, null, null);
        }
        
        // unique event id: progressionStatus:progression01:progression02:progression03
        
        public static void NewEvent( GAProgressionStatus progressionStatus, 
            string progression01, string progression02, string progression03)
        {
            CreateEvent(progressionStatus, progression01, progression02, progression03, null);
        }
        
         #region New Events with Score Added
        
        // unique event id: progressionStatus:progression01 + score attempt
        
         public static void NewEvent( GAProgressionStatus progressionStatus, 
            string progression01, int score)
        {
            // The int score converts to a non-null int?, so even a score of 0 goes to the
            // wrapper's with-score call.
            CreateEvent(progressionStatus, progression01, null, null, score);
        }
        
        // unique event id: progressionStatus:progression01:progression02 + score attempt
        
        public static void NewEvent( GAProgressionStatus progressionStatus, 
            string progression01, string progression02, int score)
        {
            CreateEvent(progressionStatus, progression01, progression02, null, score);
        }
        
        // unique event id: progressionStatus:progression01:progression02:progression03 + score attempt
        
        public static void NewEvent( GAProgressionStatus progressionStatus, 
            string progression01, string progression02, string progression03, int score)
        {
            CreateEvent(progressionStatus, progression01, progression02, progression03, score);
        }
        
        #endregion
        
        #endregion
        
        /// <summary>
        /// progression02 and progression03 may be null; they are passed to the wrapper unchanged in
        /// either branch.
        /// </summary>
        static void CreateEvent(GAProgressionStatus progressionStatus, string progression01, string progression02,
            string progression03, int? score)
        {
            if (score.HasValue) 
            {
                GA_Wrapper.AddProgressionEventWithScore(progressionStatus, progression01, progression02, progression03, score.Value);
            }
            else 
            {
                GA_Wrapper.AddProgressionEvent(progressionStatus, progression01, progression02, progression03);
            }
        }
    }
}
