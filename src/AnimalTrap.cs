using UnityEngine;

/// <summary>
/// Empty component; attaching it has no runtime effect.
/// </summary>
public class AnimalTrap : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }
}
