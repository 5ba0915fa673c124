/*
 * Handles the player collecting the stone: it hides the interaction UI, raises the hint count,
 * plays a sound, starts the rock's animation and sends the enemy-tagged object running to
 * TargetPoint. Start caches that object in Neighbour, so onCollection relies on Start having run
 * first.
 */
using UnityEngine;

public class Thorw_Stone : Interactable
{

    GameObject Neighbour;
     public WayPoint TargetPoint;
    public GameObject Rock;
    public GameObject RockHighlighter;


    // Start is called before the first frame update
    void Start()
    {
        Neighbour = GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY);
    }

    // Update is called once per frame
    void Update()
    {

    }


    public override void onCollection()
    {
        interactionBtn.SetActive(false);
        // Turning off the collider, together with hiding the button, stops the stone from being
        // collected a second time.
        objCol.enabled = false;
        if (RockHighlighter != null)
        {
            RockHighlighter.SetActive(false);

        }
        // The shared hint counter is raised before CurrHint is called, so the HintManager reads
        // the new count.
        Constant.HintCount++;
        GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().CurrHint();
        collectCanvas.SetActive(false);
        FindObjectOfType<SoundManager>().PlaySound(SoundManager.SoundEfect.CARD_COLLECTION);

        Rock.GetComponent<Animator>().enabled = true;
        TargetPoint.GetComponent<BoxCollider>().enabled = true;
        WayPointMovement movement= Neighbour.GetComponent<WayPointMovement>();
        
        // Every entry of the enemy's waypoint array is replaced with TargetPoint, which leaves the
        // target as the only point on its route.
        for(int i=0;i< movement.wayPointsData.Length; i++)
        {

        
            movement.wayPointsData[i]=TargetPoint;
        }
       
   

        Neighbour.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(TargetPoint.transform.position);
        // Turns the enemy toward the target at once, before it starts to move.
        Neighbour.transform.LookAt(TargetPoint.transform.position);
        Neighbour.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Run);






    }
}
