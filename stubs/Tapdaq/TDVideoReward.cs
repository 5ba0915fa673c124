// Stand-in for the Tapdaq SDK's rewarded-video reward.
namespace Tapdaq
{
	public class TDVideoReward
	{
		public int RewardAmount { get; set; }
	}
}
