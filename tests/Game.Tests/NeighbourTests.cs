/*
 * Exercises the neighbour in a level that is built inactive in the constructor and switched on by
 * Start, which assigns the route and advances one frame so every component first runs with its
 * references already set. Tests then advance simulated time with Engine.Run and Engine.Frame. They
 * assert on the animator's "State" integer, the enemy's voice AudioSource, the HUD panels and the
 * positions collected in reached each time the walker raises OnWayPointReached. Static flags on
 * Constant and AlertComponent.hidePlayer outlive a test, so the constructor resets them. Each test
 * makes its own waypoints with Point and may add components before or after Start.
 */
using System.Collections.Generic;
using CrazyMinnow.SALSA;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// The neighbour in a level built as the host builds it: HUD with its panels, hint bar, manager, player,
// and Miss T (agent, walker, controller) with her model (tag "alert": animator, eyes, sounds) and camera rig.
public class NeighbourTests : GameTest
{
	readonly GameObject root, enemy, player, rig, items;
	readonly HUD hud;
	readonly LevelFail fail;
	readonly WayPointMovement walker;
	readonly NeighbourController nc;
	readonly AlertComponent eyes;
	readonly Animator animator;
	/// <summary>
	/// Enemy positions recorded at each OnWayPointReached, so a test can check both the visiting
	/// order and that she actually stood on each point.
	/// </summary>
	readonly List<Vector3> reached = new List<Vector3>();

	public NeighbourTests()
	{
		// Static fields keep their values from earlier tests, so episode, level and the hide flag
		// are reset before any component reads them.
		Constant.CurrEP = 1; Constant.CurrLevel = 1; AlertComponent.hidePlayer = false;
		root = Obj("Level");
		// Inactive while components are added, so their Awake and Start wait until Start activates
		// the root, after every field below has been assigned.
		root.SetActive(false);
		var h = Obj("HUD", root, "HUD");
		hud = h.AddComponent<HUD>();
		hud.bgSound = h.AddComponent<AudioSource>();
		items = hud.HUDITems = Obj("Items", h);
		hud.joyStick = Obj("Joy", h);
		hud.backwardTutorialScreen = Obj("Back", h);
		hud.levelCompletePanel = Hidden("Win", h);
		hud.levelFailPanel = Hidden("Fail", h);
		fail = hud.levelFailPanel.AddComponent<LevelFail>();
		fail.FreeCoinButton = Hidden("Free", hud.levelFailPanel);
		var hint = Obj("Hint", root, "Hint").AddComponent<HintManager>();
		hint.hintBar = Obj("Bar", hint.gameObject);
		hint.hintText = hint.hintBar.AddComponent<Text>();
		hint.hints = new[] { "h" };
		Obj("Ads", root).AddComponent<TapdaqHandler>();
		Obj("Cam", Obj("CamRig", root), "MainCamera");
		Obj("GM", root, "Manager").AddComponent<GameManager>();
		var snd = Obj("Sound", root).AddComponent<SoundManager>();
		snd.efxSource = snd.gameObject.AddComponent<AudioSource>();
		Obj("PlayerCam", root, "PlayerCam");
		player = Obj("Player", root, "Player");
		player.AddComponent<BoxCollider>();
		player.transform.position = new Vector3(0, 0, 30);
		enemy = Obj("MissT", root, "Enemy");
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Salsa3D>();
		enemy.AddComponent<EnemyAnimationController>();
		walker = enemy.AddComponent<WayPointMovement>();
		nc = enemy.AddComponent<NeighbourController>();
		// One model object serves as the controller's alert target and as the walker's Obj, and it
		// carries the animator, eyes and situation sounds.
		var model = nc.alert = walker.Obj = Obj("Model", enemy, "alert");
		animator = model.AddComponent<Animator>();
		eyes = model.AddComponent<AlertComponent>();
		var sounds = model.AddComponent<SituationSounds>();
		sounds.mAudioSource = model.AddComponent<AudioSource>();
		// Every public AudioClip field on SituationSounds gets a clip named after that field, so
		// tests can tell which situation sound was chosen by its clip.name, e.g. "shoutInFear".
		foreach (var f in typeof(SituationSounds).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sounds, new AudioClip { name = f.Name });
		rig = walker.SecondaryCamera = Obj("Rig", enemy);
		Obj("SecCam", rig).AddComponent<Camera>();
		// Captures where she stands when each point is reached, not the point's own position.
		walker.OnWayPointReached += () => reached.Add(enemy.transform.position);
	}

	/// <summary>
	/// The point's BoxCollider starts disabled; RedirectSendsHerWhereItSays relies on this to
	/// detect that a redirect script switched it on.
	/// </summary>
	static WayPoint Point(float x, float z)
	{
		var p = Obj("Point").AddComponent<WayPoint>();
		p.transform.position = new Vector3(x, 0, z);
		p.gameObject.AddComponent<BoxCollider>().enabled = false;
		return p;
	}

	/// <summary>
	/// The route must be set before activation, because activating the root is what first runs the
	/// walker.
	/// </summary>
	void Start(params WayPoint[] route)
	{
		walker.wayPointsData = route;
		root.SetActive(true);
		Engine.Frame();
	}

	int State => animator.GetInteger("State");
	/// <summary>
	/// GetComponent returns the first AudioSource added in the constructor, so sources added later
	/// in a test (such as enemyDetection) are not read here.
	/// </summary>
	AudioSource Voice => enemy.GetComponent<AudioSource>();

	[Fact]
	public void PatrolWalksThePointsInOrderAndDoesEachPointsActions()
	{
		var intro = Point(0, 4);
		intro.ShouldDisableHUD = true;
		var talk = Point(4, 4);
		// After arriving at talk she waits 2 seconds, playing ShoutBeforeLeave at half animator
		// speed.
		talk.waitTime = 2; talk.animationToPlay = Enemy_States.ShoutBeforeLeave; talk.animationSpeedOnReach = 0.5f;
		talk.Dialogue = new AudioClip { name = "hum" }; talk.IsDialogueInLoop = true;
		talk.EnableObject = Hidden("Lamp"); talk.FieldOfView = 30; talk.ShouldSecondaryCameraLarge = true;
		// talk hands her on to next before the route continues, so four positions are reached
		// although the route lists three points.
		var next = talk.RedirectToNextPoint = Point(4, 8);
		(next.Dialogue, next.IsDialogueInLoop, next.WaitToPlayDialogue) = (talk.Dialogue, true, 3);
		var end = Point(0, 8);
		end.ShouldLevelComplete = true; end.WaitForLevelComplete = 1;
		intro.waitTime = 1;
		Start(intro, talk, end);
		Engine.Frame();
		Assert.Equal((int)Enemy_States.Walk, State);
		// At 4.2 seconds the intro cinematic is still running, so the HUD items stay hidden and
		// isCinematicEnd is still false.
		Engine.Run(4.2f);
		Assert.False(items.activeSelf);
		Assert.False(Constant.isCinematicEnd);
		Engine.Run(5);
		Assert.True(Constant.isCinematicEnd);
		Assert.True(items.activeSelf);
		Assert.Equal((int)Enemy_States.ShoutBeforeLeave, State);
		Assert.Equal(0.5f, animator.speed);
		Assert.True(Voice.isPlaying && Voice.loop && Voice.clip == talk.Dialogue);
		Assert.True(talk.EnableObject.activeSelf);
		var cam = rig.GetComponentInChildren<Camera>();
		Assert.Equal(30, cam.fieldOfView);
		// A point with ShouldSecondaryCameraLarge widens the secondary camera's viewport to 0.5;
		// once she leaves talk it returns to 0.3.
		Assert.Equal(0.5f, cam.rect.width);
		Engine.Run(2);
		Assert.False(Voice.isPlaying);
		Assert.Equal(0.3f, cam.rect.width);
		Engine.Run(10);
		// Order check: intro, talk, the redirect target, then end, whose ShouldLevelComplete wins
		// the level.
		Assert.Equal(new[] { intro.transform.position, talk.transform.position, talk.RedirectToNextPoint.transform.position, end.transform.position }, reached);
		Assert.True(hud.isLevelWon);
		Assert.True(hud.levelCompletePanel.activeSelf);
		Assert.False(Voice.isPlaying);
	}

	[Fact]
	public void SeenPlayerIsChasedAndCaughtThenRelifeRespawnsHer()
	{
		var sound = enemy.AddComponent<DetectionSound>();
		sound.enemyDetection = enemy.AddComponent<AudioSource>();
		var beat = player.AddComponent<HeartBeatEffect>();
		(beat.Neighbour, beat.dangerSound, beat.fastHeartBeat, beat.distanceForFastHeartBeat) = (enemy, Hidden("Danger"), player.AddComponent<AudioSource>(), 20);
		// Six units in front of her at the origin: close enough to be seen, unlike the 11 used by
		// the out-of-range case.
		player.transform.position = new Vector3(0, 0, 6);
		var first = Point(0, 0);
		Start(first, Point(5, 0));
		Engine.Run(0.5f);
		Assert.True(eyes.foundPlayer);
		Assert.True(sound.enemyDetection.isPlaying);
		Assert.True(beat.dangerSound.activeSelf && beat.fastHeartBeat.pitch > 1);
		Assert.Equal((int)Enemy_States.Run, State);
		Engine.Run(2);
		Assert.True(hud.levelFailPanel.activeSelf);
		Assert.False(items.activeSelf);
		Assert.Equal((int)Enemy_States.Catch, State);
		// She stops between z 4 and 5, short of the player at z 6, to play Catch.
		Assert.InRange(enemy.transform.position.z, 4, 5);
		player.transform.position = new Vector3(0, 0, 30);
		// The player is moved far away and the first point is turned 180 degrees, so after relife
		// she respawns at the origin and does not spot the player at once.
		first.transform.eulerAngles = new Vector3(0, 180, 0);
		fail.OnRelifePressed();
		Assert.Equal(Vector3.zero, enemy.transform.position);
		Assert.False(hud.levelFailPanel.activeSelf);
		Assert.True(items.activeSelf);
		Engine.Run(1.5f);
		// Moving along +x shows she has resumed the patrol toward the point at (5, 0).
		Assert.True(enemy.transform.position.x > 0.5f);
		player.transform.position = new Vector3(4, 0, 0);
		Engine.Frame();
		Assert.True(eyes.foundPlayer);
	}

	[Theory]
	[InlineData("out of range")]
	[InlineData("behind a wall")]
	[InlineData("behind her")]
	[InlineData("point turns detection off")]
	[InlineData("DisableDetection")]
	public void PlayerIsNotSeen(string when)
	{
		var at = Point(0, 0);
		if (when == "behind a wall") Obj("Wall", root).AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 3);
		at.playerDetection = when == "point turns detection off" ? Enemy_States_Detection.Disable : Enemy_States_Detection.Enable;
		if (when == "DisableDetection") Obj("Off", root).AddComponent<DisableDetection>();
		Start(at);
		Engine.Run(0.5f);
		// Eleven is beyond her range, -3 is behind her, and 6 is the distance seen in the chase
		// test, which the wall at z 3 or the disabled detection must block.
		player.transform.position = new Vector3(0, 0, when == "out of range" ? 11 : when == "behind her" ? -3 : 6);
		Engine.Run(3);
		Assert.False(eyes.foundPlayer);
		Assert.False(hud.levelFailPanel.activeSelf);
		// With a single-point route and no chase she never leaves the origin.
		Assert.Equal(Vector3.zero, enemy.transform.position);
	}

	[Theory]
	[InlineData("RedirectMissTOnEnable")]
	[InlineData("RedirectMissTToAPoint")]
	[InlineData("Thorw_Stone")]
	[InlineData("GhostPaperPlacement")]
	[InlineData("HitMissT")]
	public void RedirectSendsHerWhereItSays(string script)
	{
		var to = Point(-6, 0);
		var go = Obj(script, root);
		// Inactive so that RedirectMissTOnEnable's OnEnable runs only at the SetActive(true)
		// below, after the route is under way.
		go.SetActive(false);
		Start(Point(0, 20), Point(20, 20));
		Engine.Run(1);
		if (script == "RedirectMissTOnEnable") go.AddComponent<RedirectMissTOnEnable>().SaunaWaypoint = to;
		if (script == "RedirectMissTToAPoint") go.AddComponent<RedirectMissTToAPoint>().DestinationWaypoint = to;
		if (script == "GhostPaperPlacement") go.AddComponent<GhostPaperPlacement>().SaunaWaypoint = to;
		go.SetActive(true);
		Engine.Frame();
		if (script == "GhostPaperPlacement") go.GetComponent<GhostPaperPlacement>().onPaperHang();
		if (script == "Thorw_Stone")
		{
			var t = go.AddComponent<Thorw_Stone>();
			(t.interactionBtn, t.collectCanvas, t.objCol, t.TargetPoint) = (Obj("Btn"), Obj("Canvas"), go.AddComponent<BoxCollider>(), to);
			t.Rock = Obj("Rock");
			t.Rock.AddComponent<Animator>().enabled = false;
			Engine.Frame();
			t.onCollection();
		}
		if (script == "HitMissT")
		{
			go.AddComponent<HitMissT>().FinalPoint = to.gameObject;
			// HitMissT reacts to her collider entering its trigger and makes her play Fall at
			// once.
			go.SendMessage("OnTriggerEnter", enemy.AddComponent<BoxCollider>());
			Assert.Equal((int)Enemy_States.Fall, State);
		}
		else
			Assert.True(to.GetComponent<BoxCollider>().enabled);
		Engine.Run(12);
		Assert.Equal(to.transform.position, enemy.transform.position);
		// Five more seconds later she is still there, so the redirect does not resume the original
		// route.
		Engine.Run(5);
		Assert.Equal(to.transform.position, enemy.transform.position);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LevelTimerRunningOutFailsTheLevelUnlessWon(bool won)
	{
		var cam = nc.secondaryCamera = Hidden("TimerCam", root);
		var timer = cam.AddComponent<SecondaryCam>();
		(timer.Cam, timer.timer, timer.neighborController) = (cam.AddComponent<Camera>(), cam.AddComponent<Text>(), nc);
		// Three seconds of level time; at 2 seconds the timer camera is already showing.
		nc.levelTime = 3;
		Start(Point(0, 0));
		Engine.Run(2);
		Assert.True(cam.activeSelf);
		hud.isLevelWon = won;
		Engine.Run(3);
		// The countdown stops at "0", and the fail panel appears only if the level was not won
		// before time ran out.
		Assert.Equal("0", timer.timer.text);
		Assert.Equal(!won, hud.levelFailPanel.activeSelf);
	}

	[Fact]
	public void ReactionsPlayTheirAnimationsAndSounds()
	{
		player.AddComponent<PlayerController>();
		Start(Point(0, 0));
		var zone = Obj("Zone", root, "HideBackwardTutorial").AddComponent<BoxCollider>();
		// Tag-driven triggers on the player each cause a reaction: HideBackwardTutorial gives the
		// pin reaction, DieEnabled the scream.
		player.SendMessage("OnTriggerEnter", zone);
		Assert.Equal((int)Enemy_States.PinReaction, State);
		Assert.Equal("pinReaction", Voice.clip.name);
		player.SendMessage("OnTriggerEnter", Obj("Dye", root, "DieEnabled").AddComponent<BoxCollider>());
		Assert.Equal((int)Enemy_States.ScreamReaction, State);
		Assert.Equal("missTScreem", Voice.clip.name);
		var collider = enemy.AddComponent<BoxCollider>();
		Obj("Props", root).AddComponent<VandalizeFloorReaction>().gameObject.SendMessage("OnTriggerEnter", collider);
		// The floor reaction stops her agent by setting its speed to zero.
		Assert.Equal(0, enemy.GetComponent<NavMeshAgent>().speed);
		Assert.Equal("shoutInFear2", nc.alert.GetComponent<SituationSounds>().mAudioSource.clip.name);
		var change = Obj("Change", root).AddComponent<VandalizeAnimationChange>();
		change.OnTriggerEnter(collider);
		Assert.Equal((int)Enemy_States.IDLE, State);
		// IDLE lasts about a second before the change script switches her to ShoutBeforeLeave.
		Engine.Run(1.1f);
		Assert.Equal((int)Enemy_States.ShoutBeforeLeave, State);
		Obj("Run", root).AddComponent<VandalizeRun>();
		Engine.Frame();
		Assert.Equal((int)Enemy_States.Run, State);
		nc.alert.AddComponent<AnimationEvents>().AngryFace();
		Assert.True(animator.GetBool(EnemyAnimationController.Triggers.Angry));
		nc.alert.GetComponent<SituationSounds>().MissTScreem();
		Engine.Run(3);
		// Three seconds after the scream the background music is back at full volume.
		Assert.Equal(1, hud.bgSound.volume);
	}

	[Fact]
	public void PinTrapThenVandalizeReactionPlaysTheEndCinematicAndWins()
	{
		Start(Point(0, 0), Point(0, 10));
		// The pin must count as placed for the chair and the trap to start the reaction chain.
		PreferenceManager.pinPlacement = true;
		Obj("Chair", root).AddComponent<ChairWithPin>();
		var trap = Obj("Trap", root);
		trap.AddComponent<BoxCollider>();
		trap.AddComponent<TriggerForTrapReaction>().OnTriggerEnter(player.GetComponent<Collider>());
		// The trap deactivates itself once the player triggers it.
		Assert.False(trap.activeSelf);
		var reaction = Obj("Reaction", root).AddComponent<VandalizeReaction>();
		// The rig is switched off so the assertion below shows that the reaction switches it back
		// on.
		rig.SetActive(false);
		Engine.Run(1);
		reaction.gameObject.SendMessage("OnTriggerEnter", enemy.AddComponent<BoxCollider>());
		var z = enemy.transform.position.z;
		Assert.True(rig.activeSelf);
		Assert.Equal(30, rig.GetComponentInChildren<Camera>().fieldOfView);
		Assert.Equal((int)Enemy_States.ScreamReaction, State);
		Assert.Equal("shoutInFear", nc.alert.GetComponent<SituationSounds>().mAudioSource.clip.name);
		Engine.Run(5.1f);
		// Her z stays fixed for five seconds although the route leads to (0, 10): the reaction
		// holds her until the level is won.
		Assert.Equal(z, enemy.transform.position.z);
		Assert.True(hud.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void WhileThePlayerHidesSheRoamsRandomPointsThenWalksInOrderAgain()
	{
		var route = new[] { Point(0, 2), Point(2, 2), Point(2, 0), Point(0, 0) };
		var at = System.Array.ConvertAll(route, p => p.transform.position);
		Start(route);
		// Both flags are set together; the walker keeps roaming randomly for as long as the player
		// hides.
		AlertComponent.hidePlayer = walker.moveRandomInWayPoints = true;
		Engine.Run(20);
		Assert.True(walker.moveRandomInWayPoints);
		AlertComponent.hidePlayer = false;
		Engine.Run(5);
		// Once hiding stops, the walker clears the random flag itself.
		Assert.False(walker.moveRandomInWayPoints);
		reached.Clear();
		Engine.Run(12);
		for (int i = 1; i < reached.Count; i++)
			Assert.Equal((System.Array.IndexOf(at, reached[i - 1]) + 1) % 4, System.Array.IndexOf(at, reached[i]));
		Assert.True(reached.Count >= 4);
	}
}
