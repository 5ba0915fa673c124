/*
 * Holds per-level placement data and turns on the objects for a round, using either the normal
 * layout or one of two tutorial layouts. Each spawn method acts only in thief mode and returns the
 * first objective string.
 */
using UnityEngine;

public class LevelDataMultiplayer : MonoBehaviour {
	public GameObject[] relocatePositions;
	public GameObject relocatePositionsForTutorial1;
	public GameObject relocatePositionsForTutorial2;

	public GameObject[] StealObj;
	public GameObject StealObjForTutorialLevel1;
	public GameObject[] StealObjForTutorialLevel2;


	public GameObject[] mCollectable;
	public GameObject mCollectableForTutorialLevel1;
	public GameObject[] mCollectablesForTutorialLevel2;

	public GameObject[] RoomEnterCollider;

	public GameObject FootStepsForTutorialLevel1;

	public string[] Objective;

	public int objectiveIndex=0;

	void Start () {
	}

	void Update () {
	
	}

	public WayPoint[] botWayPoints;
	public WayPoint[] BotWayPointsForTutorialLevel1;
	public WayPoint[] BotWayPointsForTutorialLevel2;

	public string SpawnLevel(){
		for (int c = 0; c < RoomEnterCollider.Length; c++) {
			RoomEnterCollider [c].SetActive (false);
		}
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
			for (int c = 0; c < StealObj.Length; c++) {
				StealObj [c].SetActive (true);
				StealObj [c].GetComponent<BoxCollider> ().enabled = true;
			}
			// Integer Random.Range excludes 39, so values 0 to 38 divided by 10 give location 0 to
			// 3; for example, 27 gives 2. Each relocation parent needs at least four children, and
			// all boxes share the chosen index.
			Constant.GiftBoxLocationIndex [0] = UnityEngine.Random.Range(0,39)/10;
			for (int c = 0; c < mCollectable.Length; c++) {
				// Box c is placed under relocatePositions[c], so that array must be at least as
				// long as mCollectable.
				mCollectable [c].transform.position = relocatePositions[c].transform.GetChild(Constant.GiftBoxLocationIndex[0]).position;
				Constant.LogDesignEvent ("Multiplayer:" + (c + 1) + "_GiftboxPlaced:" + Constant.GiftBoxLocationIndex [0]);
			}
		}
		return Objective[0];
	}

	public string SpawnLevelForTutorialLevel1(){
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
			FootStepsForTutorialLevel1.SetActive (true);
			StealObjForTutorialLevel1.SetActive (true);
			StealObjForTutorialLevel1.GetComponent<BoxCollider> ().enabled = true;
			Constant.GiftBoxLocationIndexForTutorialLevel1 = 0;
			// Only the first room trigger is enabled, and the box always goes to child 0.
			RoomEnterCollider [0].SetActive (true);
			mCollectableForTutorialLevel1.transform.position = relocatePositionsForTutorial1.transform.GetChild(0).position;
			Constant.LogDesignEvent ("Multiplayer:GiftboxPlaced:" + Constant.GiftBoxLocationIndexForTutorialLevel1);
		}
		return Objective[0];
	}

	public string SpawnLevelForTutorialLevel2()
	{
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
			for(int a=0;a<StealObjForTutorialLevel2.Length;a++)
			{
				StealObjForTutorialLevel2 [a].SetActive (true);
				StealObjForTutorialLevel2 [a].GetComponent<BoxCollider> ().enabled = true;
			}
			for (int c = 0; c < mCollectablesForTutorialLevel2.Length; c++) {
				// Box c goes to child c of the tutorial parent, so the parent needs one child per
				// box.
				mCollectablesForTutorialLevel2 [c].transform.position = relocatePositionsForTutorial2.transform.GetChild(c).position;
				Constant.LogDesignEvent ("Multiplayer:GiftboxPlaced:" + c);
			}
			// Unlike SpawnLevel, which disables them, this layout enables every room-entry
			// trigger.
			for (int c = 0; c < RoomEnterCollider.Length; c++) {
				RoomEnterCollider [c].SetActive (true);
			}
		}
		return Objective[0];

	}
}
