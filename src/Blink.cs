/*
 * Swaps this object's Image between two sprites every speed seconds, and restarts the loop each
 * time the object is enabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Blink : MonoBehaviour {

	void Start () {
	}

	void Update () {

	}

    public Sprite One;
    public Sprite two;

    public float speed = 0.2f;

    void OnEnable()
    {
        StartCoroutine(Blinking());
    }

    IEnumerator Blinking()
    {
        while (gameObject.activeSelf)
        {
            // Starting from One, the image shows two after one interval and then One again, so a
            // full cycle takes twice speed.
            yield return new WaitForSeconds(speed);
            gameObject.GetComponent<Image>().sprite = two;

            yield return new WaitForSeconds(speed);
            gameObject.GetComponent<Image>().sprite = One;
        }
    }

}
