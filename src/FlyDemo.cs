using UnityEngine;

public class FlyDemo : MonoBehaviour {
    Transform t;
    float time;

    public float Speed = 1;
    public float Height = 1;

    // Use this for initialization
    void Start () {
        t = transform;	
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;

        // A larger Speed slows the bob; one cycle takes 2π × Speed seconds, about 6.28 s at 1.
        float y = Mathf.Cos(time / Speed);

        // Overwrites the whole local position: x and y stay 0, and z swings between -Height and
        // +Height.
        t.localPosition = new Vector3(0, 0, y * Height);
	}
}
