/*
 * Drives a patrolling character along wayPointsData with a NavMeshAgent. Walk picks each point (in
 * order, at random, or via the reached point's redirect) and sends the agent there. On arrival,
 * Arrive applies the point's effects (detection, HUD, dialogue, level end, secondary camera)
 * before Walk waits out the point's delays. Leave undoes the camera and audio when she heads off
 * again. slot and target remember what Walk asked for, so Steered can tell when another caller has
 * changed the route or destination mid-walk.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class WayPointMovement : MonoBehaviour {

	public event BasicCallBack OnWayPointReached;

	public WayPoint[] wayPointsData;
	public GameObject SecondaryCamera;
	public GameObject Obj;
	public bool moveRandomInWayPoints;
	public bool isGhost;

	NavMeshAgent agent;
	EnemyAnimationController anim;
	/// <summary>
	/// This is the running Walk handle. Patrol replaces it, and Walk clears it when it gives way to
	/// another steerer.
	/// </summary>
	Coroutine patrol;
	int index;
	float speedFactor = 1;
	bool hidden, hudOff;
	WayPoint slot, speaking;
	Vector3 target;

	void Awake () {
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<EnemyAnimationController>();
	}

	void Start () {
		// Init can run before Start on a spawned bot, and the non-null handle stops a second walk
		// from starting.
		if (patrol == null)
			Patrol(true);
	}

	// The multiplayer bot: its points, its speed, and whether it roams them at random.
	public void Init (WayPoint[] wayPoints, int speed, bool moveRandom) {
		wayPointsData = wayPoints;
		// This multiplies each point's own agent speed: a point at 1.5 with speed 2 gives the
		// agent 3.
		speedFactor = speed;
		moveRandomInWayPoints = moveRandom;
		index = 0;
		Patrol(true);
	}

	// Stops the walk (chase, cinematic, level failed) or takes it up again from the current point.
	public void Patrol (bool on) {
		if (patrol != null)
			StopCoroutine(patrol);
		// Stopping the old coroutine first keeps only one Walk moving the agent.
		patrol = on ? StartCoroutine(Walk()) : null;
	}

	// A caller redirected the route (overwrote the current slot) or set the agent's destination itself.
	bool Steered () {
		return wayPointsData[index] != slot || agent.destination != target;
	}

	IEnumerator Walk () {
		WayPoint at = null;
		yield return null;
		while (true) {
			// Random points only while the player hides (GameManager.HidePlayer turns them on).
			if (hidden && !AlertComponent.hidePlayer)
				moveRandomInWayPoints = false;
			hidden = AlertComponent.hidePlayer;
			if (moveRandomInWayPoints)
				index = Random.Range(0, wayPointsData.Length);
			slot = wayPointsData[index];
			// A redirect from the point just reached overrides the list without moving index.
			bool chained = at != null && at.RedirectToNextPoint != null;
			WayPoint point = chained ? at.RedirectToNextPoint : slot;
			if (point == at) {
				// Sent to the point she stands on: she stays until the route changes.
				index = (index + 1) % wayPointsData.Length;
				// Waiting a frame keeps this branch from spinning forever within one frame.
				yield return null;
				continue;
			}
			// The intro is the leading points that turn the HUD off; the first other point ends it.
			if (!Constant.isCinematicEnd && !point.ShouldDisableHUD)
				EndIntro();
			if (at != null)
				Leave(at);
			at = null;
			target = point.transform.position;
			Animate(point.animationToReach, point.animationSpeedToReach);
			agent.speed = point.navAgentSpeedToReach * speedFactor;
			agent.isStopped = false;
			agent.SetDestination(target);
			// This ends on arrival within stoppingDistance, or as soon as the route is steered
			// elsewhere; in the second case the arrival block is skipped.
			while (agent.remainingDistance > agent.stoppingDistance && !Steered())
				yield return null;
			if (!Steered()) {
				at = point;
				Arrive(point);
				// Each wait adds up frame time and breaks off early if she is steered.
				for (float t = 0; t < point.DelayForAnimationToPlay && !Steered(); t += Time.deltaTime)
					yield return null;
				Animate(point.animationToPlay, point.animationSpeedOnReach);
				if (point.ShouldCameraRotateDuringAnimation && SecondaryCamera != null) {
					SecondaryCamera.transform.localEulerAngles = point.CameraAngleDuringAnimation;
					for (float t = 0; t < point.DelayAfterCameraRotate && !Steered(); t += Time.deltaTime)
						yield return null;
					SecondaryCamera.transform.localEulerAngles = point.RotateSecondaryCameraAngle;
				}
				for (float t = 0; t < point.waitTime && !Steered(); t += Time.deltaTime)
					yield return null;
			}
			// When the slot was overwritten, index stays put so the next pass heads to the new
			// slot.
			if (wayPointsData[index] == slot) {
				// Someone else steers her (HitMissT, a chase): the patrol gives way.
				if (agent.destination != target) {
					patrol = null;
					yield break;
				}
				if (!chained)
					index = (index + 1) % wayPointsData.Length;
			}
		}
	}

	void Arrive (WayPoint point) {
		if (Obj != null)
			Obj.transform.rotation = point.transform.rotation;
		if (point.playerDetection == Enemy_States_Detection.Enable)
			GetComponentInChildren<AlertComponent>().StartLookingForTarget();
		else if (point.playerDetection == Enemy_States_Detection.Disable)
			GetComponentInChildren<AlertComponent>().StopLookingForTarget();
		if (OnWayPointReached != null)
			OnWayPointReached();
		if (point.EnableObject != null)
			point.EnableObject.SetActive(true);
		if (point.ShouldDisableHUD) {
			hudOff = true;
			FindObjectOfType<HUD>().HUDITems.SetActive(false);
		}
		if (point.ShouldLevelComplete)
			Invoke("LevelComplete", point.WaitForLevelComplete);
		if (point.Dialogue != null) {
			// speaking keeps the point so the delayed Say knows which clip and loop setting to
			// use.
			speaking = point;
			Invoke("Say", point.WaitToPlayDialogue);
		}
		if (SecondaryCamera != null) {
			Camera cam = SecondaryCamera.transform.GetChild(0).GetComponent<Camera>();
			if (point.ShouldSecondaryCameraLarge)
				cam.rect = new Rect(0f, 0.5f, 0.5f, 0.5f);
			cam.fieldOfView = point.FieldOfView;
			// When the position is also updated, CameraRotation below overrides this angle.
			SecondaryCamera.transform.localEulerAngles = point.RotateSecondaryCameraAngle;
			if (point.ShouldCameraPositionUpdate) {
				SecondaryCamera.transform.localPosition = point.CameraPosition;
				SecondaryCamera.transform.localEulerAngles = point.CameraRotation;
			}
		}
	}

	void Leave (WayPoint point) {
		// A dialogue still pending from the point she leaves is cancelled; once playing, only a
		// looping one is stopped.
		CancelInvoke("Say");
		if (Obj != null)
			Obj.transform.localRotation = Quaternion.identity;
		if (point.IsDialogueInLoop)
			GetComponent<AudioSource>().Stop();
		if (SecondaryCamera != null) {
			if (point.ShouldSecondaryCameraLarge)
				SecondaryCamera.transform.GetChild(0).GetComponent<Camera>().rect = new Rect(0f, 0.5f, 0.3f, 0.3f);
			if (point.ShouldCameraPositionUpdate) {
				SecondaryCamera.transform.localPosition = point.MoveStartCameraPosition;
				SecondaryCamera.transform.localEulerAngles = point.MoveStartCameraAngle;
			}
		}
	}

	void Animate (Enemy_States state, float speed) {
		// Characters without an EnemyAnimationController skip animation.
		if (anim == null)
			return;
		anim.ChnageAnimationState(state);
		anim.GetComponentInChildren<Animator>().speed = speed;
	}

	void EndIntro () {
		Constant.isCinematicEnd = true;
		// hudOff is set only if an intro point hid the HUD, so the HUD comes back only in that
		// case.
		if (hudOff)
			FindObjectOfType<HUD>().HUDITems.SetActive(true);
	}

	void Say () {
		AudioSource voice = GetComponent<AudioSource>();
		voice.clip = speaking.Dialogue;
		voice.loop = speaking.IsDialogueInLoop;
		voice.Play();
	}

	void LevelComplete () {
		FindObjectOfType<HUD>().ShowLevelWin();
	}

	// The neighbour's part of a level-end cinematic: she stops, stops looking, and her camera shows her.
	public void ActionForLevelEndCinematics () {
		// The walk stops before the agent halts, so Walk can't send a new destination.
		Patrol(false);
		agent.isStopped = true;
		GetComponentInChildren<AlertComponent>().StopLookingForTarget();
		SecondaryCamera.SetActive(true);
	}
}
