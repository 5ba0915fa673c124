using UnityEngine;

public class FootprintsDisable : MonoBehaviour {
    public GameObject relatedObject;
    public GameObject nextFootprints;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        // When the related object is deactivated, the next trail appears and this one hides.
        if(!relatedObject.activeSelf) {
            nextFootprints.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
