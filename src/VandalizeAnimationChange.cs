/*
 * When an enemy enters this trigger, it idles the enemy, and a coroutine switches it to the shout
 * state one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VandalizeAnimationChange : MonoBehaviour
{
    // Start is called before the first frame update
    void Start () {
	    
    }

    // Update is called once per frame
    void Update () {
	    
    }

    public void OnTriggerEnter (Collider other) {
	    if (other.gameObject.tag == Constant.TAG.ENEMY) {
		    other.gameObject.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.IDLE);
		    StartCoroutine(ChangeAnimation());
	    }
    }
    IEnumerator ChangeAnimation()
    {
	    yield return new WaitForSeconds(1);
	    // Found again by tag, not from the collider, so the first enemy-tagged object is the one
	    // changed.
	    GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.ShoutBeforeLeave);
    }
}
