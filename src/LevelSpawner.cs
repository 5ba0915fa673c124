using UnityEngine;

public class LevelSpawner : MonoBehaviour
{
	// The level being played.
	public static int currentLevel { get { return Constant.CurrLevel; } }
}
