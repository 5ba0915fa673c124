/*
 * Drives the neighbour enemy's chase and the level failure. While enabled, it answers static prop
 * events with animations and sounds. Each frame it first starts the level timer on secondaryCamera
 * once the cinematic has ended. Then, unless the level has failed, it chases the player while
 * AlertComponent reports them found and fails the level on reaching catchDistance. Fail halts the
 * patrol, the agent and the looking, then reports to the HUD; RespawnNeighbour restores the start
 * pose and resumes patrolling and looking.
 */
using UnityEngine;
using UnityEngine.AI;

public class NeighbourController : MonoBehaviour {

	public GameObject secondaryCamera;
	public GameObject alert;
	// Seconds the level gives the player, counted down by the SecondaryCam on secondaryCamera once the intro ends; 0: no limit.
	public int levelTime;
	public float chaseSpeed = 3f;
	public float catchDistance = 1.5f;

	WayPointMovement walker;
	AlertComponent eyes;
	NavMeshAgent agent;
	EnemyAnimationController anim;
	Transform player;
	Vector3 startPosition;
	Quaternion startRotation;
	/// <summary>
	/// chasing makes the chase setup run once per sighting; failed stops Update and makes Fail run
	/// once; timed makes the timer start once per component lifetime.
	/// </summary>
	bool chasing, failed, timed;

	void Awake () {
		walker = GetComponent<WayPointMovement>();
		eyes = GetComponentInChildren<AlertComponent>();
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<EnemyAnimationController>();
	}

	// The reactions the level's props raise.
	void OnEnable () {
		// The static events hold these handlers; OnDisable removes them so a disabled neighbour
		// stops reacting.
		AngryAnimation.shoutAnimation += Shout;
		VandalizeReaction.fearAnimation += Fear;
		VandalizeFloorReaction.fearAnimationCake += FearOfCake;
		VandalizeRun.runAnim += RunAway;
	}

	void OnDisable () {
		AngryAnimation.shoutAnimation -= Shout;
		VandalizeReaction.fearAnimation -= Fear;
		VandalizeFloorReaction.fearAnimationCake -= FearOfCake;
		VandalizeRun.runAnim -= RunAway;
	}

	void Shout () {
		anim.ChnageAnimationState(Enemy_States.ShoutBeforeLeave);
		alert.GetComponent<SituationSounds>().ShoutBeforeleave();
	}

	void Fear () {
		alert.GetComponent<SituationSounds>().ShoutInFear();
	}

	void FearOfCake () {
		alert.GetComponent<SituationSounds>().ShoutInFear2();
	}

	void RunAway () {
		anim.ChnageAnimationState(Enemy_States.Run);
	}

	void Start () {
		player = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform;
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	void Update () {
		// Checked before the failed guard, so the timer still starts if a catch came first.
		if (!timed && Constant.isCinematicEnd) {
			timed = true;
			if (levelTime > 0) {
				secondaryCamera.GetComponent<SecondaryCam>().setLevelTimer(levelTime);
				secondaryCamera.SetActive(true);
			}
		}
		if (failed)
			return;
		if (eyes.foundPlayer) {
			if (!chasing) {
				chasing = true;
				walker.Patrol(false);
				anim.ChnageAnimationState(Enemy_States.Run);
				agent.speed = chaseSpeed;
				agent.isStopped = false;
			}
			agent.SetDestination(player.position);
			// With catchDistance 1.5, a player 1.4 units away is caught in that frame.
			if (Vector3.Distance(transform.position, player.position) <= catchDistance) {
				anim.ChnageAnimationState(Enemy_States.Catch);
				Fail(1);
			}
		} else if (chasing) {
			// Lost the player (hidden): back to the patrol.
			chasing = false;
			walker.Patrol(true);
		}
	}

	// reason 1: caught (as Intruder's), 2: the level's time ran out.
	void Fail (int reason) {
		// Keeps a catch and a time-out, in either order, from reporting LevelFailed twice.
		if (failed)
			return;
		failed = true;
		chasing = false;
		walker.Patrol(false);
		agent.isStopped = true;
		eyes.StopLookingForTarget();
		FindObjectOfType<HUD>().LevelFailed(reason);
	}

	public void onPinPlaced () {
		anim.ChnageAnimationState(Enemy_States.PinReaction);
		alert.GetComponent<SituationSounds>().playPinReaction();
	}

	public void onDieMixed () {
		anim.ChnageAnimationState(Enemy_States.ScreamReaction);
		alert.GetComponent<SituationSounds>().MissTScreem();
	}

	public void onLevelFailed () {
		Fail(2);
	}

	public void RespawnNeighbour () {
		failed = false;
		transform.position = startPosition;
		transform.rotation = startRotation;
		walker.Patrol(true);
		eyes.StartLookingForTarget();
	}
}
