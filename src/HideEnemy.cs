/*
 * On the first trigger contact with an enemy-tagged collider, deactivates that enemy and turns on
 * this object's Animator.
 */
using UnityEngine;
public class HideEnemy : MonoBehaviour {
    bool once;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.ENEMY && !once)
        {
            other.gameObject.SetActive(false);
            gameObject.GetComponent<Animator>().enabled = true;
            // Later enemies entering the trigger are ignored.
            once = true;
        }
    }
}
