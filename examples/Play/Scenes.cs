/*
 * Builds each scene's objects in code, under a root created hidden and activated last, so their
 * scripts wake only after every field is wired. Fill uses reflection to give each null field of a
 * component either a multiplayer manager already built or a new child named after the field.
 * Gameplay builds the HUD before Level, because Level uses hud.joyStick. Multiplayer stores gm,
 * ui, data, cam and popup before its own Fill calls, so the components built after them receive
 * them. The public statics hand the built objects to Program, and each build replaces them.
 */
using System.Linq;
using System.Reflection;
using JoyStickNew;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// The scenes as Unity would load them from their files: the persistent objects, the main menu and the gameplay scene
// (the single-player level and the multiplayer root; GameModeController turns on the one the game type asks for).
public static class Scenes
{
	/// <summary>
	/// DeclaredOnly limits Fill and Set to fields declared by the object's own class, so fields a
	/// base class declares are skipped.
	/// </summary>
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	public static MainMenu menu;
	public static HUD hud;
	/// <summary>
	/// This is the player camera's collider, which Program passes as the other collider of the
	/// level's trigger messages.
	/// </summary>
	public static Collider playerCam;
	public static Interactable key;
	public static ControlTerminal terminal;
	public static MultiplayerUIController ui;
	public static LevelDataMultiplayer data;
	public static GameObject exit;
	/// <summary>
	/// These are null until Multiplayer first sets them, and until then they match no field in
	/// Fill.
	/// </summary>
	static GameManagerMultiplayer gm;
	static ConnectingPopupTextHandling popup;
	static CameraFollowExampleMultiplayer cam;

	/// <summary>
	/// The parent and the tag are optional; without a parent the object sits at the scene root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}
	/// <summary>
	/// The object is deactivated right after creation, so its components wait until it is
	/// activated.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null) { var go = Obj(name, parent); go.SetActive(false); return go; }
	/// <summary>
	/// This returns a hidden panel carrying T, with T's empty fields filled.
	/// </summary>
	static GameObject Panel<T>(string name, GameObject parent) where T : Component { return Fill(Hidden(name, parent).AddComponent<T>()).gameObject; }

	// Sets each unset field as the scene does: the scene's manager of its type, else a child named after the field
	// (GameObject: hidden, with an Image; Text, Image, AudioSource, Transform), or a clip of that name.
	static T Fill<T>(T c) where T : Component
	{
		// Only fields still null are touched, so values assigned before Fill stay. Value-type
		// fields are never null and are skipped. Fields of other types, such as strings or arrays,
		// are left null.
		foreach (var f in c.GetType().GetFields(All).Where(f => f.GetValue(c) == null))
		{
			var t = f.FieldType;
			// The first of ui, gm, data, cam and popup that the field type accepts wins. A field
			// typed Component or MonoBehaviour would therefore get ui.
			var known = new Component[] { ui, gm, data, cam, popup }.FirstOrDefault(t.IsInstanceOfType);
			if (known != null) f.SetValue(c, known);
			else if (t == typeof(GameObject)) { var g = Hidden(f.Name, c.gameObject); g.AddComponent<Image>(); f.SetValue(c, g); }
			else if (t == typeof(Text) || t == typeof(Image) || t == typeof(AudioSource)) f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent(t));
			else if (t == typeof(Transform)) f.SetValue(c, Obj(f.Name, c.gameObject).transform);
			else if (t == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
		}
		return c;
	}
	/// <summary>
	/// This sets a field by name, even a private one, as long as the object's own class declares
	/// it.
	/// </summary>
	static void Set(object o, string field, object v) { o.GetType().GetField(field, All).SetValue(o, v); }

	// A row of n points: gift box spots, spawn points, waypoints.
	static GameObject Row(string name, GameObject parent, int n, float z)
	{
		var g = Obj(name, parent);
		// Point i sits at x = 2i on the given z. Three points at z 50 are (0,0,50), (2,0,50) and
		// (4,0,50), named name0, name1 and name2.
		for (int i = 0; i < n; i++) Obj(name + i, g).transform.position = new Vector3(i * 2, 0, z);
		return g;
	}
	/// <summary>
	/// The children come back in index order, so waypoints and spawns follow Row's creation order.
	/// </summary>
	static Transform[] Kids(GameObject g) { return Enumerable.Range(0, g.transform.childCount).Select(g.transform.GetChild).ToArray(); }
	static WayPoint[] Route(GameObject g) { return Kids(g).Select(t => t.gameObject.AddComponent<WayPoint>()).ToArray(); }

	// The objects kept across scene loads (the first scene holds them).
	public static void Persistent()
	{
		// Fill runs first, so the AudioSource on the manager's own object replaces the child one
		// that Fill made for efxSource.
		var sound = Obj("SoundManager").AddComponent<SoundManager>();
		Fill(sound).efxSource = sound.gameObject.AddComponent<AudioSource>();
		Obj("GDPR").AddComponent<GDPROnLoad>();
		Obj("LowMemory").AddComponent<LowMemory>();
	}

	public static void Menu()
	{
		var root = Hidden("Canvas");
		// Fill gives the menu's GameObject fields hidden children, each with an Image.
		var m = menu = Fill(Obj("MainMenu", root).AddComponent<MainMenu>());
		// Fill made these images hidden, and here the three episode lock images and the
		// multiplayer lock are shown.
		foreach (var g in new[] { m.lockedStateImageEp2, m.lockedStateImageEp3, m.lockedStateImageEp4, m.MultiplayerLockedSprite }) g.SetActive(true);
		m.VideoRewardToastText.gameObject.SetActive(false);
		// Coins holds one hidden coin on the canvas.
		m.Coins = new[] { Hidden("Coin", root) };
		m.store = Obj("Store", root).AddComponent<StoreScript>();
		Obj("Ads", root).AddComponent<TapdaqHandler>();
		Obj("Tapdaq", root).AddComponent<TapdaqManager>();
		Obj("InApp", root).AddComponent<InAppManager>();
		// The popups' scripts go on the panels Fill created, each pointing back at this menu.
		m.SpecialOfferPanel.AddComponent<SpecialOfferPopup>().mMainMenu = m;
		m.FreeMultiplayerPopup.AddComponent<FreeMultiplayerEntryHandler>().mMainMenu = m;
		m.EarnCoinsByPlayingLevelsPrompt.AddComponent<EarnCoinsByPlayingLevels>();
		var buy = m.BuyCoinsPanel.AddComponent<GetCoinsPopup>();
		buy.mMainMenu = m; buy.VideoNotAvailablePopUp = m.VideoNotAvailablePopUp;
		// One toast text is shared by DisableMessage and the GDPR panel.
		var toast = Hidden("Toast", root).AddComponent<Text>();
		toast.gameObject.AddComponent<DisableMessage>().ToastMessage = toast;
		var gdpr = m.GDPRPanel.AddComponent<GDPRInMenu>();
		gdpr.GDPR_Panel = m.GDPRPanel; gdpr.ToastMessage = toast; gdpr.privacyPolicyURL = "https://privacy.example/gdpr";
		// Activating the canvas last wakes all menu scripts with their fields already set.
		root.SetActive(true);
	}

	public static void Gameplay()
	{
		var root = Hidden("GamePlay");
		// All four roots that GameModeController holds are created hidden.
		var mode = Obj("GameMode", root).AddComponent<GameModeController>();
		var env = mode.Env = Hidden("Env", root);
		var single = mode.SinglePlayerObjects = Hidden("Single", root);
		var singleHud = mode.SinglePlayerHUD = Hidden("SingleHUD", root);
		var mp = mode.MultiplayerObject = Hidden("Multiplayer", root);
		// The HUD and Manager tags let Interactable find these objects with FindGameObjectWithTag.
		var h = Obj("HUD", env, Constant.TAG.HUD);
		hud = h.AddComponent<HUD>();
		// HUDITems and joyStick are assigned before Fill, so Fill keeps them; they sit under the
		// single-player HUD.
		hud.HUDITems = Obj("HUDItems", singleHud);
		hud.joyStick = Obj("Joystick", singleHud);
		Fill(hud);
		// The result panels that Fill made get their scripts, and those scripts' fields are filled
		// in turn.
		Fill(hud.levelCompletePanel.AddComponent<LevelComplete>());
		Fill(hud.levelFailPanel.AddComponent<LevelFail>());
		Obj("GameManager", env, Constant.TAG.MANAGER).AddComponent<GameManager>();
		Obj("Ads", env).AddComponent<TapdaqHandler>();
		Obj("Tapdaq", env).AddComponent<TapdaqManager>();
		// Level runs after the HUD is built because it adds the joystick to hud.joyStick.
		Level(single, singleHud);
		Multiplayer(mp);
		root.SetActive(true);
	}

	// Level 1: the player with camera and joystick, the hint bar, Miss T on her patrol, a key and the terminal it opens.
	static void Level(GameObject single, GameObject singleHud)
	{
		var player = Obj("Player", single, Constant.TAG.PLAYER);
		player.AddComponent<BoxCollider>();
		var rig = Obj("PlayerCam", player, Constant.TAG.PLAYER_CAM);
		// The rig sits 2 units above the player, and its PlayerCam tag and collider are what item
		// zones react to.
		rig.transform.localPosition = new Vector3(0, 2, 0);
		playerCam = rig.AddComponent<BoxCollider>();
		var camera = Obj("Camera", rig, "MainCamera");
		camera.AddComponent<Camera>();
		var ctrl = player.AddComponent<Controller3DExample>();
		player.AddComponent<PlayerController>();
		// The touch zone covers x 0-500 and y 0-1000, where Program places its touch.
		ctrl.joystick = hud.joyStick.AddComponent<CNJoystickNew>();
		ctrl.joystick.TouchZone = new Rect(0, 0, 500, 1000);
		// The object is tagged Hint because Interactable finds the hint manager by that tag.
		var hint = Obj("Hint", singleHud, "Hint").AddComponent<HintManager>();
		hint.hintBar = Hidden("Bar", hint.gameObject);
		hint.hintText = Obj("Text", hint.hintBar).AddComponent<Text>();
		// HintCount 0 shows the first hint, and collecting the key raises it to 1 for the second.
		hint.hints = new[] { "Find the key", "Open the control terminal" };

		var enemy = Obj("MissT", single, Constant.TAG.ENEMY);
		// Miss T gets the components her scripts use and starts at z 50.
		foreach (var t in new[] { typeof(NavMeshAgent), typeof(Animator), typeof(EnemyAnimationController), typeof(AlertComponent), typeof(NeighbourController), typeof(AudioSource) })
			enemy.AddComponent(t);
		enemy.transform.position = new Vector3(0, 0, 50);
		// Her patrol is three waypoints at z 50, with x 0, 2 and 4.
		enemy.AddComponent<WayPointMovement>().wayPointsData = Route(Row("Patrol", single, 3, 50));

		// The key at (0,1,3) is object 1, and collecting it advances the hint.
		key = Item<Interactable>("Key", single, new Vector3(0, 1, 3));
		key.ObjectID = 1;
		key.ShouldUpdateHintHere = true;
		terminal = Item<ControlTerminal>("Terminal", single, new Vector3(2, 1, 4));
		// The terminal at (2,1,4) depends on object 1, the key.
		terminal.DependencyObjectId = 1;
	}

	// An item of the level: its zone, its in-world button and the object that flies to the camera.
	static T Item<T>(string name, GameObject parent, Vector3 at) where T : Interactable
	{
		var i = Obj(name, parent).AddComponent<T>();
		i.transform.position = at;
		// mObject is the item itself, so the whole item flies toward the camera and is hidden when
		// collected.
		i.mObject = i.gameObject;
		// The button is a hidden child of the item's own canvas; the Button component lets trigger
		// listeners and Tap reach it.
		i.interactionBtn = Hidden("Button", Obj("Canvas", i.gameObject));
		i.interactionBtn.AddComponent<Button>();
		i.collectCanvas = Hidden("Collect", i.gameObject);
		// CollectObject turns this collider off, so the zone stops reacting once collected.
		i.objCol = i.gameObject.AddComponent<BoxCollider>();
		return i;
	}

	// The thief's character, a prefab that Instantiate finds by name.
	static GameObject Thief()
	{
		var go = Obj("Thief", null, Constant.TAG.PLAYER);
		go.AddComponent<Controller3DExampleMultiplayer>();
		go.AddComponent<CharacterController>();
		var a = go.AddComponent<ControlsAdapter>();
		a.mAnimController = Anim(go);
		a.PlayerMesh = Obj("Mesh", go);
		a.PlayerMesh.AddComponent<SkinnedMeshRenderer>();
		// The thief is registered only after all its components are added, so copies carry all of
		// them.
		Engine.RegisterPrefab(go);
		return go;
	}

	/// <summary>
	/// The thief and the bot both get this PhotonView, AnimController with Animator and hidden
	/// RunAudio child.
	/// </summary>
	static AnimController Anim(GameObject go)
	{
		go.AddComponent<PhotonView>();
		var a = go.AddComponent<AnimController>();
		a.mAnimator = go.AddComponent<Animator>();
		a.runAudio = Hidden("RunAudio", go);
		return a;
	}

	// The multiplayer root: Photon, the match manager and its UI, the gift boxes, the thief, the bot and the exits.
	static void Multiplayer(GameObject mp)
	{
		// This rig's PlayerCam tag and collider are what Program sends into the gift box's zone.
		var rig = Obj("CameraRig", mp, Constant.TAG.PLAYER_CAM);
		rig.AddComponent<PositionSetter>();
		rig.AddComponent<BoxCollider>();
		cam = Obj("PlayerCamera", rig).AddComponent<CameraFollowExampleMultiplayer>();
		cam.gameObject.AddComponent<Animator>();
		cam.gameObject.AddComponent<MotionBlur>().enabled = false;
		Obj("MainCamera", cam.gameObject, "MainCamera").AddComponent<Camera>();
		Obj("TargetForHead", cam.gameObject);
		var net = Obj("Photon", mp);
		net.AddComponent<PhotonConnectionManager>();
		net.AddComponent<PhotonEventHandler>();
		// gm, ui, data and popup are stored before any Fill below, so later components receive
		// them.
		gm = Obj("GameManagerMultiplayer", mp).AddComponent<GameManagerMultiplayer>();
		gm.gameObject.AddComponent<PhotonView>();
		ui = Obj("UI", mp).AddComponent<MultiplayerUIController>();
		data = Obj("LevelData", mp).AddComponent<LevelDataMultiplayer>();
		popup = Obj("Connecting", mp).AddComponent<ConnectingPopupTextHandling>();
		popup.texts = new[] { "Searching for an opponent...", "Looking for a house...", "Almost there..." };
		ui.gameModePopup = Panel<GameModePopup>("GameModePopup", mp);
		ui.GameLaunchPopup = Panel<MultiplayerStartTutorial>("StartTutorial", mp);
		// Both cameras are created disabled and are set on ui by field name.
		foreach (var n in new[] { "NeighbourSecondaryCamera", "ThiefSecondaryCamera" })
		{
			var c = Obj(n, mp);
			c.AddComponent<Camera>().enabled = false;
			Set(ui, n, c);
		}
		// ui and popup are filled after the cameras are set, so those fields stay. Fill(popup)
		// makes the myImage and OtherImage used next.
		Fill(ui); Fill(popup);
		popup.myImage.AddComponent<ImageAnimation>();
		popup.OtherImage.AddComponent<ImageAnimation>();
		// The win, fail and draw screens each get a rematch bar whose disableTimer is 10.
		foreach (var s in new[] { ui.LevelWinScreen, ui.LevelFailScreen, ui.LevelDrawScreen })
			Fill(Obj("RematchBar", s).AddComponent<LevelCompleteFailMultiplayer>()).disableTimer = 10;

		data.Objective = new[] { "Steal the gift box and escape" };
		// There are three sets of four spots, and set i lies at z 30+i with x 0, 2, 4 and 6.
		data.relocatePositions = Enumerable.Range(0, 3).Select(i => Row("Spots" + i, data.gameObject, 4, 30 + i)).ToArray();
		data.mCollectable = Enumerable.Range(0, 3).Select(i => Obj("Gift" + i, data.gameObject)).ToArray();
		// Gift box i gets a hidden Steal child with ID i+1, so 1 to 3. Its collider is off, it
		// shares ui's AssistantText, and its button calls onCollection.
		data.StealObj = data.mCollectable.Select((box, i) =>
		{
			var it = Hidden("Steal", box).AddComponent<InteractableMultiplayer>();
			it.gameObject.AddComponent<PhotonView>();
			it.ObjectID = i + 1;
			it.mObject = box;
			(it.objCol = it.gameObject.AddComponent<BoxCollider>()).enabled = false;
			it.AssistantText = ui.AssistantText;
			Fill(it).interactionBtn.AddComponent<Button>().onClick.AddListener(it.onCollection);
			return it.gameObject;
		}).ToArray();
		data.RoomEnterCollider = new[] { Hidden("RoomEnter", data.gameObject) };
		// The bot's route is three waypoints at z 12.
		data.botWayPoints = Route(Row("BotWayPoints", mp, 3, 12));
		// Fill runs after the arrays are set, so only the remaining fields are made.
		Fill(data);

		// The thief prefab goes into gm's intrudor field. The bot is built hidden and tagged
		// Enemy, the tag Program finds it by.
		Set(gm, "intrudor", Thief());
		var bot = Hidden("Bot", mp);
		bot.tag = Constant.TAG.ENEMY;
		bot.AddComponent<NavMeshAgent>();
		Anim(bot);
		bot.AddComponent<WayPointMovement>();
		bot.AddComponent<Neighbor>().raycastPoint = bot.transform;
		Set(gm, "Bot", bot);
		// These are three thief spawns at z -10 and three bot spawns at z 10, as Transform arrays.
		Set(gm, "spawnPointIntruder", Kids(Row("ThiefSpawns", mp, 3, -10)));
		Set(gm, "spawnPointNeighbor", Kids(Row("BotSpawns", mp, 3, 10)));
		var controls = Hidden("CnControls", mp);
		// The match joystick zone covers x 0-300 and y 0-300.
		Obj("Joystick", controls).AddComponent<CNJoystickNew>().TouchZone = new Rect(0, 0, 300, 300);
		Obj("Touchpad", controls).AddComponent<CNThrowableTouchpad>();
		Set(gm, "CnControls", controls);
		var exits = Hidden("Exits", mp);
		// Exits starts hidden, so exit is active in the hierarchy only once its parent is
		// activated.
		exit = Fill(Obj("Exit", exits).AddComponent<ExitColliders>()).gameObject;
		Set(gm, "exitColliders", exits);
		// gm is filled last, after its private fields are Set, so only the rest get made.
		Fill(gm);
	}
}
