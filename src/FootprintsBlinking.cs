/*
 * Moves a highlight marker across a set of footprints every 0.2 seconds. Each step copies the two
 * child positions of one footprint, raised 0.05 units, and its two child rotations onto the
 * highlight's two children. OnEnable starts the loop, which wraps back to the first footprint
 * after the last.
 */
using System.Collections;
using UnityEngine;

public class FootprintsBlinking : MonoBehaviour {
    
    public GameObject[] footprints;
    public GameObject highlightedFootstep;
    int count = 0;
    
    // Start is called before the first frame update
    void Start() {
    }


    // Update is called once per frame
    void Update() {
    }
    
    void OnEnable() {
        StartCoroutine(Blinking());
    }
    
    IEnumerator Blinking() {
        int i = 0;
        while(gameObject.activeSelf) {
            yield return new WaitForSeconds(0.2f);
            if(i >= footprints.Length) {
                i = 0;
            }
            var pos = footprints[i].transform.GetChild(0).position;
            // Lifts the highlight above the footprint's child, so a child at y = 0 puts the
            // highlight child at y = 0.05.
            highlightedFootstep.transform.GetChild(0).position = new Vector3(pos.x,pos.y+0.05f,pos.z);
            
            pos = footprints[i].transform.GetChild(1).position;
            highlightedFootstep.transform.GetChild(1).position = new Vector3(pos.x,pos.y+0.05f,pos.z);
            highlightedFootstep.transform.GetChild(0).rotation = footprints[i].transform.GetChild(0).rotation;
            highlightedFootstep.transform.GetChild(1).rotation = footprints[i].transform.GetChild(1).rotation;
            
            i++;
        }
    }
}
