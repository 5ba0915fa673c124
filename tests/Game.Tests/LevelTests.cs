/*
 * Plays whole gameplay scenarios against a single-player level built in code. Level loads a scene,
 * builds the level's hierarchy under an inactive root, lets the test add its props through a
 * callback, then activates everything at once, so every component starts with its fields wired.
 * Tests act as a player would, with touches in Engine.touches, trigger entries and exits sent by
 * SendMessage and taps through each button's onClick, and step time with Engine.Frame and
 * Engine.Run. Assertions read the HUD, GameManager, PreferenceManager and the static Constant and
 * CentralVariables values, some of which Level resets because they outlive scenes.
 */
using System;
using System.Linq;
using JoyStickNew;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Handles into the built level, filled by Level and read by each test; camCol on the camera
    /// rig and playerCol on the player are the colliders tests use to enter zones.
    /// </summary>
    GameObject root, single, env, player, rig, enemy;
    WayPoint post;
    BoxCollider camCol, playerCol;
    HUD hud;
    GameManager gm;
    HintManager hint;
    SoundManager sound;
    Controller3DExample ctrl;
    PlayerController pc;

    // The gameplay scene as the host builds it: mode roots, player with camera rig, HUD, manager, hint bar, neighbour, ads.
    void Level(Action props = null, string scene = Constant.SCENE.GAME_PLAYEpisode4)
    {
        // In Unity a scene load completes on the next frame, so one frame is stepped before the
        // level's objects are built into the new scene.
        SceneManager.LoadScene(scene);
        Engine.Frame();
        // These statics survive the load, so they are reset here; a test wanting another level
        // sets CurrLevel in its props or after Level returns.
        Constant.CurrEP = 1; Constant.CurrLevel = 1; Constant.isCinematicEnd = false;
        CentralVariables.GAME_TYPE = CentralVariables.gType.single;
        // Everything hangs under this hidden root until the activation at the end, so no Awake or
        // Start runs before all fields are wired.
        root = Hidden("Level");
        post = Obj("Post", root).AddComponent<WayPoint>();
        var mode = Obj("Mode", root).AddComponent<GameModeController>();
        // The single-player roots start hidden; the level start must switch them on, as the first
        // test checks.
        single = mode.SinglePlayerObjects = Hidden("Single", root);
        mode.MultiplayerObject = Hidden("Multi", root);
        var hudRoot = mode.SinglePlayerHUD = Hidden("HUDRoot", root);
        env = mode.Env = Hidden("Env", root);
        player = Obj("Player", single, "Player");
        playerCol = player.AddComponent<BoxCollider>();
        rig = Obj("PlayerCam", player, "PlayerCam");
        // The camera rig sits 2 units above the player; the hiding test expects the rig back at
        // this local position after leaving a hiding spot.
        rig.transform.localPosition = new Vector3(0, 2, 0);
        camCol = rig.AddComponent<BoxCollider>();
        var cam = Obj("Camera", rig, "MainCamera");
        cam.AddComponent<Camera>();
        ctrl = player.AddComponent<Controller3DExample>();
        pc = player.AddComponent<PlayerController>();
        pc.pinObject = Obj("Pin", root);

        var hudGo = Obj("HUD", hudRoot, "HUD");
        hud = hudGo.AddComponent<HUD>();
        // Each public GameObject field of HUD gets a hidden child named after the field, so every
        // panel, screen and button exists and starts off.
        foreach (var f in typeof(HUD).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(hud, Hidden(f.Name, hudGo));
        // Only the item bar and the joystick start visible, as in play; panels and tutorial
        // screens stay hidden until a test brings them up.
        hud.HUDITems.SetActive(true);
        hud.joyStick.SetActive(true);
        hudGo.AddComponent<AudioSource>();
        hud.bgSound = Obj("Music", root).AddComponent<AudioSource>();
        ctrl.joystick = hud.joyStick.AddComponent<CNJoystickNew>();
        // The screen is split: touches with x below 500 drive the joystick and those from 500 to
        // 1000 drive the camera touchpad.
        ctrl.joystick.TouchZone = new Rect(0, 0, 500, 1000);
        var pad = Obj("Touchpad", hud.HUDITems).AddComponent<CNThrowableTouchpad>();
        pad.TouchZone = new Rect(500, 0, 500, 1000);
        cam.AddComponent<CameraFollowExample>().touchpad = pad;
        var win = hud.levelCompletePanel.AddComponent<LevelComplete>();
        win.waitBG = Hidden("Wait", hudGo); win.FreeCoinButton = Hidden("Free", hudGo); win.rewardTxt = Obj("Reward", hudGo).AddComponent<Text>();
        var fail = hud.levelFailPanel.AddComponent<LevelFail>();
        // The win and fail panels share one wait screen.
        fail.waitBG = win.waitBG; fail.FreeCoinButton = Hidden("FreeFail", hudGo);
        hint = Obj("Hint", hudRoot, "Hint").AddComponent<HintManager>();
        hint.hintBar = Hidden("Bar", hint.gameObject);
        hint.hintText = Obj("Text", hint.hintBar).AddComponent<Text>();
        // The hint bar walks these three hints in order; tests read the current one from hintText.
        hint.hints = new[] { "Find the key", "Open the door", "Escape" };

        enemy = Obj("Enemy", single, "Enemy");
        // The neighbour stands on its only waypoint, 50 units down z from the player at the
        // origin.
        enemy.transform.position = post.transform.position = new Vector3(0, 0, 50);
        foreach (var t in new[] { typeof(NavMeshAgent), typeof(Animator), typeof(EnemyAnimationController), typeof(AlertComponent), typeof(NeighbourController), typeof(AudioSource) })
            enemy.AddComponent(t);
        enemy.AddComponent<WayPointMovement>().wayPointsData = new[] { post };
        gm = Obj("Manager", single, "Manager").AddComponent<GameManager>();
        gm.player = player; gm.neighbor = enemy; gm.joyStick = hud.joyStick; gm.playerControler = ctrl;
        gm.insideComponent = Obj("Inside", single); gm.hideMode = Hidden("HideMode", single);
        gm.hideBtn = Obj("HideBtn", hudGo).AddComponent<Image>(); gm.HideText = Obj("HideText", hudGo).AddComponent<Text>();
        gm.bgSound = hud.bgSound; gm.bobbing = rig.AddComponent<Animator>();
        sound = Obj("Sound", root).AddComponent<SoundManager>();
        sound.efxSource = sound.gameObject.AddComponent<AudioSource>();
        // Clips are named after their fields, so a test can tell which effect played from a name
        // such as "DOORLOCK".
        foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(sound, new AudioClip { name = f.Name });
        Obj("Ads", root).AddComponent<TapdaqHandler>();
        Obj("Tapdaq", root).AddComponent<TapdaqManager>();
        // Props are added before activation so they start with the rest of the level.
        props?.Invoke();
        root.SetActive(true);
        // One frame after activation lets every component run its start-up and first update before
        // the test acts.
        Engine.Frame();
    }

    /// <summary>
    /// Trigger entries and exits are sent as messages straight to the target, with no physics
    /// involved.
    /// </summary>
    static void Enter(Component target, Collider other) { target.gameObject.SendMessage("OnTriggerEnter", other); }
    static void Exit(Component target, Collider other) { target.gameObject.SendMessage("OnTriggerExit", other); }
    /// <summary>
    /// A zone is a trigger tagged and named after its role, placed at x = -20 inside the
    /// environment root, away from the player at the origin.
    /// </summary>
    Collider Zone(string tag)
    {
        var zone = Obj(tag, env, tag);
        zone.transform.position = new Vector3(-20, 0, 0);
        return zone.AddComponent<BoxCollider>();
    }
    /// <summary>
    /// Invoking onClick directly ignores whether the button is showing, so tests check visibility
    /// separately.
    /// </summary>
    static void Tap(GameObject button) { button.GetComponent<Button>().onClick.Invoke(); }

    // An item of the level: its zone, its in-world button and the object that flies to the camera.
    T Item<T>(int id = 0) where T : Interactable
    {
        // Each item sits in the environment root with its in-world button hidden under a canvas
        // child, a hidden collect canvas and its own collider as objCol.
        var i = Obj(typeof(T).Name, env).AddComponent<T>();
        i.ObjectID = id;
        i.mObject = i.gameObject;
        i.interactionBtn = Hidden("Btn", Obj("Canvas", i.gameObject));
        i.interactionBtn.AddComponent<Button>();
        i.collectCanvas = Hidden("Collect", i.gameObject);
        i.objCol = i.gameObject.AddComponent<BoxCollider>();
        return i;
    }

    [Fact]
    public void LevelStartTurnsOnTheSinglePlayerRootsHidesThisLevelsPropsAndShowsTheFirstHint()
    {
        // The locals are filled inside the props callback, which runs inside Level before
        // activation.
        GameObject closet = null, window = null, door = null;
        Level(() =>
        {
            Constant.CurrLevel = 3;
            closet = Obj("Closet", env); closet.AddComponent<DisableCloset>();
            window = Obj("Window", env); window.AddComponent<DisableWindow>();
            door = Obj("Door", env, "KeyUnlockDoor"); door.AddComponent<DoorManual>(); door.AddComponent<KnockableDoor>();
            Obj("Bounds", env).AddComponent<LevelBoundedArea>().doorsGameObjects = new[] { door };
        });
        Assert.True(single.activeSelf && env.activeSelf && hud.gameObject.activeInHierarchy);
        // At level 3 the window is disabled while the closet stays; the key-locked door keeps its
        // manual script enabled and starts closed.
        Assert.False(window.activeSelf);
        Assert.True(closet.activeSelf);
        Assert.True(door.GetComponent<DoorManual>().enabled && door.GetComponent<DoorManual>().isClosedDoor);
        Assert.True(hint.hintBar.activeSelf);
        // The level opens on the first of the three hints.
        Assert.Equal("Find the key", hint.hintText.text);
    }

    [Fact]
    public void JoystickMovesThePlayerSprintDoublesItAndTheTouchpadTurnsTheCameraThenGlides()
    {
        Level();
        var follower = Obj("Follower", env).AddComponent<PositionSetter>();
        follower.target = player;
        // A touch at x = 100 lands in the joystick's zone; dragging it 200 pixels up pushes the
        // stick forward.
        Engine.touches.Add(new Touch { fingerId = 1, position = new Vector2(100, 100), phase = TouchPhase.Began });
        Engine.Frame();
        Engine.touches[0] = new Touch { fingerId = 1, position = new Vector2(100, 300), phase = TouchPhase.Moved };
        Engine.Frame();
        Engine.Run(1);
        float walked = player.transform.position.z;
        // Walking speed is 3, so one second covers about 3 units of z with no drift on x;
        // sprinting doubles that to about 6 in the next second.
        Assert.InRange(walked, 2.8f, 3.2f);
        Assert.Equal(0, player.transform.position.x, 3);
        gm.SprintStart();
        Engine.Run(1);
        Assert.InRange(player.transform.position.z - walked, 5.8f, 6.2f);
        Assert.Equal(player.transform.position, follower.transform.position);
        // Lifting the finger stops the player at once: half a second later the position has not
        // changed.
        Engine.touches.Clear();
        Engine.Frame();
        var stopped = player.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(stopped, player.transform.position);

        // At x = 700 the touch falls in the touchpad's zone; dragging 50 pixels right over five
        // frames must turn the rig between 10 and 90 degrees of yaw.
        Engine.touches.Add(new Touch { fingerId = 2, position = new Vector2(700, 100), phase = TouchPhase.Began });
        Engine.Frame();
        for (int x = 710; x <= 750; x += 10)
        {
            Engine.touches[0] = new Touch { fingerId = 2, position = new Vector2(x, 100), phase = TouchPhase.Moved };
            Engine.Frame();
        }
        float turned = rig.transform.eulerAngles.y;
        Assert.InRange(turned, 10f, 90f);
        Engine.touches[0] = new Touch { fingerId = 2, position = new Vector2(750, 100), phase = TouchPhase.Ended };
        Engine.Frame();
        Engine.touches.Clear();
        // After release the camera keeps turning, more than a degree within two seconds, and has
        // stopped by the third.
        Engine.Run(2);
        float glided = rig.transform.eulerAngles.y;
        Assert.True(glided > turned + 1);
        Engine.Run(1);
        Assert.Equal(glided, rig.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void WalkingIntoAnItemZoneShowsItsButtonAndTheTapCollectsItAndAdvancesTheHint()
    {
        TutorialCollect item = null;
        Level(() =>
        {
            // The key tutorial value is stored before the level is built, so the item runs its
            // tutorial path.
            PreferenceManager.setKeyTutorialValue(1);
            item = Item<TutorialCollect>(7);
            item.rotateJoystickTutorial = Hidden("RotateJoystick", env);
            // The item sits 4 units ahead of the player at camera height.
            item.transform.position = new Vector3(0, 2, 4);
        });
        // Entering with the camera's collider freezes the player (speed 0); the button appears
        // after a delay that ends within 1.1 s.
        Enter(item, camCol);
        Assert.Equal(0, ctrl.movementSpeed);
        Engine.Run(1.1f);
        Assert.True(item.interactionBtn.activeSelf);
        Tap(item.interactionBtn);
        // The tap takes key 7, moves the hint to the second one, frees the player again and shows
        // the rotate-joystick tutorial.
        Assert.True(gm.hasKey(7));
        Assert.Equal("Open the door", hint.hintText.text);
        Assert.Equal(3, ctrl.movementSpeed);
        Assert.True(item.rotateJoystickTutorial.activeSelf);
        // 1.6 s later the item is hidden and the card-collection clip is the last effect played.
        Engine.Run(1.6f);
        Assert.False(item.gameObject.activeSelf);
        Assert.Equal("CARDCOLLECTION", sound.efxSource.clip.name);
    }

    [Fact]
    public void ATargetDoesNothingWithoutItsKeyAndReactsOnceTheKeyIsCollected()
    {
        Interactable key = null;
        Apply_Interactable target = null;
        GhostPaperPlacement paper = null;
        Level(() =>
        {
            // The key is object 5 and advances the hint; the screw target and the paper both
            // depend on object 5.
            key = Item<Interactable>(5);
            key.ShouldUpdateHintHere = true;
            target = Item<Apply_Interactable>();
            target.DependencyObjectId = 5;
            target.TargetObject = Hidden("Screw", env);
            paper = Item<GhostPaperPlacement>();
            paper.DependencyObjectId = 5;
            paper.paper = Hidden("Paper", env);
        });
        // Without the key a tap leaves the screw hidden and the button up, and leaving the zone
        // hides the button.
        Enter(target, camCol);
        Tap(target.interactionBtn);
        Assert.False(target.TargetObject.activeSelf);
        Assert.True(target.interactionBtn.activeSelf);
        Exit(target, camCol);
        Assert.False(target.interactionBtn.activeSelf);
        Enter(paper, camCol); // the key tutorial stops the player only when the paper can be placed
        Tap(paper.interactionBtn);
        Assert.Equal(3, ctrl.movementSpeed);
        Exit(paper, camCol);

        // Collecting the key moves the hint on to "Open the door".
        Enter(key, camCol);
        Tap(key.interactionBtn);
        Assert.Equal("Open the door", hint.hintText.text);
        Exit(key, camCol);
        Enter(target, camCol);
        Tap(target.interactionBtn);
        // Now the tap shows the screw, turns off the target's collider and leaves the hint counter
        // at 2.
        Assert.True(target.TargetObject.activeSelf);
        Assert.False(target.objCol.enabled);
        Assert.Equal(2, Constant.HintCount);
        Enter(paper, camCol);
        // With the key held, entering the paper's zone freezes the player; after 0.6 s the tap
        // places the paper and frees the player.
        Assert.Equal(0, ctrl.movementSpeed);
        Engine.Run(0.6f);
        Tap(paper.interactionBtn);
        Assert.True(paper.paper.activeSelf);
        Assert.Equal(3, ctrl.movementSpeed);
    }

    [Fact]
    public void EverySecondSmashRedirectsTheNeighbour()
    {
        destruction a = null, b = null;
        WayPoint dest = null;
        Level(() =>
        {
            dest = Obj("Dest", env).AddComponent<WayPoint>();
            // The destination's collider starts off and is switched on only when the neighbour is
            // sent there.
            dest.gameObject.AddComponent<BoxCollider>().enabled = false;
            foreach (var d in new[] { a = Item<destruction>(), b = Item<destruction>() })
            {
                d.solidClown = Obj("Solid", d.gameObject); d.brokenClown = Hidden("Broken", d.gameObject);
                d.smashClownSound = d.gameObject.AddComponent<AudioSource>();
                d.DestinationWaypoint = dest;
            }
        });
        var patrol = enemy.GetComponent<WayPointMovement>();
        // The first smash breaks its clown but leaves the patrol's first waypoint alone.
        Enter(a, camCol);
        Tap(a.interactionBtn);
        Assert.True(a.brokenClown.activeSelf && !a.solidClown.activeSelf);
        Assert.NotSame(dest, patrol.wayPointsData[0]);
        Enter(b, camCol);
        Tap(b.interactionBtn);
        // The second smash makes the shared destination the patrol's first waypoint and switches
        // its collider on.
        Assert.Same(dest, patrol.wayPointsData[0]);
        Assert.True(dest.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void DoorOpensAndClosesALockedDoorNeedsItsKeyAndAMatchSendsTheSwingOn()
    {
        DoorManual door = null;
        Level(() =>
        {
            door = Obj("FrontDoor", env, "KeyUnlockDoor").AddComponent<DoorManual>();
            door.gameObject.AddComponent<BoxCollider>();
            // Key 9 unlocks this door; its BoxCollider is what later enters the lock's trigger.
            door.keyId = 9;
            door.interactionBtn = Hidden("DoorBtn", env);
            door.interactionBtn.AddComponent<Button>();
        });
        // Each tap swings the door, open to 90 degrees of yaw and then shut to 0, each swing done
        // within 1.1 s.
        Enter(door, camCol);
        Tap(door.interactionBtn);
        Engine.Run(1.1f);
        Assert.True(door.transform.localRotation == Quaternion.Euler(0, 90, 0));
        Tap(door.interactionBtn);
        Engine.Run(1.1f);
        Assert.True(door.transform.localRotation == Quaternion.Euler(0, 0, 0));

        // The door's own collider entering a DisableDoor trigger locks it: a tap leaves it shut
        // and plays the DOORLOCK clip.
        Enter(Obj("Lock", env).AddComponent<DisableDoor>(), door.GetComponent<BoxCollider>());
        Tap(door.interactionBtn);
        Engine.Run(1.1f);
        Assert.True(door.transform.localRotation == Quaternion.Euler(0, 0, 0));
        Assert.Equal("DOORLOCK", sound.efxSource.clip.name);
        // An AddKeyForDoorOpen with the same key id 9 unlocks the door once a frame has passed.
        Obj("Key", env).AddComponent<AddKeyForDoorOpen>().keyId = 9;
        Engine.Frame();
        Tap(door.interactionBtn);
        Engine.Run(1.1f);
        Assert.True(door.transform.localRotation == Quaternion.Euler(0, 90, 0));

        // In a match the swing goes to the other players, and a remote player's swing is replayed here.
        CentralVariables.GAME_TYPE = CentralVariables.gType.multi;
        // Joining a remotely opened room puts this client in a match as a non-master.
        PhotonServer.OpenRemoteRoom();
        PhotonNetwork.ConnectUsingSettings("1");
        Engine.Frame();
        PhotonNetwork.JoinRandomRoom();
        var thief = Obj("Thief", root);
        thief.AddComponent<PhotonView>();
        (hud.multiplayerControlAdapter = thief.AddComponent<ControlsAdapter>()).enabled = false;
        var proto = Obj("Remote");
        proto.AddComponent<PhotonView>();
        proto.AddComponent<ControlsAdapter>();
        // The remote player's prefab is registered by name so PhotonServer.InstantiateRemote can
        // create it.
        Engine.RegisterPrefab(proto);
        Engine.Frame();
        // In the match the tap still swings the door here, shutting it, and sends exactly one RPC,
        // interactWithDoor with the door's name.
        Tap(door.interactionBtn);
        Engine.Run(1.1f);
        Assert.True(door.transform.localRotation == Quaternion.Euler(0, 0, 0));
        var sent = PhotonServer.SentRpcs.Single();
        Assert.Equal(("interactWithDoor", "FrontDoor"), (sent.method, (string)sent.args[0]));
        var remote = PhotonServer.InstantiateRemote("Remote", Vector3.zero, Quaternion.identity).GetComponent<ControlsAdapter>();
        Engine.Frame();
        // A remote player's adapter replaying interactWithDoor with the name swings the same door
        // open again.
        remote.interactWithDoor("FrontDoor");
        Engine.Run(1.1f);
        Assert.True(door.transform.localRotation == Quaternion.Euler(0, 90, 0));
    }

    [Fact]
    public void WinningShowsThePanelOnceWith20CoinsAndUnlocksTheNextLevel()
    {
        Collider zone = null;
        Level(() => { zone = Zone("Win"); zone.gameObject.AddComponent<LevelWin>(); });
        // The joystick is held forward, so the player would be walking when the win comes.
        Engine.touches.Add(new Touch { fingerId = 1, position = new Vector2(100, 100), phase = TouchPhase.Began });
        Engine.Frame();
        Engine.touches[0] = new Touch { fingerId = 1, position = new Vector2(100, 300), phase = TouchPhase.Moved };
        Engine.Frame();
        Enter(zone, playerCol);
        var held = player.transform.position;
        // The win zone hides itself, shows the complete panel and hides the item bar, joystick and
        // hint bar.
        Assert.False(zone.gameObject.activeSelf);
        Assert.True(hud.isLevelWon && hud.levelCompletePanel.activeSelf);
        Assert.False(hud.HUDITems.activeSelf || hud.joyStick.activeSelf);
        Assert.False(hint.hintBar.activeSelf);
        // A second win and a failure after it must change nothing: no fail panel, one 20-coin
        // reward, and the player stays put though the touch is still held.
        hud.ShowLevelWin();
        hud.LevelFailed(1);
        Engine.Run(1);
        Assert.False(hud.levelFailPanel.activeSelf);
        Assert.Equal(held, player.transform.position);
        Assert.Equal(20, PreferenceManager.currentBalance);
        Assert.Equal("20", hud.levelCompletePanel.GetComponent<LevelComplete>().rewardTxt.text);
        // Winning level 1 unlocks up to level 2 and makes it the current one.
        Assert.Equal(2, PreferenceManager.getLevelLockingIndex());
        Assert.Equal(2, PreferenceManager.getCurrentLevel());
    }

    /// <summary>
    /// Level 1 with the index at 3 is behind the frontier, so the index stays 3; level 4 with the
    /// index at 4 is the frontier, so the index rises to 5 and, past 4, multiplayer unlocks.
    /// </summary>
    [Theory]
    [InlineData(1, 3, 3, false)]
    [InlineData(4, 4, 5, true)]
    public void TheUnlockIndexRisesOnlyWhenItsFrontierLevelIsWonAndPast4UnlocksMultiplayer(int level, int index, int after, bool multi)
    {
        PreferenceManager.setLevelLockingIndex(index);
        Level();
        // CurrLevel is set after Level returns, since Level resets it to 1.
        Constant.CurrLevel = level;
        hud.ShowLevelWin();
        Assert.Equal(after, PreferenceManager.getLevelLockingIndex());
        Assert.Equal(multi, PreferenceManager.GetMultiplayerUnlocked());
    }

    [Theory]
    [InlineData("OnNextPressed", Constant.SCENE.GAME_PLAYEpisode4, 2)]
    [InlineData("OnHomePressed", Constant.SCENE.MAIN_MENU, 1)]
    [InlineData("OnRetryPressed", Constant.SCENE.GAME_PLAYEpisode4, 1)]
    public void WinPanelButtonsShowTheWaitScreenAndLoadTheirSceneAfter2s(string button, string scene, int level)
    {
        // Loading "Other" keeps the active scene's name apart from every button's target, so the
        // switch can be seen.
        Level(scene: "Other");
        hud.ShowLevelWin();
        var panel = hud.levelCompletePanel.GetComponent<LevelComplete>();
        // The handler is found by name so one theory covers all three buttons.
        typeof(LevelComplete).GetMethod(button).Invoke(panel, null);
        Assert.True(panel.waitBG.activeSelf);
        // Nothing loads at 1.9 s and the target is active by 2.1 s, so the wait is 2 s; Next also
        // moves CurrLevel to 2, while Home and Retry keep 1.
        Engine.Run(1.9f);
        Assert.Equal("Other", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(level, Constant.CurrLevel);
    }

    [Theory]
    [InlineData(Constant.SCENE.GAME_PLAYEpisode4)]
    [InlineData(Constant.SCENE.GAME_PLAY_SCIENTIST)]
    public void CaughtByTheNeighbourFailsTheLevelAndRelifeBringsTheControlsBackAndRetryReloadsTheScene(string scene)
    {
        // Left true as if the previous level ended while hiding; the level start must clear it.
        AlertComponent.hidePlayer = true; // the last level ended while hiding
        // The Intruder on the player is what reacts to the neighbour's collision.
        Level(() => player.AddComponent<Intruder>(), scene);
        Assert.False(AlertComponent.hidePlayer);
        Engine.Run(0.2f);
        // A collision with the neighbour fails the level: the fail panel and its free-coin button
        // show and the HUD controls and hint bar go.
        player.SendMessage("OnCollisionEnter", new Collision(enemy));
        var fail = hud.levelFailPanel.GetComponent<LevelFail>();
        Assert.True(fail.gameObject.activeSelf && fail.FreeCoinButton.activeSelf);
        Assert.False(hud.HUDITems.activeSelf || hud.joyStick.activeSelf || hint.hintBar.activeSelf);
        // Relife closes the panel and gives the item bar and joystick back.
        fail.OnRelifePressed();
        Assert.False(fail.gameObject.activeSelf);
        Assert.True(hud.HUDITems.activeSelf && hud.joyStick.activeSelf);
        // The panel is reopened so Retry runs from a visible panel; after the 2 s wait the same
        // scene loads fresh, with no HUD-tagged object left.
        fail.gameObject.SetActive(true);
        fail.OnRetryPressed();
        Engine.Run(2.1f);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.FindGameObjectWithTag("HUD"));
    }

    [Fact]
    public void RotateTutorialFreezesThePlayerUntilTheCameraTurnsAndShowsOnce()
    {
        Collider zone = null;
        Level(() => zone = Zone("RotateTutorial"));
        // Zones are entered through the PlayerController's object.
        Enter(pc, zone);
        Assert.True(hud.rotateTutorialScreen.activeSelf);
        Assert.Equal(0, ctrl.movementSpeed);
        Engine.Run(0.5f);
        Assert.True(hud.rotateTutorialScreen.activeSelf);
        // Turning the camera rig 30 degrees hides the screen after a frame, but the player stays
        // frozen for about a second more before speed 3 returns.
        rig.transform.eulerAngles = new Vector3(0, 30, 0);
        Engine.Frame();
        Assert.False(hud.rotateTutorialScreen.activeSelf);
        Assert.Equal(0, ctrl.movementSpeed);
        Engine.Run(1);
        Assert.Equal(3, ctrl.movementSpeed);
        // A second entry shows nothing, and the stored rotate tutorial value is 1.
        Enter(pc, zone);
        Assert.False(hud.rotateTutorialScreen.activeSelf);
        Assert.Equal(1, PreferenceManager.getRotateTutorialValue());
    }

    [Theory]
    [InlineData("ForwardTutorial", "forwardTutorialScreen")]
    [InlineData("RadarTutorial", "radarTutorialScreen")]
    [InlineData("HideTutorial", "hideTutorialPanel")]
    public void EachTutorialZoneShowsItsScreenOnceAndRemembersItAcrossLevels(string tag, string screen)
    {
        Collider zone = null;
        Level(() => zone = Zone(tag));
        // The screen is read from the HUD field named by the theory.
        var shown = (GameObject)typeof(HUD).GetField(screen).GetValue(hud);
        // With a TutorialPanel on it, the screen pauses time (timeScale 0) while shown and
        // restores 1 when hidden.
        shown.AddComponent<TutorialPanel>();
        Enter(pc, zone);
        Assert.True(shown.activeSelf);
        Assert.Equal(0, Time.timeScale);
        shown.SetActive(false);
        Assert.Equal(1, Time.timeScale);
        // The second level is rebuilt from scratch but PlayerPrefs keep their values, so the
        // screen is not shown again.
        Level(() => zone = Zone(tag));
        Enter(pc, zone);
        Assert.False(((GameObject)typeof(HUD).GetField(screen).GetValue(hud)).activeSelf);
    }

    [Fact]
    public void ThePinZoneOffersPlacementOnlyOnceThePinIsCollectedAndArmsTheChair()
    {
        Interactable pin = null;
        Collider spot = null, trap = null;
        ChairWithPin chair = null;
        Level(() =>
        {
            pin = Item<Interactable>(3);
            pin.isPin = true;
            spot = Zone("pinObject");
            // The placement spot sits at (4, 0, 4), where the placed pin must appear.
            spot.transform.position = new Vector3(4, 0, 4);
            trap = Zone("TrapTrigger");
            trap.gameObject.AddComponent<TriggerForTrapReaction>();
            chair = Obj("Chair", env).AddComponent<ChairWithPin>();
        });
        // Before the pin is collected, the spot offers no button.
        Enter(pc, spot);
        Assert.False(hud.interactionBtn.activeSelf);
        Enter(pin, camCol);
        Tap(pin.interactionBtn);
        Engine.Run(1.6f);
        // Once the pin is taken and its 1.6 s pickup is over, the spot shows the button.
        Enter(pc, spot);
        Assert.True(hud.interactionBtn.activeSelf);
        // Placing copies pinObject to the spot, hides the button, and only the trap trigger arms
        // the chair, after which the trap hides itself.
        pc.PlacePinObject();
        Engine.Frame();
        Assert.False(hud.interactionBtn.activeSelf);
        Assert.Equal(spot.transform.position, GameObject.Find("Pin(Clone)").transform.position);
        Assert.False(chair.getVandalizeBool());
        Enter(trap, playerCol);
        Assert.True(chair.getVandalizeBool());
        Assert.False(trap.gameObject.activeSelf);
    }

    [Fact]
    public void EscapePausesOnlyOnceTheIntroWalkHasEndedAndAgainResumes()
    {
        Level(() =>
        {
            // The neighbour starts 2 units short of the post at z = 50, which disables the HUD,
            // and then walks on to z = 40; this walk is the intro.
            enemy.transform.position = new Vector3(0, 0, 48);
            post.ShouldDisableHUD = true;
            var next = Obj("Next", env).AddComponent<WayPoint>();
            next.transform.position = new Vector3(0, 0, 40);
            enemy.GetComponent<WayPointMovement>().wayPointsData = new[] { post, next };
        });
        // Escape during the intro opens no pause panel.
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.False(hud.pausePanel.activeSelf);
        // By 2.5 s the intro has ended and isCinematicEnd is set.
        Engine.Run(2.5f);
        Assert.True(Constant.isCinematicEnd);
        // Escape now pauses: panel up, audio paused and timeScale 0; a second Escape undoes all
        // three.
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.True(hud.pausePanel.activeSelf && AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.False(hud.pausePanel.activeSelf || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HidingMovesTheCameraInAndTheNeighbourStopsLookingUntilThePlayerComesOut(bool tutorial)
    {
        PlayerCheck check = null;
        Collider zone = null, help = null;
        Level(() =>
        {
            // The neighbour and its post stand 6 units from the player, close enough to see them.
            enemy.transform.position = post.transform.position = new Vector3(0, 0, 6);
            // The check object hangs under the player with the hidePos tag; its hidePos is the
            // closet at (3, 1, 0).
            check = Obj("Check", player, "hidePos").AddComponent<PlayerCheck>();
            check.hideBtn = Obj("HideButton", hud.HUDITems);
            check.TutorialPanel = Hidden("HideHelp", env);
            check.hidePos = Obj("Closet", env).transform;
            check.hidePos.position = new Vector3(3, 1, 0);
            zone = Zone(Constant.TAG.HIDE_COl);
            help = Zone("HideTutorial");
        });
        var eyes = enemy.GetComponent<AlertComponent>();
        // Only the tutorial case enters the help zone, and only then is the hide tutorial panel
        // up.
        if (tutorial) Enter(pc, help);
        Assert.Equal(tutorial, hud.hideTutorialPanel.activeSelf);
        Enter(check, zone);
        Assert.True(check.hideBtn.activeSelf);
        // Hiding turns off the joystick and the camera collider, sets the hide flag and hide mode,
        // and sends the neighbour wandering among its waypoints.
        gm.HidePlayer();
        Assert.False(hud.joyStick.activeSelf || camCol.enabled);
        Assert.True(AlertComponent.hidePlayer && gm.hideMode.activeSelf && enemy.GetComponent<WayPointMovement>().moveRandomInWayPoints);
        // After 3 s the rig has moved to the closet and the player is frozen.
        Engine.Run(3);
        Assert.Equal(check.hidePos.position, rig.transform.position);
        Assert.Equal(0, ctrl.movementSpeed);
        // Looking straight at the hidden player for half a second does not find them.
        enemy.transform.LookAt(player.transform);
        Engine.Run(0.5f);
        Assert.False(eyes.foundPlayer);
        // The neighbour looks away before the player comes out.
        enemy.transform.LookAt(new Vector3(0, 0, 20));
        // The second HidePlayer call comes out: the flag clears and any tutorial panel closes.
        gm.HidePlayer();
        Assert.False(AlertComponent.hidePlayer || hud.hideTutorialPanel.activeSelf);
        Engine.Run(3);
        // 3 s later the rig is back at its local (0, 2, 0) with the controls, speed 3, head
        // bobbing at speed 1 and the music at 0.05.
        Assert.Equal(new Vector3(0, 2, 0), rig.transform.localPosition);
        Assert.True(hud.joyStick.activeSelf && camCol.enabled);
        Assert.Equal(3, ctrl.movementSpeed);
        Assert.Equal(0, pc.hideTutorialValue);
        Assert.False(gm.hideMode.activeSelf);
        Assert.Equal(1, gm.bobbing.speed);
        Assert.Equal(0.05f, gm.bgSound.volume);
        // Out of hiding, one frame of the neighbour looking at the player is enough to find them.
        enemy.transform.LookAt(player.transform);
        Engine.Frame();
        Assert.True(eyes.foundPlayer);
    }

    [Fact]
    public void ThePaintSprayLetsTheFloorAndTheWallBeVandalized()
    {
        Interactable spray = null;
        VandalizeFloor floor = null;
        Vandalize wall = null;
        Level(() =>
        {
            // The spray is object 4 and marked as the paint spray.
            spray = Item<Interactable>(4);
            spray.isPaintSpray = true;
            floor = Item<VandalizeFloor>();
            floor.vandelize = Hidden("Paint", env);
            floor.missTReaction = Hidden("Reaction", env);
            wall = Zone("Wall").gameObject.AddComponent<Vandalize>();
        });
        // Without the spray the floor tap paints nothing and the wall offers no button.
        Enter(floor, camCol);
        Tap(floor.interactionBtn);
        Enter(wall, camCol);
        Assert.False(floor.vandelize.activeSelf || hud.vandalizeBtn.activeSelf);
        Enter(spray, camCol);
        Tap(spray.interactionBtn);
        Tap(floor.interactionBtn);
        // With the spray the floor tap shows the paint and the reaction, the paint placed at the
        // camera rig's position.
        Assert.True(floor.vandelize.activeSelf && floor.missTReaction.activeSelf);
        Assert.Equal(rig.transform.position, floor.vandelize.transform.position);
        Enter(wall, camCol);
        Assert.True(hud.vandalizeBtn.activeSelf);
        // Once the wall's button is up, the level is won after 5 s: not at 4.9 s, done by 5.1 s.
        Engine.Run(4.9f);
        Assert.False(hud.isLevelWon);
        Engine.Run(0.2f);
        Assert.True(hud.levelCompletePanel.activeSelf);
    }

    [Fact]
    public void TheEscapeCautionBlinksEachSecondAndStopsWhileDisabled()
    {
        Level();
        var sign = Obj("Caution", hud.HUDITems).AddComponent<Image>();
        var caution = sign.gameObject.AddComponent<EscapeCaution>();
        // Worked timing: hidden at 1.05 s and shown again at 2.05 s, a toggle each second.
        Engine.Run(1.05f);
        Assert.False(sign.enabled);
        Engine.Run(1);
        Assert.True(sign.enabled);
        // While disabled the sign stays as it was for 3 s.
        caution.enabled = false;
        Engine.Run(3);
        Assert.True(sign.enabled);
        // Re-enabled at 5.05 s it is hidden at 6.05 s and still hidden at 6.55 s, which a clock
        // counted from the level start would not give, so the blink clock does not run while
        // disabled.
        caution.enabled = true;
        Engine.Run(1);
        Assert.False(sign.enabled);
        Engine.Run(0.5f);
        Assert.False(sign.enabled);
    }

    [Fact]
    public void PropsTheLightButtonSwitchesItsLightTheThrowButtonThrowsTheHeldCupAndTheLabDealsThreeCards()
    {
        LightOnOFF light = null;
        PickObject cup = null;
        Collider head = null;
        LabObjects lab = null;
        Level(() =>
        {
            // The switch zone drives two lamps; the HUD's light button acts on the switch the
            // player stands in.
            light = Zone("Switch").gameObject.AddComponent<LightOnOFF>();
            light.pointLight = Hidden("Lamp1", env); light.pointLight2 = Hidden("Lamp2", env); light.panel = Obj("Panel", env);
            // The head trigger, tagged Head, sits on the camera rig with a Hand child.
            head = Obj("Head", rig, "Head").AddComponent<BoxCollider>();
            Obj("Hand", head.gameObject);
            cup = Obj("Cup", env).AddComponent<PickObject>();
            // The cup's ConstantForce starts off and is switched on by the throw.
            cup.gameObject.AddComponent<BoxCollider>(); cup.gameObject.AddComponent<ConstantForce>().enabled = false; cup.gameObject.AddComponent<Rigidbody>();
            lab = Zone("Lab").gameObject.AddComponent<LabObjects>();
            Hidden("LabCamera", lab.gameObject);
            foreach (var f in typeof(LabObjects).GetFields().Where(f => f.FieldType == typeof(GameObject))) f.SetValue(lab, Hidden(f.Name, env));
            // Five card slots at x = 1 to 5; three cards must be dealt to different slots.
            lab.cardPos = Enumerable.Range(1, 5).Select(i => { var c = Obj("Slot", env); c.transform.position = new Vector3(i, 0, 0); return c; }).ToArray();
        });
        Enter(light, playerCol);
        hud.OnLightOnOffPressed();
        Assert.True(light.isOn && light.pointLight.activeSelf && light.pointLight2.activeSelf);
        hud.OnLightOnOffPressed();
        Assert.False(light.isOn || light.pointLight.activeSelf);
        Exit(light, playerCol);
        Assert.False(hud.lightBtn.activeSelf);

        // The cup entering the head's trigger is picked up: parented to the head with the throw
        // button shown.
        Enter(cup, head);
        Assert.True(hud.throwBtn.activeSelf);
        Assert.Same(head.transform, cup.transform.parent);
        // Throwing unparents it, switches its force on, hides the button and has the cup destroyed
        // within 2.1 s.
        hud.OnThrowPressed();
        Assert.Null(cup.transform.parent);
        Assert.True(cup.GetComponent<ConstantForce>().enabled && !hud.throwBtn.activeSelf);
        Engine.Run(2.1f);
        Assert.True(cup == null);

        // Entering the lab shows the popup and the third card, each card on its own slot.
        Enter(lab, playerCol);
        Assert.True(hud.labColliderPopUp.activeSelf && lab.card3.activeSelf);
        Assert.Equal(3, new[] { lab.card1, lab.card2, lab.card3 }.Select(c => c.transform.position.x).Distinct().Count());
        // After 4.1 s the lab's first child, its camera, is on, the popup is gone and the lab
        // check is stored.
        Engine.Run(4.1f);
        Assert.True(lab.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(hud.labColliderPopUp.activeSelf);
        Assert.True(PreferenceManager.getLabColliderChecked());
    }
}
