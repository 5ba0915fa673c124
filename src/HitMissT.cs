/*
 * When an enemy-tagged collider enters the trigger, switches its animation to the Fall state and
 * sends its NavMeshAgent toward FinalPoint.
 */
using UnityEngine;
using UnityEngine.AI;

public class HitMissT : MonoBehaviour {

    public GameObject FinalPoint;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == Constant.TAG.ENEMY )
        { 
            // The enemy must carry both EnemyAnimationController and NavMeshAgent components for
            // these calls to run.
            Other.gameObject.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Fall);
            Other.gameObject.GetComponent<NavMeshAgent>().SetDestination(FinalPoint.transform.position);

        }
    }
}
