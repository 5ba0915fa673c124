/*
 * Lets an object be grabbed by a collider tagged Head and thrown when HUD raises
 * ThrowObjectByForce. Every enabled instance listens, but val lets only grabbed ones react.
 */
using UnityEngine;

public class PickObject : MonoBehaviour {

	HUD mHud;
	int val;
	// Use this for initialization
	void Start () 
	{
		mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
	}

	void OnEnable(){
		HUD.ThrowObjectByForce += ThrowObject;
	}
	void OnDisable(){
		HUD.ThrowObjectByForce -= ThrowObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Head")
		{
			val = 1;
			transform.parent = other.gameObject.transform;
			transform.localRotation = other.gameObject.transform.localRotation;
			// Moves the object to the position of the head's first child.
			transform.position = other.gameObject.transform.GetChild(0).gameObject.transform.position;
			mHud.OnThrowButtonEnable();
		}
	}
	public void ThrowObject() 
	{
		if(val == 1)
		{
			transform.parent = null;
			// Turns off collision and lets ConstantForce and gravity carry it away, then destroys
			// it two seconds later.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<ConstantForce>().enabled = true;
			gameObject.GetComponent<Rigidbody>().useGravity = true;
			mHud.OnThrowButtonDisable();
			Invoke("DisableObject",2);
		}
	}
	void DisableObject()
	{
		Destroy (gameObject);
	}
}
