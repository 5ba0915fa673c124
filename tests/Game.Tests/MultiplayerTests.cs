/*
 * Drives the multiplayer gameplay flow end to end with xUnit. Build assembles the scene hierarchy
 * under one root, wiring GameManagerMultiplayer, the UI controller, level data, traps, characters
 * and spawn points, largely through reflection helpers. Begin activates that root and lets the
 * engine tick so Photon connects and joins a room. BotMatch and Online then advance simulated time
 * until a match runs, either alone against a bot or with a second player. Tests read results back
 * from the scene, from CentralVariables and PreferenceManager statics, from recorded RPCs and from
 * logged Design events. Dispose restores the match statics so one test's mode or type does not
 * carry into the next.
 */
using System;
using System.Linq;
using System.Reflection;
using GameAnalyticsSDK.Wrapper;
using JoyStickNew;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using Mode = CentralVariables.MP_MODE;
using MS = CentralVariables.Mission_State;

// Multiplayer: the gameplay scene loaded with GAME_TYPE multi, the Photon stand-in as the server.
public class MultiplayerTests : GameTest
{
    /// <summary>
    /// Instance members of any visibility, but only those declared on the exact runtime type, so
    /// fields inherited from a base class are invisible to Fill, Set and Get.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    /// <summary>
    /// Null until Build runs, which is why Dispose uses the null-conditional call.
    /// </summary>
    GameObject root;
    GameManagerMultiplayer gm;
    MultiplayerUIController ui;
    ConnectingPopupTextHandling popup;
    LevelDataMultiplayer data;
    TrapSelect trapSelect;
    /// <summary>
    /// Trap toggles in creation order; Build gives each its index here as its id.
    /// </summary>
    ToggleButton[] toggles;
    /// <summary>
    /// The same array assigned to gm.mtraps, kept so tests can check by index which traps are
    /// active.
    /// </summary>
    GameObject[] traps;
    /// <summary>
    /// Children of the ThiefSpawns group, 2 units apart at z -10, so the thief's position shows
    /// which spawn was used.
    /// </summary>
    Transform[] thiefSpawns;
    CameraFollowExampleMultiplayer cam;
    HUD hud;
    SoundManager sound;

    // Unloading the scene unsubscribes the manager from PhotonEventHandler's static events; the match's statics go back.
    public override void Dispose()
    {
        // The base cleanup runs first, then the statics go back to single-player defaults; the
        // matchmaking test relies on GAME_MODE being None before a match starts.
        base.Dispose();
        root?.SetActive(false);
        CentralVariables.isLocalMultiplayer = false;
        CentralVariables.GAME_MODE = Mode.None;
        CentralVariables.GAME_TYPE = CentralVariables.gType.single;
    }

    // Sets each unset field of c as the scene does: the scene's managers by type, else a child named after the field
    // (GameObject: hidden, with an Image; Text, Image, AudioSource; Transform).
    T Fill<T>(T c) where T : Component
    {
        // Only fields that are still null are touched, so anything a caller assigned before Fill
        // survives; value-type fields are never null and are skipped.
        foreach (var f in c.GetType().GetFields(All).Where(f => f.GetValue(c) == null))
        {
            var t = f.FieldType;
            // Scene managers take priority: the first of these that the field's type accepts is
            // injected. Null entries fail IsInstanceOfType, so an early Fill only receives
            // managers already created; for example, Fill(sound) runs before gm exists. A field
            // typed as a broad base such as MonoBehaviour would receive ui, the first entry.
            var known = new Component[] { ui, gm, data, cam, popup, trapSelect }.FirstOrDefault(t.IsInstanceOfType);
            if (known != null) f.SetValue(c, known);
            else if (t == typeof(GameObject)) { var g = Hidden(f.Name, c.gameObject); g.AddComponent<Image>(); f.SetValue(c, g); }
            else if (t == typeof(Text) || t == typeof(Image) || t == typeof(AudioSource)) f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent(t));
            else if (t == typeof(Transform)) f.SetValue(c, Obj(f.Name, c.gameObject).transform);
        }
        // Returns the same component so calls can chain, as in Fill(b).id; fields of any type not
        // handled above stay null.
        return c;
    }
    /// <summary>
    /// GetField returns null for a name not declared on the runtime type, so a misspelt or
    /// inherited name throws NullReferenceException here rather than passing silently.
    /// </summary>
    static void Set(object o, string field, object v) => o.GetType().GetField(field, All).SetValue(o, v);
    /// <summary>
    /// The cast throws InvalidCastException if the field holds a different type than T.
    /// </summary>
    static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, All).GetValue(o);
    /// <summary>
    /// The first field of every recorded Design event, in recording order, so tests can count
    /// events or compare their sequence.
    /// </summary>
    static string[] Design() => GA_Wrapper.Events.Where(e => e.Kind == "Design").Select(e => e.Fields[0]).ToArray();
    static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);
    /// <summary>
    /// ToArray forces evaluation, so side effects in f run here in index order, as with
    /// Engine.Frame in the radar test; n = 0 gives an empty array without calling f.
    /// </summary>
    static T[] Make<T>(int n, Func<int, T> f) => Enumerable.Range(0, n).Select(f).ToArray();
    /// <summary>
    /// Children in sibling order, with GetChild passed directly as the index selector.
    /// </summary>
    static Transform[] Kids(GameObject g) => Make(g.transform.childCount, g.transform.GetChild);
    static GameObject Panel<T>(string name, GameObject parent) where T : Component => Hidden(name, parent).AddComponent<T>().gameObject;

    /// <summary>
    /// Creates a parent with n children named name0 to name(n-1), placed 2 units apart along x at
    /// height 0 and depth z. For example, Group("Spots1", ..., 4, 31) yields children at x 0, 2, 4,
    /// 6 and z 31.
    /// </summary>
    static GameObject Group(string name, GameObject parent, int n, float z)
    {
        var g = Obj(name, parent);
        for (int i = 0; i < n; i++) Obj(name + i, g).transform.position = new Vector3(i * 2, 0, z);
        return g;
    }

    /// <summary>
    /// Adds the PhotonView and Animator that AnimController uses, with its run sound as a hidden
    /// child; the controls test expects the ChangeAnimation RPC with state 2 to show that child.
    /// </summary>
    static AnimController Anim(GameObject go)
    {
        go.AddComponent<PhotonView>();
        var a = go.AddComponent<AnimController>();
        a.mAnimator = go.AddComponent<Animator>();
        a.runAudio = Hidden("RunAudio", go);
        return a;
    }

    // A player prefab as PhotonNetwork.Instantiate / Instantiate find it by name.
    static GameObject Character(string name, string tag)
    {
        var go = Obj(name, null, tag);
        go.AddComponent<Controller3DExampleMultiplayer>();
        go.AddComponent<CharacterController>();
        go.AddComponent<PhotonTransformView>();
        var a = go.AddComponent<ControlsAdapter>();
        a.mAnimController = Anim(go);
        a.PlayerMesh = Obj("Mesh", go);
        a.PlayerMesh.AddComponent<SkinnedMeshRenderer>();
        // A small trigger child tagged PlayerTrigger; the caught test feeds its collider to the
        // enemy's OnTriggerEnter.
        Obj("Trigger", go, Constant.TAG.PlayerTrigger).AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
        // Only the Enemy-tagged prefab gets a Neighbor, which casts its rays from its own root.
        if (tag == Constant.TAG.ENEMY) go.AddComponent<Neighbor>().raycastPoint = go.transform;
        Engine.RegisterPrefab(go);
        return go;
    }

    // Gift boxes, each with its steal trigger (InteractableMultiplayer) inside; the triggers go to steal.
    GameObject[] Gifts(int n, out GameObject[] steal)
    {
        // Boxes are named Gift0 onward under the level data object; each steal trigger is a hidden
        // child of its box.
        var boxes = Make(n, i => Obj("Gift" + i, data.gameObject));
        steal = Make(n, i =>
        {
            var it = Hidden("Steal", boxes[i]).AddComponent<InteractableMultiplayer>();
            it.gameObject.AddComponent<PhotonView>();
            // Ids start at 1 and restart with every call, so the main set and both tutorial sets
            // reuse the same ids.
            it.ObjectID = i + 1;
            it.mObject = boxes[i];
            it.objCol = it.gameObject.AddComponent<BoxCollider>();
            it.objCol.enabled = false;
            // Copied from ui before Fill, so ui must already be filled; Build fills it in the UI
            // loop before it creates any gifts.
            it.AssistantText = ui.AssistantText;
            // Fill also injects ui, gm, data and the other managers into the trigger's remaining
            // null fields.
            return Fill(it).gameObject;
        });
        return boxes;
    }

    // The gameplay scene as the host builds it; GameModeController turns on the multiplayer root.
    void Build(int tutorial = 3, int coins = 100)
    {
        // The defaults are tutorial counter 3 and 100 coins; the tutorial test passes 0 or 1 to
        // get tutorial bot matches.
        PreferenceManager.setIsTutorialLevelsWithBot(tutorial);
        PreferenceManager.SetCurrentBalance(coins);
        // This must be set before Begin activates the scene; Dispose sets it back to single.
        CentralVariables.GAME_TYPE = CentralVariables.gType.multi;
        CentralVariables.Curr_Mission_State = MS.None;
        CentralVariables.WatchRewardedVideoToPlay = false;
        // Most of the scene is built beneath this inactive root, so Unity defers Awake and Start
        // until Begin activates it. The character prefabs are created outside the root.
        root = Hidden("GamePlay");
        var mode = Obj("GameMode", root).AddComponent<GameModeController>();
        var env = mode.Env = Obj("Env", root);
        mode.SinglePlayerObjects = Hidden("Single", root);
        mode.SinglePlayerHUD = Hidden("SingleHUD", root);
        var mp = mode.MultiplayerObject = Hidden("Multiplayer", root);

        // SoundManager and HUD are filled before gm, ui, cam and popup exist, so they only receive
        // the named-child fallbacks.
        sound = Fill(Obj("Sound", env).AddComponent<SoundManager>());
        hud = Fill(Obj("HUD", env, Constant.TAG.HUD).AddComponent<HUD>());
        Obj("GameManager", env).AddComponent<GameManager>();
        // The follow camera sits under a PositionSetter rig, and the controls test expects the
        // rig's target to become the local thief. The camera's Animator carries the Sprint flag,
        // and its MotionBlur starts off until a trap turns it on.
        cam = Obj("PlayerCamera", Obj("CameraRig", env).AddComponent<PositionSetter>().gameObject).AddComponent<CameraFollowExampleMultiplayer>();
        cam.gameObject.AddComponent<Animator>();
        cam.gameObject.AddComponent<MotionBlur>().enabled = false;
        Obj("MainCamera", cam.gameObject, "MainCamera").AddComponent<Camera>();
        Obj("TargetForHead", cam.gameObject);
        Obj("IntruderCamera", env, "IntruderCamera").AddComponent<Camera>().enabled = false;

        var net = Obj("Photon", mp);
        net.AddComponent<PhotonConnectionManager>();
        net.AddComponent<PhotonEventHandler>();
        gm = Obj("GameManagerMultiplayer", mp).AddComponent<GameManagerMultiplayer>();
        gm.gameObject.AddComponent<PhotonView>();
        ui = Obj("UI", mp).AddComponent<MultiplayerUIController>();
        data = Obj("LevelData", mp).AddComponent<LevelDataMultiplayer>();
        popup = Obj("Connecting", mp).AddComponent<ConnectingPopupTextHandling>();
        // The popup cycles through these three messages; the matchmaking test sees the first at
        // once and the second after 3 s.
        popup.texts = new[] { "Searching", "Finding", "Almost" };
        trapSelect = Hidden("TrapSelect", mp).AddComponent<TrapSelect>();
        // With maxTrap 2 and three toggles, tapping 0, 2, then 1 in the trap test leaves only
        // traps 0 and 2 active.
        trapSelect.maxTrap = 2;
        toggles = Make(3, i => Obj("Toggle" + i, trapSelect.gameObject).AddComponent<ToggleButton>());
        // Fill runs first and returns the button, which then gets its index in toggles (0, 1 or 2)
        // as its id.
        foreach (var b in toggles) Fill(b).id = Array.IndexOf(toggles, b);
        ui.TrapSelectPopup = trapSelect.gameObject;
        ui.gameModePopup = Panel<GameModePopup>("GameModePopup", mp);
        ui.GameLaunchPopup = Panel<MultiplayerStartTutorial>("StartTutorial", mp);
        ui.Cinematic = Panel<CinematicLevelEnd>("Cinematic", mp);
        ui.ReplayConfirmationPopup = Panel<ReplayConfirmation>("Invite", mp);
        // The invite panel carries both ReplayConfirmation and RematchConfirmationPopup; the
        // invite test accepts and declines through the latter.
        ui.ReplayConfirmationPopup.AddComponent<RematchConfirmationPopup>();
        ui.PauseScreen = Panel<PauseScreenMultiplayer>("Pause", mp);
        // These names must match MultiplayerUIController field names exactly, because Set looks
        // fields up by string.
        foreach (var n in new[] { "NeighbourSecondaryCamera", "ThiefSecondaryCamera" })
        {
            var c = Obj(n, mp);
            c.AddComponent<Camera>().enabled = false;
            Set(ui, n, c);
        }
        // By now all six managers that Fill knows have been created, so each of these components
        // receives them along with its own named children.
        foreach (var c in new Component[] { ui, popup, trapSelect, ui.gameModePopup.GetComponent<GameModePopup>(), ui.GameLaunchPopup.GetComponent<MultiplayerStartTutorial>(),
            ui.Cinematic.GetComponent<CinematicLevelEnd>(), ui.ReplayConfirmationPopup.GetComponent<ReplayConfirmation>() }) Fill(c);
        // myImage and OtherImage are GameObjects that Fill just created, so ImageAnimation can
        // only be added after the loop above.
        popup.myImage.AddComponent<ImageAnimation>();
        popup.OtherImage.AddComponent<ImageAnimation>();
        // The three result screens are GameObjects that Fill created on ui. Each gets a rematch
        // bar as its first child, which Bar reads with GetChild(0).
        foreach (var s in new[] { ui.LevelWinScreen, ui.LevelFailScreen, ui.LevelDrawScreen })
        {
            var bar = Obj("RematchBar", s).AddComponent<LevelCompleteFailMultiplayer>();
            bar.Cinematic = ui.Cinematic;
            Fill(bar).disableTimer = 10;
        }

        data.Objective = new[] { "Steal the gift box" };
        // Three groups of four spots at z 30, 31 and 32; the bot-match test expects gift box 1 at
        // child GiftBoxLocationIndex[0] of group 1.
        data.relocatePositions = Make(3, i => Group("Spots" + i, data.gameObject, 4, 30 + i));
        // The out argument fills data.StealObj with the triggers, matching mCollectable index for
        // index.
        data.mCollectable = Gifts(3, out data.StealObj);
        data.relocatePositionsForTutorial1 = Group("Tutorial1Spots", data.gameObject, 1, 40);
        // Tutorial 1 has one box and one spot at z 40; tutorial 2 below has two boxes and two
        // spots at z 50.
        data.mCollectableForTutorialLevel1 = Gifts(1, out var first)[0];
        data.StealObjForTutorialLevel1 = first[0];
        data.relocatePositionsForTutorial2 = Group("Tutorial2Spots", data.gameObject, 2, 50);
        data.mCollectablesForTutorialLevel2 = Gifts(2, out data.StealObjForTutorialLevel2);
        data.RoomEnterCollider = Make(2, i => Panel<BoxCollider>("RoomEnter" + i, data.gameObject));
        foreach (var r in data.RoomEnterCollider) r.AddComponent<RoomEnterCheck>().AssistantText = ui.AssistantText;
        // One array of three waypoints at z 12 is shared by the regular route and both tutorial
        // bot routes.
        data.botWayPoints = data.BotWayPointsForTutorialLevel1 = data.BotWayPointsForTutorialLevel2 =
            Kids(Group("BotWayPoints", mp, 3, 12)).Select(t => t.gameObject.AddComponent<WayPoint>()).ToArray();
        // Filled last so the arrays assigned above are kept and only leftover null fields, such as
        // FootStepsForTutorialLevel1, are created.
        Fill(data);

        // Private fields are set by name. The thief prefab is tagged Player and the neighbour
        // Enemy, which is how tests tell the two sides apart.
        Set(gm, "intrudor", Character("Thief", Constant.TAG.PLAYER));
        Set(gm, "neighbor", Character("Neighbour", Constant.TAG.ENEMY));
        // A hidden NavMeshAgent tagged Enemy that patrols with WayPointMovement; the bot-match
        // test expects it to have moved after 4 s.
        var bot = Panel<NavMeshAgent>("Bot", mp);
        bot.tag = Constant.TAG.ENEMY;
        Anim(bot);
        bot.AddComponent<WayPointMovement>();
        bot.AddComponent<Neighbor>().raycastPoint = bot.transform;
        Set(gm, "Bot", bot);
        // Three thief spawns at z -10 and, below, three neighbour spawns at z 10, 2 units apart
        // along x.
        thiefSpawns = Kids(Group("ThiefSpawns", mp, 3, -10));
        Set(gm, "spawnPointIntruder", thiefSpawns);
        Set(gm, "spawnPointNeighbor", Kids(Group("NeighbourSpawns", mp, 3, 10)));
        var controls = Hidden("CnControls", mp);
        // The joystick's touch zone is the 300 by 300 area at the screen origin, where the
        // controls test starts its touch at (100, 100).
        Obj("Joystick", controls).AddComponent<CNJoystickNew>().TouchZone = new Rect(0, 0, 300, 300);
        Obj("Touchpad", controls).AddComponent<CNThrowableTouchpad>();
        Set(gm, "CnControls", controls);
        var exits = Hidden("Exits", mp);
        Fill(Obj("Exit", exits).AddComponent<ExitColliders>());
        Set(gm, "exitColliders", exits);
        var trapRoot = Hidden("Traps", mp);
        // Trap i gets trapId i, a radar-mark child and a BlinkInRadar that starts disabled. Traps
        // stay hidden until chosen locally or received through SpawnTrapsRemote.
        gm.mtraps = traps = Make(3, i =>
        {
            var t = Panel<BoxCollider>("Trap" + i, trapRoot);
            t.AddComponent<Trap>().trapId = i;
            t.AddComponent<MapMarker>().markerImage = Obj("RadarMark", t);
            t.AddComponent<BlinkInRadar>().enabled = false;
            return t;
        });
        Set(gm, "trapsParent", trapRoot);
        // Filled last so the fields set by name above are kept.
        Fill(gm);
    }

    // The scene is loaded: Photon connects and joins or creates a room.
    void Begin() { root.SetActive(true); Engine.Run(0.2f); }

    // Alone for 30 s: a bot match; the VS countdown (5.5 s) and the objective (10 s) launch it.
    void BotMatch(int tutorial = 3, int coins = 100) { Build(tutorial, coins); Begin(); Engine.Run(46); }

    // A second player in the room: the master is the thief; the other (joining a waiting room) picks traps for 16 s.
    void Online(bool master)
    {
        Build();
        // The room already exists, so this client joins it instead of creating it and does not
        // become master.
        if (!master) PhotonServer.OpenRemoteRoom();
        Begin();
        // On the master's side, the other player arrives after the room has been created.
        if (master) PhotonServer.AddRemotePlayer();
        // The joiner needs about 5.5 s before trap selection plus the 16 s selection, about 21.5
        // s, so it runs 22 s.
        Engine.Run(master ? 16 : 22);
    }

    /// <summary>
    /// Marks the gift as stolen, then passes the Player-tagged object's collider to the first
    /// exit's OnTriggerEnter, as if the thief walked out. It needs a Player-tagged object with a
    /// collider to exist.
    /// </summary>
    void Escape()
    {
        gm.ObjectStolen();
        Get<GameObject>(gm, "exitColliders").transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter", Tagged(Constant.TAG.PLAYER).GetComponent<Collider>());
    }

    /// <summary>
    /// The rematch bar that Build placed as the first child of each result screen.
    /// </summary>
    LevelCompleteFailMultiplayer Bar(GameObject screen) => screen.transform.GetChild(0).GetComponent<LevelCompleteFailMultiplayer>();

    [Fact]
    public void MatchmakingNewMessageEvery3sAloneFor30sClosesRoomAndStartsBotMatchAsThief()
    {
        Build();
        Begin();
        Assert.True(PhotonNetwork.inRoom && PhotonNetwork.isMasterClient);
        Assert.Equal("Searching", popup.MessageText.text);
        // The message changes after 3 s, from "Searching" to "Finding".
        Engine.Run(3);
        Assert.Equal("Finding", popup.MessageText.text);
        Assert.Equal(Mode.None, CentralVariables.GAME_MODE);
        // After 30 s alone in total, the room closes and the local player becomes the thief of a
        // local bot match.
        Engine.Run(27);
        Assert.False(PhotonNetwork.room.IsOpen);
        Assert.Equal(Mode.Theif, CentralVariables.GAME_MODE);
        Assert.True(CentralVariables.isLocalMultiplayer);
        Assert.Contains("Multiplayer:Connect:BotFound", Design());
    }

    [Theory]
    [InlineData(true, Mode.Theif, "Player")]
    [InlineData(false, Mode.Neighbor, "Enemy")]
    public void MatchmakingSecondPlayerInRoomStartsOnlineMatchOwnCharacterThroughPhoton(bool master, Mode role, string tag)
    {
        Online(master);
        Assert.Equal(role, CentralVariables.GAME_MODE);
        Assert.False(CentralVariables.isLocalMultiplayer);
        Assert.Equal(master, PhotonNetwork.isMasterClient);
        // Whichever side is asserted, the ControlsAdapter found is expected to belong to the local
        // character, with its PhotonView owned here.
        var own = UnityEngine.Object.FindObjectOfType<ControlsAdapter>();
        Assert.Equal(tag, own.gameObject.tag);
        Assert.True(own.photonView.isMine);
    }

    [Fact]
    public void MatchmakingRetryAfterLostConnectionSearchesAgainCancelGoesToMenu()
    {
        Build();
        // Used as a marker: the retry panel's title image is expected to show this sprite.
        popup.RetryPaneltitle = new Sprite();
        PhotonServer.Unreachable = true;
        Begin();
        Assert.True(popup.RetryPanel.activeSelf);
        PhotonServer.Unreachable = false;
        popup.RetryBtnPressed();
        Engine.Run(10);
        // The connection drops 10 s into the search; after 30 s more the client is disconnected,
        // has no mode and shows the retry panel.
        PhotonServer.DropConnection();
        Engine.Run(30);
        Assert.False(PhotonNetwork.connected);
        Assert.Equal(Mode.None, CentralVariables.GAME_MODE);
        Assert.True(popup.RetryPanel.activeSelf);
        Assert.Same(popup.RetryPaneltitle, popup.title.GetComponent<Image>().sprite);
        // A second retry reconnects and restarts the message cycle at "Searching".
        popup.RetryBtnPressed();
        Engine.Run(0.2f);
        Assert.True(PhotonNetwork.inRoom);
        Assert.Equal("Searching", popup.MessageText.text);
        Engine.Run(25);
        Assert.Equal(Mode.None, CentralVariables.GAME_MODE);
        // Kept so the test can show that, after Cancel and a rebuild, a different room is joined.
        var room = PhotonNetwork.room;
        popup.CancelBtnPressed();
        Engine.Frame();
        Assert.Equal(Constant.SCENE.MAIN_MENU, SceneManager.GetActiveScene().name);
        Build();
        Begin();
        Assert.True(PhotonNetwork.inRoom);
        Assert.NotSame(room, PhotonNetwork.room);
    }

    [Fact]
    public void BotMatchVsCountdownThenObjectiveSpawnsThiefAndPatrollingBotClockAndSecondaryCamera()
    {
        Build();
        Begin();
        // 35.4 s after Begin is just before the 5.5 s countdown ends: the connecting popup is gone
        // and the thief panel is showing.
        Engine.Run(35.4f);
        Assert.False(popup.gameObject.activeSelf);
        Assert.True(ui.gameModePopup.GetComponent<GameModePopup>().theifPanel.activeSelf);
        // After 10.4 s more the objective has passed. The thief stands on one of the spawns, the
        // clock reads 5:00 and every steal trigger is active.
        Engine.Run(10.4f);
        var thief = Tagged(Constant.TAG.PLAYER);
        Assert.Contains(thief.transform.position, thiefSpawns.Select(t => t.position));
        Assert.Equal("5:00", ui.TimerText.text);
        Assert.True(data.StealObj.All(s => s.activeSelf));
        Assert.Equal(data.relocatePositions[1].transform.GetChild(Constant.GiftBoxLocationIndex[0]).position, data.mCollectable[1].transform.position);
        var bot = Tagged(Constant.TAG.ENEMY);
        var start = bot.transform.position;
        Assert.False(ui.NeighbourSecondaryCamera.GetComponent<Camera>().enabled);
        // Four seconds later the clock reads 4:56, the neighbour's secondary camera is on and the
        // bot has moved.
        Engine.Run(4);
        Assert.True(ui.NeighbourSecondaryCamera.GetComponent<Camera>().enabled);
        Assert.NotEqual(start, bot.transform.position);
        Assert.Equal("4:56", ui.TimerText.text);
        Assert.Equal("Use this button to sit", ui.GameLaunchPopup.GetComponent<MultiplayerStartTutorial>().Tutorialtext.text);
    }

    [Theory]
    [InlineData(false, 50)]
    [InlineData(true, 100)]
    public void MatchFee50OnceNotAfterRewardedEntry(bool rewarded, int balance)
    {
        Build();
        CentralVariables.WatchRewardedVideoToPlay = rewarded;
        Begin();
        // 50 s reaches the running match. Without the rewarded flag the fee takes 100 down to 50;
        // with it, nothing is charged. The flag is cleared in both cases.
        Engine.Run(50);
        Assert.Equal(balance, PreferenceManager.currentBalance);
        Assert.False(CentralVariables.WatchRewardedVideoToPlay);
    }

    [Fact]
    public void TrapsNeighbourPicksUpToMaxSpawnTrapsSendsListHitBlinksOnRadarWithAlert()
    {
        Build();
        // Opening the room first makes the local player the joiner, and the neighbour's trap
        // selection shows by 5.6 s.
        PhotonServer.OpenRemoteRoom();
        Begin();
        Engine.Run(5.6f);
        Assert.True(trapSelect.gameObject.activeSelf);
        // With maxTrap 2, the third tap on toggle 1 is expected to be refused.
        foreach (var i in new[] { 0, 2, 1 }) toggles[i].onTap();
        Assert.Equal(new[] { true, false, true }, traps.Select(t => t.activeSelf));
        trapSelect.OKBtnPressed();
        Engine.Run(2.1f);
        // The chosen trap ids are sent as one comma-joined string, "0,2".
        Assert.Contains(PhotonServer.SentRpcs, r => r.method == "SpawnTrapsRemote" && (string)r.args[0] == "0,2");

        // A separate Player-tagged collider stands in for the remote thief entering trap 2, which
        // is expected to start the alert sound.
        traps[2].SendMessage("OnTriggerEnter", Obj("RemoteThief", null, Constant.TAG.PLAYER).AddComponent<BoxCollider>());
        var mark = traps[2].GetComponent<MapMarker>();
        Assert.True(sound.TrapAlertSource.isPlaying);
        // Sampling the marker over 30 frames shows it blinking both on and off.
        var seen = Make(30, _ => { Engine.Frame(); return mark.enabled; });
        Assert.Contains(true, seen);
        Assert.Contains(false, seen);
        // After 1.1 s the blinking stops, leaving the marker and the trap collider enabled.
        Engine.Run(1.1f);
        Assert.False(traps[2].GetComponent<BlinkInRadar>().enabled);
        Assert.True(mark.enabled && traps[2].GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TrapsThiefGetsRemoteListHitTrapsHimFor5s()
    {
        Online(true);
        // "x" is not a number and 9 is outside 0 to 2, so only trap 2 is expected to become
        // active; its radar marker stays off on the thief's side.
        gm.SpawnTrapsRemote("2,x,9");
        Assert.Equal(new[] { false, false, true }, traps.Select(t => t.activeSelf));
        Assert.False(traps[2].GetComponent<MapMarker>().enabled);
        var thief = Tagged(Constant.TAG.PLAYER);
        var adapter = thief.GetComponent<ControlsAdapter>();
        traps[2].SendMessage("OnTriggerEnter", thief.GetComponent<Collider>());
        Assert.True(adapter.isIntrap && cam.GetComponent<MotionBlur>().enabled);
        // While the thief is trapped, sprint is refused and movement leaves his position
        // unchanged; 5.1 s later both return to normal.
        adapter.SprintStart();
        Assert.False(adapter.player.isSprint);
        var at = thief.transform.position;
        adapter.player.Movement(0, 1);
        Assert.Equal(at, thief.transform.position);
        Engine.Run(5.1f);
        Assert.False(adapter.isIntrap || cam.GetComponent<MotionBlur>().enabled);
        adapter.player.Movement(0, 1);
        Assert.NotEqual(at, thief.transform.position);
    }

    [Fact]
    public void StealAndEscapeGiftBoxTakenOncePerRoundExitEndsMatchEscaped()
    {
        BotMatch();
        var box = data.StealObj[1].GetComponent<InteractableMultiplayer>();
        // A collider tagged as the player camera entering the steal trigger is expected to show
        // the interaction button.
        box.OnTriggerEnter(Obj("PlayerCam", null, Constant.TAG.PLAYER_CAM).AddComponent<BoxCollider>());
        Assert.True(box.interactionBtn.activeSelf);
        // Two boxes are collected in one round, yet only one GiftboxCollected event is expected
        // and every box is hidden.
        box.onCollection();
        data.StealObj[0].GetComponent<InteractableMultiplayer>().onCollection();
        Engine.Run(1.6f);
        Assert.All(data.mCollectable, g => Assert.False(g.activeSelf));
        Assert.True(ui.Caution.activeSelf && Get<GameObject>(gm, "exitColliders").activeSelf);
        Assert.Equal("Now Escape from House.", ui.AssistantText.text);
        Assert.Single(Design(), e => e.Contains("_GiftboxCollected"));
        var exit = Get<GameObject>(gm, "exitColliders").transform.GetChild(0).gameObject;
        var body = Tagged(Constant.TAG.PLAYER).GetComponent<Collider>();
        // The exit is entered twice, but only one escaped end event is expected.
        exit.SendMessage("OnTriggerEnter", body);
        exit.SendMessage("OnTriggerEnter", body);
        Assert.True(ui.LevelWinScreen.activeSelf);
        Assert.Equal("Congrats! You have successfully stolen the item.", ui.WinText.text);
        Assert.Single(Design(), e => e == "Multiplayer:BotMatchEnd:Theif:Escaped");
        Assert.False(ui.Caution.activeSelf);
    }

    [Fact]
    public void CaughtBotSeesThiefCinematicThenFailScreen()
    {
        BotMatch();
        var thief = Tagged(Constant.TAG.PLAYER);
        // The bot's trigger receives the thief's PlayerTrigger collider.
        Tagged(Constant.TAG.ENEMY).SendMessage("OnTriggerEnter", Tagged(Constant.TAG.PlayerTrigger).GetComponent<Collider>());
        Assert.True(ui.Cinematic.activeSelf);
        Assert.False(ui.LevelFailScreen.activeSelf);
        // The cinematic shows first; 2.1 s later the fail screen replaces it and the thief is in
        // the DIE state.
        Engine.Run(2.1f);
        Assert.True(ui.LevelFailScreen.activeSelf);
        Assert.Equal("You have been caught by Miss T. Better luck next time.", ui.LoseText.text);
        Assert.Equal((int)AnimController.AnimState.DIE, thief.GetComponent<Animator>().GetInteger("State"));
        Assert.False(ui.Cinematic.activeSelf);
        Assert.Contains("Multiplayer:BotMatchEnd:Neighbor:Caught", Design());
    }

    [Fact]
    public void TimeUpAfter300sDrawScreenLaterResultIgnored()
    {
        BotMatch();
        // 300 s of play runs the 5:00 clock down to 0:00.
        Engine.Run(300);
        Assert.True(ui.LevelDrawScreen.activeSelf);
        Assert.Equal("Your time is up. Try to hurry next time.", ui.DrawText.text);
        Assert.Equal("0:00", ui.TimerText.text);
        // An escape after the draw is expected not to show the win screen.
        Escape();
        Assert.False(ui.LevelWinScreen.activeSelf);
        Assert.Single(Design(), e => e == "Multiplayer:Bot:MatchDraw");
    }

    [Theory]
    [InlineData(true, "Congrats! You have successfully stolen the item.")]
    [InlineData(false, "The intruder has stolen from your house and has escape.")]
    public void ResultOnlineEscapeThiefWinsNeighbourLosesOneResultPerRound(bool thief, string text)
    {
        Online(thief);
        // The thief escapes locally, while the neighbour only receives the thief's escaped result.
        // The caught result that follows should change nothing.
        if (thief) Escape();
        else gm.remoteMissionComplete((int)Mode.Theif, (int)MS.Escaped);
        gm.remoteMissionComplete((int)Mode.Neighbor, (int)MS.Caught);
        Assert.Equal(thief, ui.LevelWinScreen.activeSelf);
        Assert.Equal(!thief, ui.LevelFailScreen.activeSelf);
        Assert.Equal(text, thief ? ui.WinText.text : ui.LoseText.text);
        Assert.False(ui.Cinematic.activeSelf);
        Assert.Equal(thief ? 1 : 0, Design().Count(e => e == "Multiplayer:MatchEnd:Theif:Escaped"));
        // Only the side that escaped locally is expected to log the remoteMissionComplete RPC.
        Assert.Equal(thief, Engine.Log.Contains("RPC starts --remoteMissionComplete"));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 3)]
    public void BotTutorialsFreeStartAtFixedSpawnResultMovesCounterOn(int tutorial, int after)
    {
        BotMatch(tutorial);
        // Tutorial matches charge no fee, so the balance stays at 100.
        Assert.Equal(100, PreferenceManager.currentBalance);
        // Tutorial thieves always start on the middle spawn, thiefSpawns[1].
        Assert.Equal(thiefSpawns[1].position, Tagged(Constant.TAG.PLAYER).transform.position);
        Assert.True(ui.Assistant.activeSelf);
        Assert.Equal(tutorial == 0, data.FootStepsForTutorialLevel1.activeSelf);
        Assert.Equal(tutorial == 1, data.StealObjForTutorialLevel2.All(s => s.activeSelf));
        data.RoomEnterCollider[0].SendMessage("OnTriggerEnter", Obj("PlayerCam", null, Constant.TAG.PLAYER_CAM).AddComponent<BoxCollider>());
        Assert.Equal(CentralVariables.MP_TS.CollectGiftBox, CentralVariables.Tutorial_Step);
        Assert.Equal("Collect the GiftBox.", ui.AssistantText.text);
        // After 10 s the assistant stays visible only in tutorial 1.
        Engine.Run(10);
        Assert.Equal(tutorial == 0, ui.Assistant.activeSelf);
        Escape();
        // After the escape the counter moves from 0 to 1 or from 1 to 3, and the win screen offers
        // no rematch.
        Assert.Equal(after, PreferenceManager.getIsTutorialLevelsWithBot());
        Assert.False(Bar(ui.LevelWinScreen).RematchBtn.activeSelf);
        Assert.Contains("Multiplayer:Tutorial" + (tutorial + 1) + ":End", Design());
    }

    [Theory]
    [InlineData(120, true)]
    [InlineData(80, false)]
    public void RematchBotMatchNeeds50CoinsThenNewRoundAfterObjective(int coins, bool rematch)
    {
        BotMatch(coins: coins);
        Escape();
        Internet(true);
        Bar(ui.LevelWinScreen).OnRematchPressed();
        Engine.Run(1.2f);
        // With 120 coins, the 50 match fee plus the 50 rematch fee leave 20. With 80, only the
        // first 50 is taken, leaving 30, and the not-enough-coins popup shows.
        Assert.Equal(coins - (rematch ? 100 : 50), PreferenceManager.currentBalance);
        Assert.Equal(!rematch, Bar(ui.LevelWinScreen).NotEnoughCoinsPopup.activeSelf);
        Assert.Equal(rematch, ui.gameModePopup.activeSelf);
        if (!rematch) return;
        // The new round starts 10 s later with a single enemy bot, and controls are enabled again.
        Engine.Run(10);
        Assert.False(ui.LevelWinScreen.activeSelf);
        Assert.Equal(MS.Started, CentralVariables.Curr_Mission_State);
        Assert.False(Tagged(Constant.TAG.PLAYER).GetComponent<ControlsAdapter>().DisablePlayerControls);
        Assert.Single(GameObject.FindGameObjectsWithTag(Constant.TAG.ENEMY));
        Escape();
        Assert.True(ui.LevelWinScreen.activeSelf);
        Assert.Contains("Multiplayer:Bot:Rematch:End", Design());
    }

    [Fact]
    public void RematchOnlineInviteNoAnswerIn15sShowsResponseOpponentAcceptStartsRound()
    {
        Online(true);
        Escape();
        // Cancelling the ReplayPopUp sends IsRematch with false.
        gm.gameObject.AddComponent<ReplayPopUp>().CancelPressed();
        Assert.Equal(("IsRematch", false), (PhotonServer.SentRpcs.Last().method, (bool)PhotonServer.SentRpcs.Last().args[0]));
        // Replay sends the invite; with no answer within 15 s, the response popup shows.
        gm.ReplayClicked();
        Assert.Contains(PhotonServer.SentRpcs, r => r.method == "ReplayConfirmationPopup");
        Engine.Run(15.1f);
        Assert.True(ui.ResponsePopup.activeSelf);
        // Acceptance hides the response popup and starts mode selection. 100 coins minus the 50
        // match fee and the 50 rematch fee leaves 0.
        gm.IsRematch(true);
        Assert.False(ui.ResponsePopup.activeSelf);
        Assert.True(ui.gameModePopup.activeSelf);
        Assert.Equal(0, PreferenceManager.currentBalance);
    }

    [Theory]
    [InlineData("accept")]
    [InlineData("decline")]
    [InlineData("timeout")]
    public void RematchInviteReceivedAcceptPaysAndStartsDeclineGoesHomeTimeoutDisconnects(string answer)
    {
        Online(false);
        gm.remoteMissionComplete((int)Mode.Theif, (int)MS.Escaped);
        gm.ReplayConfirmationPopup();
        var invite = ui.ReplayConfirmationPopup;
        Assert.True(invite.activeSelf);
        if (answer == "accept") invite.GetComponent<RematchConfirmationPopup>().RematchAccept();
        if (answer == "decline") invite.GetComponent<RematchConfirmationPopup>().RematchDecline();
        // Without an answer, the invite closes on its own after 10 s.
        Engine.Run(answer == "timeout" ? 10.1f : 0.1f);
        Assert.False(invite.activeInHierarchy);
        Assert.Equal(answer == "timeout" ? 0 : 1, PhotonServer.SentRpcs.Count(r => r.method == "IsRematch" && (bool)r.args[0] == (answer == "accept")));
        // Only accepting keeps the connection. Accepting also pays the second 50 (100 - 50 - 50 =
        // 0), while declining or timing out leaves 50.
        Assert.Equal(answer == "accept", PhotonNetwork.connected);
        Assert.Equal(answer == "accept" ? 0 : 50, PreferenceManager.currentBalance);
        Assert.Equal(answer == "accept", ui.gameModePopup.GetComponent<GameModePopup>().NeighborPanel.activeSelf);
        Assert.Equal(answer == "decline", SceneManager.GetActiveScene().name == Constant.SCENE.MAIN_MENU);
    }

    [Fact]
    public void ControlsBoundToOwnPlayerJoystickMovesLookSitStandSprintRemoteRunSound()
    {
        Build();
        Begin();
        PhotonServer.AddRemotePlayer();
        Engine.Run(5);
        // Creating the remote character first shows that controls, HUD and camera bind to the
        // local thief regardless of creation order.
        PhotonServer.InstantiateRemote("Neighbour", new Vector3(0, 0, 50), Quaternion.identity); // created before the own thief
        Engine.Run(11);
        var thief = Tagged(Constant.TAG.PLAYER);
        var a = thief.GetComponent<ControlsAdapter>();
        Assert.Same(a, hud.multiplayerControlAdapter);
        Assert.Same(thief.GetComponent<Controller3DExampleMultiplayer>(), a.player);
        Assert.Same(thief, UnityEngine.Object.FindObjectOfType<PositionSetter>().target);
        // The local player's own mesh renderer is off.
        Assert.False(a.PlayerMesh.GetComponent<SkinnedMeshRenderer>().enabled);
        var at = thief.transform.position;
        // A touch at (100, 100) inside the joystick zone, dragged up 100 px and held for 0.5 s, is
        // expected to move the thief more than 1 unit along z in the WALK state.
        Engine.touches.Add(new Touch { fingerId = 1, position = new Vector2(100, 100), phase = TouchPhase.Began });
        Engine.Frame();
        Engine.touches[0] = new Touch { fingerId = 1, position = new Vector2(100, 200), phase = TouchPhase.Moved };
        Engine.Run(0.5f);
        Assert.True(thief.transform.position.z > at.z + 1);
        Assert.Equal((int)AnimController.AnimState.WALK, thief.GetComponent<Animator>().GetInteger("State"));
        Assert.Contains(PhotonServer.SentRpcs, r => r.method == "ChangeAnimation");
        Engine.touches.Clear();
        cam.rotate(1, 0);
        Assert.True(cam.transform.localEulerAngles.y > 0);
        var y = cam.transform.position.y;
        // Two sit presses lower the camera by only 0.7 in total; standing restores it.
        a.OnSitPressed();
        a.OnSitPressed();
        Assert.Equal(y - 0.7f, cam.transform.position.y, 3);
        ui.OnStandPressed();
        Assert.Equal(y, cam.transform.position.y, 3);
        UnityEngine.Object.FindObjectOfType<GameManager>().SprintStart();
        Assert.True(a.player.isSprint && cam.GetComponent<Animator>().GetBool("Sprint"));
        // The ChangeAnimation RPC with state 2 is expected to turn on the run-sound child.
        thief.GetComponent<PhotonView>().RPC("ChangeAnimation", PhotonTargets.All, 2);
        Assert.True(a.mAnimController.runAudio.activeSelf);
    }

    [Fact]
    public void PauseEscapeShowsPauseResumeHidesHomeDisconnectsAndLoadsMenu()
    {
        BotMatch();
        // Escape opens the pause screen, and Resume closes it; a second Escape followed by Home
        // disconnects and loads the menu.
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        var pause = ui.PauseScreen.GetComponent<PauseScreenMultiplayer>();
        Assert.True(ui.PauseScreen.activeSelf);
        pause.OnResumePressed();
        Assert.False(ui.PauseScreen.activeSelf);
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        pause.OnHomePressed();
        Engine.Frame();
        Assert.False(PhotonNetwork.connected);
        Assert.Equal(Constant.SCENE.MAIN_MENU, SceneManager.GetActiveScene().name);
        // Pause events are expected in exactly this order, with the Home event naming the thief
        // side.
        Assert.Equal(new[] { "Multiplayer:Pause:Show", "Multiplayer:Pause:Resume", "Multiplayer:Pause:Show", "Multiplayer:PauseScreen_Home:RealGameplay:Theif" },
            Design().Where(e => e.Contains("Pause")));
    }

    [Theory]
    [InlineData(true, "Your Opponent could not beat you and left.")]
    [InlineData(false, "You lost the match due to slow internet connection.")]
    public void LeavingOpponentLeftIsAWinLostConnectionIsALoss(bool opponentLeft, string text)
    {
        Online(true);
        // An opponent leaving counts as a win and a dropped connection as a loss, but both set the
        // mission state to Left.
        if (opponentLeft) PhotonServer.RemoveRemotePlayer();
        else PhotonServer.DropConnection();
        Engine.Frame();
        Assert.Equal(opponentLeft, ui.LevelWinScreen.activeSelf);
        Assert.Equal(!opponentLeft, ui.LevelFailScreen.activeSelf);
        Assert.Equal(text, opponentLeft ? ui.WinText.text : ui.LoseText.text);
        Assert.Equal(MS.Left, CentralVariables.Curr_Mission_State);
        ui.OnHomePressed();
        Engine.Frame();
        Assert.False(PhotonNetwork.connected);
    }

    [Fact]
    public void LeavingOpponentLeftBeforeTheCharactersSpawnedIsAWin()
    {
        Build();
        Begin();
        PhotonServer.AddRemotePlayer();
        Engine.Run(1);
        // The opponent leaves 1 s after arriving, before any character exists, and this is still a
        // win.
        PhotonServer.RemoveRemotePlayer();
        Engine.Frame();
        Assert.True(ui.LevelWinScreen.activeSelf);
        Assert.Equal("Your Opponent could not beat you and left.", ui.WinText.text);
    }
}
