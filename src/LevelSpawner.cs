using UnityEngine;

public class LevelSpawner : MonoBehaviour
{
	public static int currentLevel;
}
