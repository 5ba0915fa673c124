/*
 * Runs one round of the thief-versus-neighbor match, either online through Photon or locally
 * against a bot. StartGame, raised through PhotonEventHandler, picks the role from master-client
 * status. launchControls spawns the local character and, in local play, the bot, then calls
 * StartGameplay with 300. MissionComplete and its RPC counterpart remoteMissionComplete end the
 * round only once, guarded by isLevelComplete, and report the result. Rematches pass through
 * ReplayClicked, the IsRematch RPC and startRematch, which charges 50 coins and sets
 * isLevelRematch so the next launchControls moves the existing characters instead of spawning new
 * ones.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using JoyStickNew;
using GameAnalyticsSDK;
using Random = UnityEngine.Random;

public class GameManagerMultiplayer : Photon.MonoBehaviour {
	#region CAMFOLLOW
	[SerializeField]
	public MultiplayerUIController mUIControllerMultiplayer;
	[SerializeField]
	public LevelDataMultiplayer mLevelDataMultiplayer;
	public CameraFollowExampleMultiplayer myCam;
	#endregion
	#region PRIVATE FIELDS
#pragma warning disable
	[SerializeField]
	private Text Status;
	[SerializeField]
	private GameObject intrudor;
	[SerializeField]
	private GameObject neighbor;
	[SerializeField]
	private GameObject trapsParent;
	[SerializeField]
	private GameObject Bot;
	[SerializeField]
	private GameObject BotClone;
	[SerializeField]
	private Transform[] spawnPointIntruder;
	[SerializeField]
	private Transform[] spawnPointNeighbor;
	[SerializeField]
	private GameObject CnControls;
	[SerializeField]
	private GameObject exitColliders;
	[SerializeField]
	public GameObject[] mtraps;
#pragma warning restore
	/// <summary>
	/// Set when launchControls spawns the local character, and reused on rematches; DisableControls
	/// and enableControls do nothing while it is null.
	/// </summary>
	private ControlsAdapter mControlsAdapter;
	/// <summary>
	/// True once a round has ended, so MissionComplete and remoteMissionComplete act only on their
	/// first call; launchControls clears it.
	/// </summary>
	private bool isLevelComplete;
	/// <summary>
	/// Set by startRematch; tells launchControls to move the existing characters and replace the
	/// old bot instead of spawning everything again.
	/// </summary>
	public bool isLevelRematch;
	
	#endregion
	#region MONOBEHAVIOUR METHODS

	private void Start() {
		Debug.Log ("start");
		// Resets the role to None; OnApplicationPause reports that state as Connecting.
		CentralVariables.GAME_MODE = CentralVariables.MP_MODE.None;
	}
	
	#endregion
	#region GAMEMANAGER
	public void StartGame(bool isLocal){
		CentralVariables.isLocalMultiplayer = isLocal;
		if (!CentralVariables.isLocalMultiplayer) {
			Constant.LogDesignEvent ("Multiplayer:Connect:MatchFound");
		} else {
			Constant.LogDesignEvent ("Multiplayer:Connect:BotFound");
		}
		// The master client plays the thief and the other client the neighbor, so in a two-player
		// room the two sides get different roles.
		if (PhotonNetwork.player.IsMasterClient) {
			TheifMode ();
		} else {
			NeighborMode ();
		}
		this.mUIControllerMultiplayer.MatchFound ();
	}
	
	public void TheifMode() {
		Debug.Log ("theif");
		CentralVariables.GAME_MODE = CentralVariables.MP_MODE.Theif;
	}
	
	public void NeighborMode() {
		Debug.Log ("neighbor");
		CentralVariables.GAME_MODE = CentralVariables.MP_MODE.Neighbor;
	}
	
	void OnEnable() {
		// These handlers are removed again in OnDisable, so a disabled manager does not react to
		// connection events.
		PhotonEventHandler.startGame += StartGame;
		PhotonEventHandler.OpponentLeft += OnOpponentLeft;
		PhotonEventHandler.ConnectionDisconnected += OnLocalClientDisconnect;
	}
	
	void OnDisable() {
		PhotonEventHandler.startGame -= StartGame;
		PhotonEventHandler.OpponentLeft -= OnOpponentLeft;
		PhotonEventHandler.ConnectionDisconnected -= OnLocalClientDisconnect;
	}
	
	/// <summary>
	/// Activates each trap whose flag is set, so traplist must be at least as long as mtraps.
	/// Active indexes are joined with commas: flags true, false, true give "0,2," trimmed to "0,2".
	/// Nothing is sent when no trap is active.
	/// </summary>
	public void SpawnTraps(bool[] traplist){
		string temp = string.Empty;
		for (int i = 0; i < mtraps.Length; i++) {
			mtraps [i].SetActive (traplist [i]);
			if (traplist [i]) {
				temp = temp + i.ToString () + ",";
			}
		}
		if (temp != string.Empty) {
			CommonMethods.Call_RPC (GetComponent<PhotonView> ().photonView, "SpawnTrapsRemote", PhotonTargets.Others, temp.TrimEnd(','));
		}
	}
	
	[PunRPC]
	public void SpawnTrapsRemote(string traps){
		// Only the thief side shows the neighbor's traps. Any token that fails to parse, falls
		// outside mtraps or points at a null slot is skipped. Each shown trap has its MapMarker
		// turned off first.
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
			Debug.Log (traps);
			string[] split = traps.Split (',');
			foreach (string s in split) {
				int index;
				if (!int.TryParse (s, out index) || index < 0 || index >= mtraps.Length || mtraps [index] == null) {
					continue;
				}
				mtraps [index].GetComponent<MapMarker>().enabled = false;
				mtraps [index].SetActive (true);
			}
		}
	}

	public void launchControls () {
		CnControls.SetActive (true);
		CnControls.SetActive (false);
		CnControls.SetActive (true);
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {

			// A rematch reuses the character spawned in the first round, so mControlsAdapter must
			// already be set; the character is only moved to a new spawn point.
			if (isLevelRematch) {
			    myCam.gameObject.SetActive(true);
				ResetControlsForRematch(Constant.TAG.PLAYER);
				// Random.Range(0, 98) returns 0 to 97, and integer division by 33 maps 0-32 to 0,
				// 33-65 to 1 and 66-97 to 2. Each spawn array therefore needs at least three
				// entries.
				mControlsAdapter.player.transform.position = spawnPointIntruder [Random.Range(0, 98)/33].position;
			} else if (!CentralVariables.isLocalMultiplayer) {
				// Online, the thief is spawned through PhotonNetwork so the other client sees it.
				// Position and rotation each take their own random draw, so they can come from
				// different spawn points.
				mControlsAdapter = PhotonNetwork.Instantiate (intrudor.name, spawnPointIntruder [Random.Range(0, 98)/33].position, spawnPointIntruder [Random.Range(0, 98)/33].rotation, 0).GetComponent<ControlsAdapter> ();

			} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
				// Tutorial indexes 0 and 1 both place the thief at the fixed spawn point 1.
				SpawnThiefInTutorialLevel1 ();
				
			} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
				SpawnThiefInTutorialLevel1 ();
			} else {
				mControlsAdapter = Instantiate (intrudor, spawnPointIntruder [Random.Range(0, 98)/33].position, spawnPointIntruder [Random.Range(0, 98)/33].rotation).GetComponent<ControlsAdapter> ();
			}
			if (!CentralVariables.isLocalMultiplayer) {
				Constant.LogDesignEvent ("Multiplayer:MatchStart:Theif");
			} else {
				Constant.LogDesignEvent ("Multiplayer:BotMatchStart:Theif");
			}
		} else {
			if (this.isLevelRematch) {
				ResetControlsForRematch(Constant.TAG.ENEMY);
				mControlsAdapter.player.transform.position = this.spawnPointNeighbor [Random.Range(0, 98)/33].position;
			} else {
				// The neighbor is spawned through PhotonNetwork in every non-rematch case, with no
				// separate local branch.
				mControlsAdapter = PhotonNetwork.Instantiate (this.neighbor.name, spawnPointNeighbor [Random.Range(0, 98)/33].position, spawnPointNeighbor [Random.Range(0, 98)/33].rotation, 0).GetComponent<ControlsAdapter> ();
			}
			Constant.LogDesignEvent ("Multiplayer:MatchStart:Teacher");
		}
		PreferenceManager.setPlayedMultiplayer ();
		trapsParent.SetActive (true);
		isLevelComplete = false;
		FindObjectOfType<CameraFollowExampleMultiplayer> ().transform.localEulerAngles = new Vector3 (0f, 0f, 0f);

		// Marks the round as running; OnLocalClientDisconnect ends the round only while this state
		// holds.
		CentralVariables.Curr_Mission_State = CentralVariables.Mission_State.Started;


		if (CentralVariables.isLocalMultiplayer) {
			if (isLevelRematch){
				// The previous round's bot is destroyed before a new one is created below.
				Destroy(BotClone);
			}
			if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
				SpawnNeighborInTutorialLevel1 ();
			} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
				SpawnNeighborInTutorialLevel2 ();
			}
			else {
				// Outside the tutorials the bot starts at a random neighbor spawn point and
				// follows the level's general waypoints. The tutorial spawns use point 0 and their
				// own waypoint sets.
				BotClone = Instantiate (Bot, spawnPointNeighbor[Random.Range(0, 98)/33].position, spawnPointNeighbor[Random.Range(0, 98)/33].rotation);
				BotClone.SetActive (true);
				BotClone.GetComponent<WayPointMovement> ().Init (mLevelDataMultiplayer.botWayPoints, 2, true);
			}
		}

		// A character still seated from the previous round is stood up before play resumes.
		if (mControlsAdapter.isAlreadySit && isLevelRematch)
        {
			mUIControllerMultiplayer.OnStandPressed();
		}
		mUIControllerMultiplayer.StartGameplay (300);
		// The secondary camera is enabled four seconds later, through Invoke on the UI controller.
		mUIControllerMultiplayer.Invoke("EnableMultiplayerSecondaryCamera",4);
		CnControls.SetActive (false);
		CnControls.SetActive (true);
	}

	void ResetControlsForRematch(string tag)
	{
		// The PLAYER-tagged object gets its PhotonTransformView back whatever tag is passed; only
		// the idle animation uses the tag argument.
		GameObject.FindGameObjectWithTag (Constant.TAG.PLAYER).GetComponent<PhotonTransformView>().enabled = true;
		GameObject.FindGameObjectWithTag ("IntruderCamera").GetComponent<Camera> ().enabled = false;
		GameObject.FindGameObjectWithTag (tag).GetComponent<AnimController> ().setAnim (AnimController.AnimState.IDLE);
	}
	
	public void PlayerHitTrap(){
		this.mControlsAdapter.PlayerStuckInTrap ();
	}
	
	public void ObjectStolen(){
		this.exitColliders.SetActive (true);
	}

	public void MissionComplete(CentralVariables.MP_MODE pWinner,CentralVariables.Mission_State missionState) {
		// Only the first end of a round is handled; later calls fall through, including this
		// client's own copy of the RPC.
		if (!isLevelComplete) {
			CnControls.SetActive (false);
			isLevelComplete = true;
			CentralVariables.Curr_Mission_State = missionState;
			if (isLevelRematch) {
				if (!CentralVariables.isLocalMultiplayer) {
					Constant.LogDesignEvent ("Multiplayer:Rematch:End");
				} else {
					Constant.LogDesignEvent ("Multiplayer:Bot:Rematch:End");
				}
			}
			// For analytics, a time-up counts as a draw. In tutorial levels (index below 2),
			// escapes, captures and leaving get tutorial events, and escapes also log the level
			// time. Every other end logs the winner and the state.
			if (CentralVariables.Curr_Mission_State == CentralVariables.Mission_State.TimeUp) {
				if (!CentralVariables.isLocalMultiplayer) {
					Constant.LogDesignEvent ("Multiplayer:MatchDraw");
				} else {
					if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
						Constant.LogDesignEvent ("Multiplayer:Tutorial1:TimeUp");
					} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
						Constant.LogDesignEvent ("Multiplayer:Tutorial2:TimeUp");
					}
					Constant.LogDesignEvent ("Multiplayer:Bot:MatchDraw");
				}
			} else if (PreferenceManager.getIsTutorialLevelsWithBot () < 2 && missionState == CentralVariables.Mission_State.Escaped) {
				if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial1:Escaped:" + mUIControllerMultiplayer.levelTime);
					Constant.LogDesignEvent ("Multiplayer:Tutorial1:End");
				} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial2:Escaped:" + mUIControllerMultiplayer.levelTime);
					Constant.LogDesignEvent ("Multiplayer:Tutorial2:End");
				}
			} else if (PreferenceManager.getIsTutorialLevelsWithBot () < 2 && missionState == CentralVariables.Mission_State.Caught) {
				if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial1:Caught");
				} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial2:Caught");
				}
			} else if (PreferenceManager.getIsTutorialLevelsWithBot () < 2 && missionState == CentralVariables.Mission_State.Left) {
				if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial1:Left");
				} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial2:Left");
				}
			} else if (!CentralVariables.isLocalMultiplayer) {
				Constant.LogDesignEvent ("Multiplayer:MatchEnd:" + pWinner + ":" + missionState);
			} else {
				Constant.LogDesignEvent ("Multiplayer:BotMatchEnd:" + pWinner + ":" + missionState);
			}
			// The character is stopped and its sprint ended before input is disabled.
			if (mControlsAdapter != null) {
				mControlsAdapter.player.Movement (0f, 0f);
				mControlsAdapter.SprintEnd ();
			}
			DisableControls ();
			mUIControllerMultiplayer.LevelWinLose (pWinner, missionState);
			// Online, the result goes to all clients via the server; the sender ignores its own
			// copy because isLevelComplete is already true. A Left result is not sent.
			if (missionState != CentralVariables.Mission_State.Left && !CentralVariables.isLocalMultiplayer) {
				CommonMethods.Call_RPC (this.GetComponent<PhotonView> ().photonView,"remoteMissionComplete", PhotonTargets.AllViaServer, (int)pWinner,(int)missionState);
			}
		}
	}

	/// <summary>
	/// Online, asks the opponent to confirm and shows the response popup if no IsRematch answer
	/// arrives within 15 seconds. In local play the rematch is accepted at once.
	/// </summary>
	public void ReplayClicked () {
		if (!CentralVariables.isLocalMultiplayer) {
			CommonMethods.Call_RPC (this.GetComponent<PhotonView> ().photonView, "ReplayConfirmationPopup", PhotonTargets.Others, null);
			Invoke ("WaitForResponse", 15);
		} else {
			InvitePopupOkPressed ();
		}
	}

	public void WaitForResponse () {
		mUIControllerMultiplayer.ResponsePopup.SetActive (true);
	}

	[PunRPC]
	public void ReplayConfirmationPopup () {
		Constant.LogDesignEvent ("Multiplayer:Rematch:InviteReceived");
		mUIControllerMultiplayer.ShowReplayConfirmationPopup ();
	}

	public void InvitePopupOkPressed () {
		// A rematch needs at least 50 coins, the amount startRematch deducts.
		if (PreferenceManager.GetCurrentBalance () >= 50) {
			if (!CentralVariables.isLocalMultiplayer) {
				Constant.LogDesignEvent ("Multiplayer:Rematch:Accepted");
				CommonMethods.Call_RPC (this.GetComponent<PhotonView> ().photonView, "IsRematch", PhotonTargets.Others, true);
			}
			startRematch ();
		} else {
			Constant.LogDesignEvent ("Multiplayer:Rematch:Declined:NotEnoughCoins");
			// Without enough coins, the opponent is told no before the popup is shown.
			CommonMethods.Call_RPC (this.GetComponent<PhotonView> ().photonView, "IsRematch", PhotonTargets.Others, false);
			mUIControllerMultiplayer.NotEnoughCoins.SetActive (true);
		}
	}

	public void InvitePopupCancelPressed () {
		Constant.LogDesignEvent ("Multiplayer:Rematch:Declined");
		// Declining tells the opponent, then drops the connection and returns to the home screen.
		CommonMethods.Call_RPC (this.GetComponent<PhotonView> ().photonView, "IsRematch", PhotonTargets.Others, false);
		DisableControls ();
		PhotonConnectionManager.instance.DisableConnection();
		mUIControllerMultiplayer.OnHomePressed ();
	}

	[PunRPC]
	public void IsRematch (bool response) {
		if (response) {
			Constant.LogDesignEvent ("Multiplayer:Rematch:InviteResponse:Yes");
			CancelInvoke ("WaitForResponse");
			startRematch ();
		} else {
			Constant.LogDesignEvent ("Multiplayer:Rematch:InviteResponse:No");
			CancelInvoke ("WaitForResponse");
			RematchDeclined ();
		}
	}

	void startRematch () {
		if (!CentralVariables.isLocalMultiplayer) {
			Constant.LogDesignEvent ("Multiplayer:Rematch:Start");
		} else {
			Constant.LogDesignEvent ("Multiplayer:Bot:Rematch:Start");
		}
		// Each side that starts a rematch pays 50 coins, which is also logged at the end as a sink
		// resource event.
		PreferenceManager.SetCurrentBalance (PreferenceManager.currentBalance - 50);
		mUIControllerMultiplayer.RematchAccepted ();
		exitColliders.SetActive (false);
		// Makes the next launchControls reuse the spawned characters.
		isLevelRematch = true;
		mUIControllerMultiplayer.LevelWinScreen.SetActive (false);
		mUIControllerMultiplayer.LevelFailScreen.SetActive (false);
		mUIControllerMultiplayer.LevelDrawScreen.SetActive (false);
		mUIControllerMultiplayer.gameModePopup.SetActive (true);
		Constant.IsGiftBoxAlreadyCollected = false;
		// Every collectable in the level is shown again for the new round.
		for (int i = 0; i < FindObjectOfType<LevelDataMultiplayer> ().mCollectable.Length; i++) {
			FindObjectOfType<LevelDataMultiplayer> ().mCollectable [i].SetActive (true);
		}
		Constant.LogResourceEvent (GAResourceFlowType.Sink, "Coins", 50, "MultiplayerFees", "MultiplayerFees");
	}

	public void RematchDeclined () {
		mUIControllerMultiplayer.ResponsePopup.SetActive (true);
		DisableControls ();
		PhotonConnectionManager.instance.DisableConnection ();
	}

	/// <summary>
	/// Blocks input and turns off the secondary camera that shows the other role. Nothing happens
	/// before a character has been spawned.
	/// </summary>
	public void DisableControls() {
		if (mControlsAdapter != null) {
			mControlsAdapter.DisablePlayerControls = true;
			CnControls.SetActive(false);
			if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
				mUIControllerMultiplayer.NeighbourSecondaryCamera.GetComponent<Camera> ().enabled = false;
			
			} else {
				mUIControllerMultiplayer.ThiefSecondaryCamera.GetComponent<Camera> ().enabled = false;
			}
		}
	}

	public void enableControls() {
		if (mControlsAdapter != null) {
			mControlsAdapter.DisablePlayerControls = false;
			CnControls.SetActive(true);
			// After a local rematch, the Controller3DExampleMultiplayer and CharacterController
			// components and the HUD controls are enabled again, and the win-fail flag is cleared.
			if (this.isLevelRematch && CentralVariables.isLocalMultiplayer) {
				FindObjectOfType<Controller3DExampleMultiplayer>().enabled = true;
				FindObjectOfType<CharacterController>().enabled = true;
				FindObjectOfType<HUD>().EnableControls();
				Constant.LevelWinFailDone = false;
			}
		}
	}
	
	[PunRPC]
	public void remoteMissionComplete(int pWinner,int pMissionState){
		CentralVariables.Mission_State missionState = (CentralVariables.Mission_State)pMissionState;
		CentralVariables.MP_MODE winner = (CentralVariables.MP_MODE)pWinner;
		if (!isLevelComplete) {
			CnControls.SetActive (false);
			isLevelComplete = true;
			CentralVariables.Curr_Mission_State = missionState;
			mControlsAdapter.player.Movement (0f, 0f);
			mControlsAdapter.SprintEnd ();
			DisableControls ();
			mUIControllerMultiplayer.LevelWinLose (winner, missionState);
		}
	}
	/// <summary>
	/// The tutorial spawns are local only and use fixed spawn points instead of random ones.
	/// </summary>
	public void SpawnThiefInTutorialLevel1 () {
		mControlsAdapter = Instantiate (intrudor, spawnPointIntruder [1].position, spawnPointIntruder [1].rotation).GetComponent<ControlsAdapter> ();
	}
	public void SpawnNeighborInTutorialLevel1(){
		Constant.LogDesignEvent ("Multiplayer:Tutorial1:TapToContinue");
		BotClone = Instantiate (Bot, spawnPointNeighbor [0].position, spawnPointNeighbor [0].rotation);
		BotClone.SetActive (true);
		// isGhost is cleared for tutorial bots, while the random-spawn bot in launchControls
		// leaves it unchanged.
		BotClone.GetComponent<WayPointMovement> ().isGhost = false;
		BotClone.GetComponent<WayPointMovement> ().Init (mLevelDataMultiplayer.BotWayPointsForTutorialLevel1, 2, true);
	}
	
	public void SpawnNeighborInTutorialLevel2(){
		Constant.LogDesignEvent ("Multiplayer:Tutorial2:TapToContinue");
		BotClone = Instantiate (Bot, spawnPointNeighbor [0].position, spawnPointNeighbor [0].rotation);
		BotClone.SetActive (true);
		BotClone.GetComponent<WayPointMovement> ().isGhost = false;
		BotClone.GetComponent<WayPointMovement> ().Init (mLevelDataMultiplayer.BotWayPointsForTutorialLevel2, 2, true);
	}

	/// <summary>
	/// Tutorial indexes 0 and 1 load their own layouts and show the assistant; only the second
	/// hides it again after ten seconds. Each branch stores the returned objective in
	/// CentralVariables.MISSION_OBJECTIVE.
	/// </summary>
	public void SpawnLevel () {
		if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
			CentralVariables.MISSION_OBJECTIVE = mLevelDataMultiplayer.SpawnLevelForTutorialLevel1 ();
			mUIControllerMultiplayer.Assistant.SetActive (true);
			mUIControllerMultiplayer.AssistantText.text = "Follow these Footsteps To Find the GiftBox.";
		} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
			CentralVariables.MISSION_OBJECTIVE = mLevelDataMultiplayer.SpawnLevelForTutorialLevel2 ();

			mUIControllerMultiplayer.Assistant.SetActive (true);
			mUIControllerMultiplayer.AssistantText.text = "Enter into House, Steal the GiftBox and Escape.";
			Invoke ("DisableAssistant", 10f);
		} else {
			CentralVariables.MISSION_OBJECTIVE = mLevelDataMultiplayer.SpawnLevel ();
		}
	}

	public void DisableAssistant () {
		mUIControllerMultiplayer.Assistant.SetActive (false);
	}
	
	#endregion
	
	#region delegate implementation
	public void OnOpponentLeft()
	{
		// When the opponent leaves, the local role is reported as the winner.
		this.MissionComplete(CentralVariables.GAME_MODE, CentralVariables.Mission_State.Left);
	}
	public void OnLocalClientDisconnect()
	{
		// Only a running round ends here. Losing the connection counts as leaving, and the
		// opposite role is reported as the winner.
		if (CentralVariables.Curr_Mission_State == CentralVariables.Mission_State.Started) {
			this.MissionComplete (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Neighbor ? CentralVariables.MP_MODE.Theif : CentralVariables.MP_MODE.Neighbor, CentralVariables.Mission_State.Left);
		}
	}
	private void OnApplicationPause(bool pause)
	{
		string mLevelName;
		string mMode = CentralVariables.GAME_MODE.ToString ();
		string mTutorialStep = CentralVariables.Tutorial_Step.ToString ();
		string mPause;
		// Index 0 gives Tutorial1, 1 gives Tutorial2, and 2 or more gives RealGameplay. A None
		// role is reported as Connecting. Tutorial events also carry the tutorial step, for
		// example Multiplayer:ApplicationPause:Tutorial1:Connecting followed by the step.
		if (PreferenceManager.getIsTutorialLevelsWithBot () < 2) {
			mLevelName = "Tutorial" + (PreferenceManager.getIsTutorialLevelsWithBot () + 1).ToString ();
		} else {
			mLevelName = "RealGameplay";
		}
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.None) {

			mMode = "Connecting";
		}
		if(pause){
			mPause = "ApplicationPause";

		} else{
			mPause = "ApplicationResume";
		}
		if (PreferenceManager.getIsTutorialLevelsWithBot () < 2) {
			Constant.LogDesignEvent ("Multiplayer:" + mPause + ":" + mLevelName + ":" + mMode + ":" + mTutorialStep);
		}else{
			Constant.LogDesignEvent("Multiplayer:"+mPause+":"+mLevelName+":"+mMode);
		}
	}
	#endregion
}
