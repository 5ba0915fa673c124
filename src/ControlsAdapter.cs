/*
 * Binds the on-screen joysticks, camera and HUD to the player object this client controls, then
 * each frame turns joystick input into movement and camera rotation. Start and Update do this work
 * only when the Photon view is owned or the match is local multiplayer, so remote copies stay
 * passive. Sit, sprint and trap calls change the shared player and camera state, and door use is
 * relayed to other clients by RPC.
 */
using UnityEngine;
using JoyStickNew;
using UnityStandardAssets.ImageEffects;


public class ControlsAdapter : Photon.MonoBehaviour {

	public JoyStickNew.CNAbstractController MovementJoystick;
	public Controller3DExampleMultiplayer player;
	public PhotonView mPhotnoView;
	public JoyStickNew.CNThrowableTouchpad RotateJoystick;
	public CameraFollowExampleMultiplayer myCam;
	public AnimController mAnimController;
	public bool isIntrap;
	public bool DisablePlayerControls;
	public GameObject PlayerMesh;
	public bool isAlreadySit=false;

	void Start () {
		mPhotnoView = GetComponent<PhotonView> ();
		// Start links up scene-wide objects and hides the owner's own skinned mesh. Touch events
		// on the rotate pad set isFingerDown, which Update reads.
		if (mPhotnoView.isMine || CentralVariables.isLocalMultiplayer) {
			MovementJoystick = FindObjectOfType<JoyStickNew.CNJoystickNew> ();
			player = GetComponent<Controller3DExampleMultiplayer> ();
			myCam = FindObjectOfType<CameraFollowExampleMultiplayer> ();
			FindObjectOfType<PositionSetter>().target = gameObject;
			player._mainCameraTransform = myCam.transform;
			player.mainCamera = myCam.gameObject;
			player.cameraAnimator = myCam.GetComponent<Animator>();
			player.target = GameObject.Find("TargetForHead").transform;
			RotateJoystick = FindObjectOfType<JoyStickNew.CNThrowableTouchpad> ();
			RotateJoystick.FingerLiftedEvent += (JoyStickNew.CNAbstractController obj) => {
				isFingerDown = false;
			};
			RotateJoystick.FingerTouchedEvent += (JoyStickNew.CNAbstractController obj) => {
				isFingerDown = true;
			};
			FindObjectOfType<HUD> ().multiplayerControlAdapter = this;
			FindObjectOfType<GameManager> ().multiplayerControlerAdpter = this;
			FindObjectOfType<MultiplayerUIController> ().mControlAdapter = this;
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().enabled = false;
		} else {
			
		}
	}
	private bool isFingerDown;

	void Update () {
		if (mPhotnoView.isMine || CentralVariables.isLocalMultiplayer) {
			if (player != null && !DisablePlayerControls) {
				// Movement is skipped while sitting, and the camera turns only while a finger
				// rests on the rotate pad.
				if(!isAlreadySit)
					player.Movement (MovementJoystick.GetAxis ("Horizontal"), MovementJoystick.GetAxis ("Vertical"));
				if(isFingerDown)
					myCam.rotate(RotateJoystick.GetAxis("Horizontal"),RotateJoystick.GetAxis("Vertical"));
			}
		} else {
			
		}

	}



	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		if (stream.isWriting) {
		} else {
		}
	}

	public void interactWithDoorLocal(string pTarget){
		CommonMethods.Log ("interactWithDoorLocal ___  "+photonView.viewID +" __ "+gameObject.name);
		CommonMethods.Call_RPC(GetComponent<PhotonView> ().photonView, "interactWithDoor", PhotonTargets.Others, pTarget);
	}
		
	[PunRPC]
	public void interactWithDoor(string pTarget){
		CommonMethods.Log ("interactWithDoor ___  "+photonView.viewID +" __ "+pTarget);
		// The sender's own copy ignores the call, while other clients find the door by object name
		// and run its remote interaction.
		if(!mPhotnoView.isMine){
			GameObject.Find(pTarget).GetComponent<DoorManual>().InterActDoorRemoteCall();
		}
	}
		
	public void SprintStart(){
		// Sprint cannot start while trapped, but SprintEnd has no such check.
		if (!isIntrap) {
			player.isSprint = true;
			myCam.GetComponent<Animator> ().SetBool ("Sprint", true);
		}
	}	
	public void SprintEnd(){		
		player.isSprint = false;
		myCam.GetComponent<Animator> ().SetBool ("Sprint", false);
	}

	public void OnSitPressed(){
		mAnimController.setAnim (AnimController.AnimState.SIT);
		// The camera drops 0.7 units only on the first press, and OnStandPressed lifts it by the
		// same amount, so repeated presses do not make it drift.
		if (!isAlreadySit) {
			player.mainCamera.transform.position = new Vector3 (player.mainCamera.transform.position.x,player.mainCamera.transform.position.y-0.7f,player.mainCamera.transform.position.z);
			isAlreadySit = true;
		}
	}

	public void OnStandPressed(){
		mAnimController.setAnim (AnimController.AnimState.IDLE);
		if (isAlreadySit) {
			player.mainCamera.transform.position = new Vector3 (player.mainCamera.transform.position.x,player.mainCamera.transform.position.y+0.7f,player.mainCamera.transform.position.z);
			isAlreadySit = false;
		}
	}

	public void PlayerStuckInTrap(){
		// Cancelling the pending reset first means a second trap restarts the full five-second
		// blur and trapped state instead of ending it early.
		CancelInvoke ("disableTrappedEffect");
		SprintEnd ();
		player.OnTrapCollide ();
		isIntrap = true;
		myCam.GetComponent<MotionBlur> ().enabled = true;
		Invoke ("disableTrappedEffect", 5);
	}

	private void disableTrappedEffect(){
		myCam.GetComponent<MotionBlur> ().enabled = false;
		isIntrap = false;
		player.DefaultControls ();
	}

	public Transform GetCamPosition(){
		return myCam.transform;
	}

	public Transform GetNeighbourPosition(){
		return player.transform;
	}
}
