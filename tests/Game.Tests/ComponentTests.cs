/*
 * Drives single game components in isolation: each test builds only the objects a component reads,
 * wires its fields, and private ones by reflection where no public member exists, then steps
 * frames or seconds with Engine.Frame and Engine.Run. Assertions read transforms, audio sources,
 * the engine log or the Photon and Facebook classes. Objects whose components must see their
 * fields before they start are built under an inactive root that is switched on last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using E = SoundManager.SoundEfect;

// The level's SoundManager, its effects source first on its object, every clip named after its field.
public class SoundTests : GameTest
{
	readonly SoundManager sm;

	public SoundTests()
	{
		var go = Obj("SoundManager");
		sm = go.AddComponent<SoundManager>();
		sm.efxSource = go.AddComponent<AudioSource>();
		sm.FootStepSound = go.AddComponent<AudioSource>();
		sm.TrapAlertSource = go.AddComponent<AudioSource>();
		// Each public AudioClip field gets a fresh clip named after the field, so an expected name
		// such as "buttonClick" identifies the field the manager picked.
		foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(sm, new AudioClip { name = f.Name });
	}

	/// <summary>
	/// CLICK puts the buttonClick clip on the effects source and plays it; FOOTSTEP and BREATH
	/// leave that source with no clip and silent, and only FOOTSTEP starts the separate footstep
	/// source.
	/// </summary>
	[Theory]
	[InlineData(E.CLICK, "buttonClick")] [InlineData(E.FOOTSTEP, null)] [InlineData(E.BREATH, null)]
	public void PlaySoundPlaysTheEffectsClip(E effect, string clip)
	{
		sm.PlaySound(effect);
		Assert.Equal(clip, sm.efxSource.clip?.name);
		Assert.Equal(clip != null, sm.efxSource.isPlaying);
		Assert.Equal(effect == E.FOOTSTEP, sm.FootStepSound.isPlaying);
	}

	[Fact]
	public void TrapAlertPlaysFiveSecondsFromTheLastTrigger()
	{
		// Worked timing: triggers at 0 s and 3 s put the end at 3 + 5 = 8 s; the alert is still
		// playing at 7.9 s and stopped by 8.1 s, so the second trigger restarts the five-second
		// window instead of the first one ending it at 5 s.
		sm.PlayTrapAlert();
		Engine.Run(3);
		sm.PlayTrapAlert();
		Engine.Run(4.9f);
		Assert.True(sm.TrapAlertSource.isPlaying);
		Engine.Run(0.2f);
		Assert.False(sm.TrapAlertSource.isPlaying);
	}

	[Fact]
	public void RandomizeSfxPlaysOneOfTheClipsAtAPitchInRange()
	{
		// The clip must be one of the two passed in, and the pitch stays within a 5% spread around
		// 1.
		sm.RandomizeSfx(sm.HIDE, sm.UNHIDE);
		Assert.Contains(sm.efxSource.clip, new[] { sm.HIDE, sm.UNHIDE });
		Assert.InRange(sm.efxSource.pitch, 0.95f, 1.05f);
		Assert.True(sm.efxSource.isPlaying);
	}

	[Fact]
	public void StopSoundStopsOnlyTheRunningSound()
	{
		// Stopping a different effect leaves the running sound going; only StopSound with RUNNING
		// silences the shared effects source.
		sm.PlaySound(E.RUNNING);
		sm.StopSound(E.CLICK);
		Assert.True(sm.efxSource.isPlaying);
		sm.StopSound(E.RUNNING);
		Assert.False(sm.efxSource.isPlaying);
	}
}

// Each effect and motion component on its object, frames stepped.
public class EffectTests : GameTest
{
	/// <summary>
	/// Adds T to the given object, or to a new root object named after the type when none is given.
	/// </summary>
	static T Add<T>(GameObject go = null) where T : Component { return (go ?? Obj(typeof(T).Name)).AddComponent<T>(); }
	/// <summary>
	/// Vectors count as equal within a distance of 0.01; on failure the message shows both.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) { Assert.True((want - got).magnitude < 0.01f, want + " != " + got); }

	[Fact]
	public void AutoDestructShurikenRemovesTheObjectOnceItsParticlesDie()
	{
		// The particles are stopped after one second of play; the object must survive that instant
		// and be gone within the following 0.6 s, so removal waits on the particle system rather
		// than happening at once.
		var c = Add<CFX_AutoDestructShuriken>();
		Engine.Run(1);
		c.GetComponent<ParticleSystem>().Stop();
		// Assert.True on a GameObject relies on Unity's implicit bool conversion, true while the
		// object exists; the destroyed case is then checked with Unity's == null.
		Assert.True(c.gameObject);
		Engine.Run(0.6f);
		Assert.True(c.gameObject == null);
	}

	[Fact]
	public void AutoRotateTurnsByDegreesPerSecond()
	{
		var c = Add<CFX_AutoRotate>();
		// 90 degrees per second for one second gives a yaw of 90.
		c.rotation = new Vector3(0, 90, 0);
		Engine.Run(1);
		Near(new Vector3(0, 90, 0), c.transform.eulerAngles);
	}

	[Fact]
	public void AutoStopLoopedEffectStopsTheEffectAndItsTranslateAfterItsDuration()
	{
		var c = Add<CFX_AutoStopLoopedEffect>();
		var t = Add<CFX_Demo_Translate>(c.gameObject);
		// Still playing at 2.4 s and stopped by 2.6 s, so the stop time lies in that window;
		// stopping also disables the Demo_Translate on the same object.
		Engine.Run(2.4f);
		Assert.True(c.GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(0.2f);
		Assert.False(c.GetComponent<ParticleSystem>().isPlaying);
		Assert.False(t.enabled);
	}

	[Fact]
	public void RandomDirTurnsWithinItsRange()
	{
		var c = Add<CFX_Demo_RandomDir>();
		// Only max is set, so the random turn stays between 0 and 90 degrees of yaw and, as the
		// exact rotation check shows, leaves the other axes at 0.
		c.max = new Vector3(0, 90, 0);
		Engine.Frame();
		var y = c.transform.eulerAngles.y;
		Assert.InRange(y, 0, 90);
		Assert.True(c.transform.rotation == Quaternion.Euler(0, y, 0));
	}

	[Fact]
	public void RandomDirectionTranslateMovesAlongItsAxisAndFalls()
	{
		var c = Add<CFX_Demo_RandomDirectionTranslate>();
		c.gravity = true;
		// After one second with gravity the object has dropped 9.81 units with x kept at 0, while
		// its travel along z is random but positive and at most 30.
		Engine.Run(1);
		var p = c.transform.position;
		Assert.Equal(0, p.x, 3);
		Assert.Equal(-9.81f, p.y, 2);
		Assert.InRange(p.z, 0.01f, 30);
	}

	[Fact]
	public void RotateCameraCirclesItsCentre()
	{
		// From (10, 0, 0) around a centre at the origin, three seconds end at (0, 0, -10): a
		// quarter turn about y with the radius of 10 kept, 30 degrees a second at a steady rate.
		var c = Add<CFX_Demo_RotateCamera>();
		c.rotationCenter = Obj("Centre").transform;
		c.transform.position = new Vector3(10, 0, 0);
		Engine.Run(3);
		Near(new Vector3(0, 0, -10), c.transform.position);
	}

	[Fact]
	public void TranslateMovesAlongItsLocalAxisAfterARandomRoll()
	{
		var c = Add<CFX_Demo_Translate>();
		// One second ends 30 units along world z, so whatever random roll is applied leaves the
		// heading on +z.
		Engine.Run(1);
		Near(new Vector3(0, 0, 30), c.transform.position);
	}

	[Fact]
	public void RotateTurnsByAngleTimesSpeed()
	{
		var c = Add<Rotate>();
		// Angle (0, 0, 10) times speed 9 turns 90 degrees a second, so one second ends at a roll
		// of 90.
		c.rotateAngle = new Vector3(0, 0, 10);
		c.speed = 9;
		Engine.Run(1);
		Near(new Vector3(0, 0, 90), c.transform.eulerAngles);
	}

	[Fact]
	public void ScaleAnimPulsesUpAndBack()
	{
		var c = Add<ScaleAnim>();
		// One frame starts the pulse; 0.4 s later x and y reach 1.2 with z left at 1, and another
		// 0.4 s brings the scale back to one.
		Engine.Frame();
		Engine.Run(0.4f);
		Near(new Vector3(1.2f, 1.2f, 1), c.transform.localScale);
		Engine.Run(0.4f);
		Near(Vector3.one, c.transform.localScale);
	}

	[Fact]
	public void FlyDemoBobsAlongZ()
	{
		var c = Add<FlyDemo>();
		c.Height = 2;
		// With Height 2, π seconds end at local z = -2 with x and y still 0, so the bob runs along
		// z with an amplitude of Height.
		Engine.Run(Mathf.PI, Mathf.PI / 30);
		Near(new Vector3(0, 0, -2), c.transform.localPosition);
	}

	[Fact]
	public void FindCamFacesTheWayTheMainCameraFaces()
	{
		// Tagged MainCamera so it is the scene's main camera; after one frame the component's
		// rotation must match it exactly.
		var cam = Obj("Camera", tag: "MainCamera").AddComponent<Camera>();
		cam.transform.rotation = Quaternion.Euler(10, 40, 0);
		var c = Add<h002_findCam>();
		Engine.Frame();
		Assert.True(c.transform.rotation == cam.transform.rotation);
	}

	[Fact]
	public void SwingRocksBetweenItsTurningPoints()
	{
		var t = Add<h002_swing>().transform;
		var z = new List<float>();
		// rotation.z is the quaternion's z component, sin(angle / 2) for a turn about z alone, so
		// 0.25 to 0.26 means a roll of about 29 to 30 degrees one way and -0.20 to -0.21 about 23
		// to 24 degrees the other, over 120 frames.
		for (int i = 0; i < 120; i++) { Engine.Frame(); z.Add(t.rotation.z); }
		Assert.InRange(z.Max(), 0.25f, 0.26f);
		Assert.InRange(z.Min(), -0.21f, -0.2f);
	}

	[Fact]
	public void SmoothFollowSettlesBehindAndAboveItsTargetLookingAtIt()
	{
		var c = Add<SmoothFollow2>();
		c.target = Obj("Target").transform;
		// After 5 s the follower settles 12 units short of the target on x, 8 above it and level
		// with it on z, while facing it.
		c.target.position = new Vector3(20, 0, 5);
		Engine.Run(5);
		Near(new Vector3(8, 8, 5), c.transform.position);
		Near((c.target.position - c.transform.position).normalized, c.transform.forward);
	}

	[Fact]
	public void OutlinePingPongsUpToItsLimit()
	{
		var c = Add<ChangeOutlineScript>();
		var r = Add<MeshRenderer>(c.gameObject);
		// The animation switch and speed are private fields, so reflection sets them before any
		// frame runs.
		foreach (var (f, v) in new (string, object)[] { ("shouldAnimate", true), ("speed", 1f) })
			typeof(ChangeOutlineScript).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, v);
		Engine.Run(0.25f, 0.05f);
		// The outline value is read back from the renderer's material, where the script must write
		// it, and after 0.25 s at speed 1 it sits at 0.05.
		Assert.Equal(0.05f, r.material.GetFloat("_Outline"), 3);
	}

	[Fact]
	public void IceOffsetSetsTheFadeFromTheParentMeshsSize()
	{
		var body = Obj("Body");
		// 750 triangle indices make 250 triangles on the parent body's mesh; the ice child's fade
		// must come out with a MaxFloat of 0.25 after one frame.
		body.AddComponent<MeshFilter>().sharedMesh = new Mesh { triangles = new int[750] };
		var fade = Add<FadeInOutShaderFloat>(Obj("Ice", body));
		Add<IceOffsetBehaviour>(fade.gameObject);
		Engine.Frame();
		Assert.Equal(0.25f, fade.MaxFloat, 3);
	}

	[Fact]
	public void CoinFliesToItsPlaceAfterItsDelayThenHidesBackAtItsStart()
	{
		// The canvas starts hidden so the coin's fields are set before its component starts on
		// activation.
		var root = Hidden("Canvas");
		var rt = Obj("Coin", root).AddComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(10, 0);
		var c = Add<CoinsAnimation>(rt.gameObject);
		c.finalPosition = new Vector2(110, 100);
		c.time = 1;
		c.Delay = 0.5f;
		root.SetActive(true);
		Engine.Run(1);
		// Worked timing: 0.5 s of delay plus 0.5 s of a 1 s flight is halfway, and halfway from
		// (10, 0) to (110, 100) is (60, 50).
		Near(new Vector2(60, 50), rt.anchoredPosition);
		Engine.Run(0.6f);
		// By 1.6 s the 1.5 s flight is over; the coin hides itself and is put back at its start
		// (10, 0).
		Assert.False(c.gameObject.activeSelf);
		Near(new Vector2(10, 0), rt.anchoredPosition);
	}

	[Fact]
	public void ImageSlidesToItsPlaceAndStays()
	{
		var root = Hidden("Canvas");
		var rt = Obj("Panel", root).AddComponent<RectTransform>();
		var c = Add<ImageAnimation>(rt.gameObject);
		c.finalPosition = new Vector2(0, 300);
		c.time = 0.5f;
		// The 0.5 s slide is over well within the one-second run, and the panel stays at (0, 300)
		// instead of returning.
		root.SetActive(true);
		Engine.Run(1);
		Near(new Vector2(0, 300), rt.anchoredPosition);
	}

	[Fact]
	public void ArmyCinematicPlaysItsCuesBackToBackThenGoes()
	{
		var c = Add<ArmyCinematic>();
		(c.wait1, c.wait2, c.wait3, c.wait4) = (1, 2, 3, 4);
		c.reload = Add<AudioSource>();
		c.Laugh = Add<AudioSource>();
		// The footsteps source sits on a hidden object so the cinematic can be seen switching it
		// on.
		c.footsteps = Hidden("Footsteps").AddComponent<AudioSource>();
		Engine.Run(1.1f);
		Assert.True(c.reload.isPlaying);
		Assert.False(c.Laugh.isPlaying);
		Engine.Run(2);
		Assert.True(c.Laugh.isPlaying);
		Assert.False(c.footsteps.gameObject.activeSelf);
		Engine.Run(3);
		Assert.True(c.footsteps.gameObject.activeSelf);
		Engine.Run(4);
		Assert.True(c == null);
	}

	[Fact]
	public void LookAtTargetHidesTheHudAimsTheCinematicCameraAndHandsBackWhenTheEnemyArrives()
	{
		// With their own scripts disabled, the patrol, HUD and hint manager only hold the objects
		// LookAtTargetUpdated switches, so every change seen comes from it.
		var root = Hidden("Level");
		var enemy = Obj("Neighbour", root, Constant.TAG.ENEMY);
		var wp = enemy.AddComponent<WayPointMovement>();
		wp.enabled = false;
		wp.SecondaryCamera = Obj("SecondaryCamera", root);
		var hud = Obj("HUD", root).AddComponent<HUD>();
		hud.enabled = false;
		hud.HUDITems = Obj("HUDItems", root);
		var hint = Obj("Hint", root, "Hint").AddComponent<HintManager>();
		hint.enabled = false;
		hint.hintBar = Obj("HintBar", root);
		// The trigger object starts hidden and is activated after the root, so its component
		// starts with target and camera already set.
		var c = Add<LookAtTargetUpdated>(Hidden("CinematicTrigger", root));
		c.target = Obj("MissT", root).transform;
		c.target.position = new Vector3(0, 0, 10);
		c.CinematicCamera = Obj("CinematicCamera", root);
		c.CinematicCamera.transform.position = new Vector3(10, 0, 10);
		root.SetActive(true);
		c.gameObject.SetActive(true);
		Engine.Frame();
		Assert.False(wp.SecondaryCamera.activeSelf);
		Assert.False(hud.HUDITems.activeSelf || hint.hintBar.activeSelf);
		// The cinematic camera at (10, 0, 10) aimed at the target at (0, 0, 10) faces straight
		// down -x.
		Near(Vector3.left, c.CinematicCamera.transform.forward);
		// A collider on the enemy-tagged object entering the trigger ends the cinematic: the
		// secondary camera comes back and the cinematic camera goes off.
		c.gameObject.SendMessage("OnTriggerEnter", enemy.AddComponent<BoxCollider>());
		Assert.True(wp.SecondaryCamera.activeSelf);
		Assert.False(c.CinematicCamera.activeSelf);
	}

	[Fact]
	public void LoadTestPanelAddsACopyOfThePanelToTheCanvas()
	{
		var c = Add<LoadTestPanel>(Obj("Canvas"));
		c.canvas = c.gameObject;
		c.panel = Obj("TestPanel", c.canvas);
		c.InstantaitePanel();
		// Child 0 is the original panel, so the copy must land as the canvas's second child, named
		// with Unity's "(Clone)" suffix.
		Assert.Equal("TestPanel(Clone)", c.transform.GetChild(1).name);
	}
}

// The minimap, the Facebook example menus, the Photon demo and the data and empty components.
public class ComponentTests : GameTest
{
	[Fact]
	public void MinimapMeasuresItsMapAndTurnsItsArrow()
	{
		// The 45-degree roll on the parent shows that rotate sets the arrow's world rotation: it
		// ends at exactly 90 degrees, not at 45 + 90.
		var canvas = Hidden("Minimap");
		canvas.transform.rotation = Quaternion.Euler(0, 0, 45);
		var map = Obj("InnerMap", canvas).AddComponent<InnerMap>();
		map.InnerMapRect.sizeDelta = new Vector2(200, 100);
		var arrowGo = Obj("Arrow", canvas);
		arrowGo.AddComponent<Image>();
		var arrow = arrowGo.AddComponent<MapArrow>();
		canvas.SetActive(true);
		Engine.Frame();
		// A 200 × 100 map rect gives a radius of 50.
		Assert.Equal(50, map.getMapRadius());
		arrow.rotate(Quaternion.Euler(0, 0, 90));
		Assert.True(arrowGo.transform.rotation == Quaternion.Euler(0, 0, 90));
	}

	[Fact]
	public void FacebookMenusMakeTheTappedCallAndKeepItsAnswer()
	{
		var token = Obj("AccessTokenMenu").AddComponent<AccessTokenMenu>();
		var links = Obj("AppLinks").AddComponent<AppLinks>();
		// Counts the sign-in error lines, which is the answer each call gets here since no user is
		// signed in.
		int Answers() => Engine.Log.Count(l => l == "Error Response: No user is signed in");
		token.Tap("Refresh Access Token");
		links.Tap("Fetch Deferred App Link");
		Engine.Frame();
		Assert.Equal("Error Response: No user is signed in", token.LastResponse);
		// Off mobile, fetching the deferred app link makes no call, so that menu keeps no response
		// while the token refresh has its error after one frame.
		Assert.Null(links.LastResponse);
		links.Tap("Get App Link");
		Engine.Frame();
		Assert.Equal(token.LastResponse, links.LastResponse);
		// Two answers so far, from the token refresh and Get App Link; once IsMobile is set the
		// deferred fetch makes a third call.
		Assert.Equal(2, Answers());
		Constants.IsMobile = true;
		links.Tap("Fetch Deferred App Link");
		Engine.Frame();
		Assert.Equal(3, Answers());
	}

	[Fact]
	public void PhotonDemoSpawnsItsSixBoxesOnlyWhenTheMasterJoins()
	{
		// The box prefab is registered under its name, and its copies carry the "(Clone)" suffix
		// that Boxes looks for.
		Engine.RegisterPrefab(Obj("Physics Box"));
		Obj("Demo").AddComponent<Demo2DJumpAndRun>();
		Transform[] Boxes() => Object.FindObjectsOfType<Transform>().Where(t => t.name == "Physics Box(Clone)").ToArray();
		// Joining a room opened remotely makes this client a non-master, and no boxes appear;
		// after reconnecting and creating its own room it is master and the six boxes are spawned.
		PhotonServer.OpenRemoteRoom();
		PhotonNetwork.ConnectUsingSettings("1");
		Engine.Frame();
		PhotonNetwork.JoinRandomRoom();
		Engine.Frame();
		Assert.True(PhotonNetwork.inRoom);
		Assert.Empty(Boxes());
		PhotonNetwork.Disconnect();
		PhotonNetwork.ConnectUsingSettings("1");
		Engine.Frame();
		PhotonNetwork.CreateRoom(null, null, null);
		Engine.Frame();
		Assert.Equal(6, Boxes().Length);
		// The six boxes form a 2 × 3 grid: x at -4.5 and 4.5, y at 3.5, 4.5 and 5.5.
		Assert.Equal(new[] { -4.5f, 4.5f }, Boxes().Select(b => b.position.x).Distinct().OrderBy(x => x));
		Assert.Equal(new[] { 3.5f, 4.5f, 5.5f }, Boxes().Select(b => b.position.y).Distinct().OrderBy(y => y));
	}

	[Fact]
	public void TextClassBackButtonDisconnectsAndLoadsTheMenu()
	{
		var t = Obj("Canvas").AddComponent<TextClass>();
		// Connected first so the back button has a connection to drop; the scene switch is seen
		// only after the next frame.
		PhotonNetwork.ConnectUsingSettings("1");
		Engine.Frame();
		t.BackButton();
		Engine.Frame();
		Assert.False(PhotonNetwork.connected);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void DataAndEmptyComponentsAttachAndRunAFrame()
	{
		// All components are added under a hidden root and start together when it is switched on.
		var root = Hidden("Scene");
		var go = Obj("Components", root);
		foreach (var t in new[] { typeof(AnimalTrap), typeof(FridgeDoorScript), typeof(StealWallet), typeof(TestScript), typeof(View),
			typeof(VideoNotAvailableHandler), typeof(SettingPopUpHandler), typeof(SetupMenu), typeof(RotateTutorialScript),
			typeof(ColliderCheck), typeof(MagicObjectScript), typeof(HideBtnBllink), typeof(RandomPointsOnNavMesh) })
			go.AddComponent(t);
		root.SetActive(true);
		Engine.Frame();
		// A collision with an object named Ball, a mouse click and a trigger by Stone; the log
		// must hold exactly the collider's name and the click message, so the trigger and every
		// other component write nothing over the two frames.
		go.SendMessage("OnCollisionEnter", new Collision(Obj("Ball")));
		go.SendMessage("OnMouseDown");
		go.SendMessage("OnTriggerEnter", Obj("Stone").AddComponent<BoxCollider>());
		Engine.Frame();
		Assert.Equal(new[] { "Ball", "Magic Object has been clicked" }, Engine.Log);
	}
}
