using UnityEngine;

public class EnemyAnimationController : MonoBehaviour {

	// Animator trigger names.
	public static class Triggers {
		public const string Angry = "Angry";
		public const string Pain = "Pain";
		public const string Fear = "Fear";
		public const string Shock = "Shock";
	}

	// The enemy's Animator plays the state held in its "State" integer.
	public void ChnageAnimationState (Enemy_States state) {
		GetComponentInChildren<Animator>().SetInteger("State", (int)state);
	}
}
