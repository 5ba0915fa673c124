/*
 * An Interactable that places an item into the scene and then sends the neighbour to a waypoint.
 * When the player camera enters, the interaction button is shown and bound to onCollection, and
 * leaving hides and unbinds it. A click succeeds if the GameManager holds key DependencyObjectId
 * and nothing has been placed yet, or if the id is -1. It then reveals TargetObject, advances the
 * hint counter and disables the collider. CallEnemy runs 1.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Child of Interactable
/// </summary>
public class Apply_Interactable : Interactable
{

    public static event BasicCallBack TargetPlaced;

    private NeighbourController neighbor;
    private GameObject camObj;//Collider Object
    public int DependencyObjectId;
    public GameObject TargetObject;//Object to be Filled by DependencyObeject eg.TargetObject is Hole and FoundObject is Screw
    private bool TargetObjectPlaced;//used to handle player to use 1 time
    public WayPoint TargetPoint;
    public bool PlayAnimation;

    #region UnityMethods
    void Start()
    {
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
        gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManager>();
        soundObject = FindObjectOfType<SoundManager>();
        player = GameObject.FindGameObjectWithTag("PlayerCam");
        neighbor = GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<NeighbourController>();
    }

    void Update()
    {

    }
    #endregion
    #region CollisionEventMethods
    public override void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {
            camObj = other.gameObject;
            OnRotateComplete();
        }
    }
    private void OnRotateComplete()
    {
        Debug.Log("Overided called");
        playerCam = camObj;//Setting Collider On Child Object Which was enabled temporrily
        // The listener added here is removed again in OnTriggerExit, so entering the trigger
        // repeatedly does not stack several onCollection calls on the button.
        interactionBtn.SetActive(true);
        //Binding Button
        interactionBtn.GetComponent<Button>().onClick.AddListener(onCollection);
    }
    public override void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {
            interactionBtn.SetActive(false);
            interactionBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);
        }
    }

    #endregion
    #region CustomMethods
    public override void onCollection()
    {
        // An id of -1 needs no collected item, and for that id the TargetObjectPlaced once-only
        // flag is not checked.
        if ((gameManager.hasKey(DependencyObjectId) && !TargetObjectPlaced) || DependencyObjectId == -1)//function is invoked on buttonClick
        {
            GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 3f;
            TargetObjectPlaced = true;
            interactionBtn.SetActive(false);
            interactionBtn.transform.parent.gameObject.SetActive(false);
            if (TargetObject != null)
            {
                TargetObject.SetActive(true);
            }
            if (collectCanvas != null)
            {
                collectCanvas.SetActive(false);
            }
            if (targetBtn != null)
            {
                targetBtn.SetActive(true);
            }
            if (PlayAnimation)//Played for Horror Level Opening Cupboard
            {
                // With PlayAnimation, TargetObject must be set and carry an Animator, and
                // CallEnemy hides that object again.
                TargetObject.GetComponent<Animator>().enabled = true;
            }


            Constant.HintCount++;
            GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().CurrHint();
            Invoke("CallEnemy", 1.2f);
            objCol.enabled = false;
        }
    }

    private void CallEnemy()
    {
        if (PlayAnimation)
        {
            TargetObject.SetActive(false);
        }
        if (TargetPoint != null)
        {
            TargetPoint.GetComponent<BoxCollider>().enabled = true;
            WayPointMovement w = neighbor.GetComponent<WayPointMovement>();
            // Every slot of the route is overwritten with TargetPoint. For example, a four-point
            // patrol becomes TargetPoint four times, so the neighbour keeps heading to this one
            // spot.
            for (int i = 0; i < w.wayPointsData.Length; i++)
            {
                w.wayPointsData[i] = TargetPoint;
            }
            neighbor.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(TargetPoint.transform.position);
            neighbor.GetComponent<WayPointMovement>().Obj.transform.rotation = Quaternion.identity;
            neighbor.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
        }
    }
    #endregion
}
