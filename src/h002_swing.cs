/*
 * Rocks the object around its z axis. feu is the z component of a 30 degree z quaternion, about
 * 0.26. The variable button picks the direction, flipping to reverse once rotation.z passes 0.25
 * and back to forward below -0.2.
 */
using UnityEngine;

public class h002_swing : MonoBehaviour {
    // Use this for initialization
    private float feu;
    private int button;
    private float rSpeed = 1f;
    private float r = 1f;
    private Quaternion eu;
    void Start () {
        eu=Quaternion.Euler(0,0,30);
        feu = eu.z;
        button=1;
	}
	
	// Update is called once per frame
	void Update () {
       
	
        r = 1;
        // r is reset to 1 each frame, so each step is 1 + rSpeed·deltaTime degrees and does not
        // build up.
        r = r + rSpeed * Time.deltaTime;
        if(transform.rotation.z<feu && button==1)
        {
            transform.rotation *= Quaternion.AngleAxis(r, new Vector3(0,0, 0.1f));
            if(transform.rotation.z>0.25)        {
                button = 0;
            }
        }
        else if(transform.rotation.z>-feu && button==0)
        {
            transform.rotation *= Quaternion.AngleAxis(r, new Vector3(0, 0,-0.1f));
            if (transform.rotation.z < -0.2)
            {
                button = 1;
            }
        }
	}
}
