using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	// The scene's instance (a destroyed one compares == null, so it is looked up again), else a new one.
	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> ();
				if (instance == null) {
					instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				}
			}
			return instance;
		}
	}
}
