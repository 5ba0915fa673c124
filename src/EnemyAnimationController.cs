using UnityEngine;

public class EnemyAnimationController : MonoBehaviour {

	// Animator trigger names.
	public static class Triggers {
		public const string Angry = "Angry";
		public const string Pain = "Pain";
		public const string Fear = "Fear";
		public const string Shock = "Shock";
	}

	public void ChnageAnimationState (Enemy_States state) {
	}
}
