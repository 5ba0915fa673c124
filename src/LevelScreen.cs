/*
 * Each time it is enabled, the level button compares its index with the stored unlock index.
 * Earlier levels show hiddenObj unlocked, the current level shows currentObj unlocked, and later
 * levels show the lock overlay. The overlay must be the second child, and the image is resized to
 * its native size in every case.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScreen : MonoBehaviour
{
    public int index; // Editor Assigned. Shows the Level No.
    public Sprite hiddenObj;
    public Sprite currentObj;
    public Text text; // Editor Assigned.
    GameObject lockOverlay;


	void OnEnable () {
        lockOverlay = transform.GetChild(1).gameObject;
        if (index < PreferenceManager.getLevelLockingIndex()){
            GetComponent<Image>().sprite = hiddenObj;
            lockOverlay.SetActive(false);
            GetComponent<Image>().SetNativeSize();
        }
        else if(index > PreferenceManager.getLevelLockingIndex()){
            lockOverlay.SetActive(true);
            GetComponent<Image>().SetNativeSize();
        }
        else if(index == PreferenceManager.getLevelLockingIndex()){
            GetComponent<Image>().sprite = currentObj;
            lockOverlay.SetActive(false);
            GetComponent<Image>().SetNativeSize();
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
