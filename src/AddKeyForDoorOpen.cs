using System.Collections.Generic;
using UnityEngine;

public class AddKeyForDoorOpen : MonoBehaviour
{

    public int keyId;

    public Dictionary<int, bool> DoorKeys = new Dictionary<int, bool>();

    // Use this for initialization
    void Start ()
    {
        // Adds keyId to the inventory as soon as this object starts.
        GameManager gameManager = FindObjectOfType<GameManager>();
        gameManager.AddKeyToInventory(keyId);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

}
