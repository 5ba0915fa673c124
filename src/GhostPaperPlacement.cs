/*
 * Lets the player place an item once its required key is held, then sends the neighbour to a
 * chosen waypoint and runs an effect picked by DependencyObjectId. When the player camera enters
 * the trigger and the key tutorial value is 0, iTween turns the camera toward the object.
 * OnRotateComplete then shows the interaction button and wires it to onCollection. onCollection
 * marks the placement, shows the paper object, updates hints, plays the dialogue and calls one of
 * the redirect methods. Each redirect overwrites every slot of the neighbour's waypoint array with
 * SaunaWaypoint.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using UnityEngine.UI;

public class GhostPaperPlacement : Interactable {

	/// <summary>
	/// Set by onCollection; when a key is required, it stops the item from being placed twice.
	/// </summary>
	private bool paperPlaced;
	/// <summary>
	/// Static, so once any placement happens it stays set for every instance.
	/// </summary>
	public static bool isVandalize;
    /// <summary>
    /// Key id needed before placement; -1 passes the check with no key and regardless of
    /// paperPlaced.
    /// </summary>
    public int DependencyObjectId;
    public GameObject paper;
    public WayPoint SaunaWaypoint;
    public GameObject CinematicCamera;
    GameObject camObj;
    NeighbourController neighbor;
    public AudioClip missTDialogue;
    public GameObject targetBtn2;
    public static event BasicCallBack IsVandalized;

    void Start () {

        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
        gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManager>();
        soundObject = FindObjectOfType<SoundManager>();
        player = GameObject.FindGameObjectWithTag("PlayerCam");
        neighbor = GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<NeighbourController>();
    }

    void Update () {

    }
	
    public override void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {
            camObj = other.gameObject;
            // The player is stopped and turned only when the key tutorial value is 0 and the item
            // can be placed; otherwise the button is shown at once.
            if (PreferenceManager.getKeyTutorialValue() == 0 && ((gameManager.hasKey(DependencyObjectId) && !paperPlaced) || DependencyObjectId == -1))
            {
                GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 0;
                iTween.RotateTo(other.gameObject, iTween.Hash("rotation", Quaternion.LookRotation(this.gameObject.transform.position - other.gameObject.transform.position).eulerAngles, "time", 1.0f));
                // Fires halfway through the 1 s turn, so the button appears while the camera is
                // still rotating.
                Invoke("OnRotateComplete", 0.5f);
            }
            else
            {
                OnRotateComplete();
            }
            // Repeats the placement check from onCollection, so targetBtn2 appears only when the
            // item can be placed.
            if ((gameManager.hasKey(DependencyObjectId)  && !paperPlaced) || DependencyObjectId == -1)
            {
                if (targetBtn2 != null)
                {
                    targetBtn2.SetActive(true);
                }
            }
        }
    }

    void OnRotateComplete()
    {
        playerCam = camObj;
        interactionBtn.SetActive(true);
        // Each call adds the listener; OnTriggerExit removes it when the camera leaves.
        interactionBtn.GetComponent<Button>().onClick.AddListener(onCollection);
    }

    public override void OnTriggerExit(Collider other)
    {
        // Hides collectCanvas when any collider leaves, not only the player camera.
        if(PreferenceManager.getKeyTutorialValue() == 0)
        {
            collectCanvas.SetActive(false);
        }
        if(other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {
            interactionBtn.SetActive(false);
            interactionBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);
        }
    }

    public override void onCollection()
    {
        // Re-checks the key rule at click time, because the button stays wired until the camera
        // leaves.
        if((gameManager.hasKey(DependencyObjectId) && !paperPlaced) || DependencyObjectId == -1)
        {
            // Restores the movement that OnTriggerEnter set to 0.
            GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 3;
            paperPlaced = true;
            interactionBtn.SetActive(false);
            interactionBtn.transform.parent.gameObject.SetActive(false);
            paper.SetActive(true);
            isVandalize = true;
            // After 1.2 s, the camera held in playerCam turns toward player, the PlayerCam-tagged
            // object found in Start.
            Invoke("RotateObject", 1.2f);
            
            collectCanvas.SetActive(false);
            
            Constant.HintCount++;
            GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().CurrHint();
            if (missTDialogue != null)
            {
                neighbor.alert.GetComponent<SituationSounds>().mAudioSource.clip = missTDialogue;
                neighbor.alert.GetComponent<SituationSounds>().mAudioSource.Play();
            }
            objCol.enabled = false;
            if(targetBtn != null)
            {
                targetBtn.SetActive(true);
            }
            // Each id picks its effect, and ids not listed get only the common steps above; 49
            // adds the delayed paper hide and 51 hides the mowing machine's mesh renderer on top
            // of BurnPapers.
            if (DependencyObjectId == 41)
                onPaperHang();
            
            if (DependencyObjectId == 45)
                onSaltPlace();

            if (DependencyObjectId == 46)
                onJelloMixing();

            if (DependencyObjectId == 47)
                onPotionMixing();

            if (DependencyObjectId == 48)
                BurnPapers();

            if (DependencyObjectId == 49)
            {
                BurnPapers();
                StartCoroutine(DisableBottle());
            }
            
            if (DependencyObjectId == 50)
                BurnPapers();

            if (DependencyObjectId == 51)
            {
                BurnPapers();
                GameObject.FindGameObjectWithTag("MowingMachine").GetComponent<MeshRenderer>().enabled = false;
            }
            
            if (DependencyObjectId == 52)
                BurnPapers();
        }
    }

    void RotateObject()
    {
        if (playerCam != null)
        {
            iTween.RotateTo(playerCam, iTween.Hash("rotation", Quaternion.LookRotation(player.transform.position - playerCam.transform.position).eulerAngles, "time", 1.0f));
        }
    }

    void levelWinSituation()
    {
        
    }

    public bool getVandalizeBool()
    {
        return isVandalize;
    }

    /// <summary>
    /// Replaces every waypoint slot with SaunaWaypoint, so the patrol has one stop, and switches on
    /// its BoxCollider and any AngryAnimation once per slot. Unlike the other redirects, it sets no
    /// NavMeshAgent destination and leaves the path to WayPointMovement.
    /// </summary>
    public void onPaperHang()
    {
        NeighbourController neighbor = FindObjectOfType<NeighbourController>();
        WayPointMovement wayMomvent = neighbor.GetComponent<WayPointMovement>();
        for (int i = 0; i < wayMomvent.wayPointsData.Length; i++)
        {
            wayMomvent.wayPointsData[i] = SaunaWaypoint;
            wayMomvent.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
            if(wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>() != null)
            {
                wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>().enabled = true;
            }
        }
        
        neighbor.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
    }

    public void onSaltPlace()
    {
        NeighbourController neighbor = FindObjectOfType<NeighbourController>();
        WayPointMovement wayMomvent = neighbor.GetComponent<WayPointMovement>();
        for (int i = 0; i < wayMomvent.wayPointsData.Length; i++)
        {
            wayMomvent.wayPointsData[i] = SaunaWaypoint;
            wayMomvent.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
            if (wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>() != null)
            {
                wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>().enabled = true;
            }
        }
        // Index 0 is read, so the waypoint array needs at least one slot; the agent is sent there
        // directly and child 1 of the neighbour turns to face it.
        neighbor.GetComponent<NavMeshAgent>().SetDestination(wayMomvent.wayPointsData[0].transform.position);
        neighbor.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
        neighbor.transform.GetChild(1).transform.LookAt(wayMomvent.wayPointsData[0].transform.position);
    }

    public void onJelloMixing()
    {
        StartCoroutine(DisableBottle());
        if (CinematicCamera != null)
        {
            CinematicCamera.SetActive(true);
        }
        NeighbourController neighbor = FindObjectOfType<NeighbourController>();
        WayPointMovement wayMomvent = neighbor.GetComponent<WayPointMovement>();
        for (int i = 0; i < wayMomvent.wayPointsData.Length; i++)
        {
            wayMomvent.wayPointsData[i] = SaunaWaypoint;
            wayMomvent.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
            if (wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>() != null)
            {
                wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>().enabled = true;
            }
        }
        neighbor.GetComponent<NavMeshAgent>().SetDestination(wayMomvent.wayPointsData[0].transform.position);
        neighbor.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
        neighbor.transform.GetChild(1).transform.LookAt(wayMomvent.wayPointsData[0].transform.position);
        // The level win screen appears 25 s after this call, with no further condition.
        Invoke("LevelComplete", 25f);
    }

    public void onPotionMixing()
    {
        StartCoroutine(DisableBottle());
        if (CinematicCamera != null)
        {
            CinematicCamera.SetActive(true);
        }
        NeighbourController neighbor = FindObjectOfType<NeighbourController>();
        WayPointMovement wayMomvent = neighbor.GetComponent<WayPointMovement>();
        for (int i = 0; i < wayMomvent.wayPointsData.Length; i++)
        {
            wayMomvent.wayPointsData[i] = SaunaWaypoint;
            wayMomvent.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
            if (wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>() != null)
            {
                wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>().enabled = true;
            }
        }
        neighbor.GetComponent<NavMeshAgent>().SetDestination(wayMomvent.wayPointsData[0].transform.position);
        neighbor.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
        neighbor.transform.GetChild(1).transform.LookAt(wayMomvent.wayPointsData[0].transform.position);
        // Reveals the first child of the HUD's necklace instead of ending the level.
        mHud.necklace.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Same redirect as onSaltPlace, plus activation of CinematicCamera when one is assigned.
    /// </summary>
    public void BurnPapers()
    {
        if (CinematicCamera != null)
        {
            CinematicCamera.SetActive(true);
        }
        NeighbourController neighbor = FindObjectOfType<NeighbourController>();
        WayPointMovement wayMomvent = neighbor.GetComponent<WayPointMovement>();
        for (int i = 0; i < wayMomvent.wayPointsData.Length; i++)
        {
            wayMomvent.wayPointsData[i] = SaunaWaypoint;
            wayMomvent.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
            if (wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>() != null)
            {
                wayMomvent.wayPointsData[i].GetComponent<AngryAnimation>().enabled = true;
            }
        }
        neighbor.GetComponent<NavMeshAgent>().SetDestination(wayMomvent.wayPointsData[0].transform.position);
        neighbor.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
        neighbor.transform.GetChild(1).transform.LookAt(wayMomvent.wayPointsData[0].transform.position);
    }

    /// <summary>
    /// Hides the paper object 2 s after onCollection showed it.
    /// </summary>
    IEnumerator  DisableBottle()
    {
        yield return new WaitForSeconds(2f);
        paper.SetActive(false);
    }

    void LevelComplete()
    {
        mHud.ShowLevelWin();
    }
}
