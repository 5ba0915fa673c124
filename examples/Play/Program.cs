/*
 * Plays one scripted session headlessly: Main hooks scene building into sceneLoaded, creates the
 * persistent objects, loads the menu and then steps the engine clock. It reaches the same handlers
 * that a player's taps and trigger contacts would reach. Level and Match read the static
 * references that Scenes sets on each build, so each must run after the scene it touches has been
 * built. For a match, saved progress is written and the connectivity check is redirected before
 * the menu loads.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: the engine's part for the game's scripts, on the stand-ins. It builds each scene as Unity loads it
// (Scenes.cs, on SceneManager.sceneLoaded), steps frames, taps and sends the triggers a player's walk would, and
// prints the game's Debug.Log and analytics lines, with "> " lines for what the player does and sees.
// No argument: level 1 from the menu and back; "multiplayer": a bot match from the menu and back.
public static class Program
{
	public static void Main(string[] args)
	{
		// Only an exact first argument of multiplayer selects the match; any other or missing
		// argument runs the level.
		bool multi = args.Length > 0 && args[0] == "multiplayer";
		// This is subscribed before the first LoadScene, so every scene is built as the engine
		// reports it loaded; any scene not named as the menu is built as the gameplay scene.
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Say("scene " + scene.name + " loaded");
			if (scene.name == Constant.SCENE.MAIN_MENU) Scenes.Menu();
			else Scenes.Gameplay();
		};
		// This is created once, before any scene, so the menu's scripts find the sound and GDPR
		// objects when they look them up.
		Scenes.Persistent();
		if (multi)
		{
			Say("a saved game: levels 1-4 won, the bot tutorials played, the 80 coins those wins paid");
			// These values are written before the menu loads, so the menu reads them on its first
			// start.
			PreferenceManager.setLevelLockingIndex(5);
			PreferenceManager.SetMultiplayerUnlocked(5);
			PreferenceManager.setIsTutorialLevelsWithBot(3);
			PreferenceManager.SetCurrentBalance(80);
			PreferenceManager.SetIsGamePlayedFirstTime(0);
			// This must run before the menu loads, so the menu's check already goes through the
			// local listener.
			Internet();
		}
		SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
		// Half a second of frames lets the menu's startup run before its coin text is read.
		Engine.Run(0.5f);
		Say("menu open: coins " + Scenes.menu.CoinsValueInMenu.text);
		if (multi) Match(); else Level();
		Say("menu again: coins " + Scenes.menu.CoinsValueInMenu.text);
		// The values are read straight from PreferenceManager, so they include the rewards and
		// fees of the whole run.
		Console.WriteLine("Summary: " + PreferenceManager.currentBalance + " coins, levels unlocked up to " + PreferenceManager.getLevelLockingIndex()
			+ ", multiplayer " + (PreferenceManager.GetMultiplayerUnlocked() ? "unlocked" : "locked"));
	}

	static void Say(string s) { Console.WriteLine("> " + s); }
	/// <summary>
	/// This invokes the listeners directly, with no input event, so it reaches whatever listener a
	/// trigger zone added.
	/// </summary>
	static void Tap(GameObject button) { button.GetComponent<Button>().onClick.Invoke(); }
	/// <summary>
	/// SendMessage calls OnTriggerEnter on every script of the zone's object with the other
	/// object's Collider, whose tag is what the zones test.
	/// </summary>
	static void Enter(Component zone, Component other) { zone.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }

	static void Level()
	{
		Say("tap Play");
		Scenes.menu.OnPlayButtonPressed();
		Say("storyboard shown " + Scenes.menu.StoryBoard.activeSelf + "; tap to go on");
		Scenes.menu.GameplayAfterStoryBoard();
		Engine.Run(0.5f);
		Say("episode " + Constant.CurrEP + " level " + Constant.CurrLevel + ", hint: " + UnityEngine.Object.FindObjectOfType<HintManager>().hintText.text);
		Say("push the joystick forward for 1 s");
		// The finger begins at (100,100), inside the joystick TouchZone of 0-500 by 0-1000 set in
		// Scenes.Level. The next frames see it 200 units higher.
		Engine.touches.Add(new Touch { fingerId = 1, position = new Vector2(100, 100), phase = TouchPhase.Began });
		// A single frame with only the Began touch registers the finger before it moves.
		Engine.Frame();
		Engine.touches[0] = new Touch { fingerId = 1, position = new Vector2(100, 300), phase = TouchPhase.Moved };
		Engine.Run(1);
		Engine.touches.Clear();
		Say("at z " + Scenes.playerCam.transform.position.z.ToString("0.0") + ", in the key's zone: tap its button");
		// The trigger is sent whatever the printed position is; it shows and binds the button that
		// Tap then presses.
		Enter(Scenes.key, Scenes.playerCam);
		Tap(Scenes.key.interactionBtn);
		// The 1.6 s covers CollectObject's 0.5 s rise and its 1 s wait before the key is hidden.
		Engine.Run(1.6f);
		// The exit hides the button and unbinds onCollection.
		Scenes.key.gameObject.SendMessage("OnTriggerExit", Scenes.playerCam);
		Say("key collected " + UnityEngine.Object.FindObjectOfType<GameManager>().hasKey(1) + ", hint: " + UnityEngine.Object.FindObjectOfType<HintManager>().hintText.text + "; at the control terminal: tap its button");
		// The terminal depends on object 1, the key just added to the inventory.
		Enter(Scenes.terminal, Scenes.playerCam);
		Tap(Scenes.terminal.interactionBtn);
		Engine.Run(1);
		// Only HUD.ShowLevelWin sets isLevelWon and shows this panel.
		var win = Scenes.hud.levelCompletePanel.GetComponent<LevelComplete>();
		Say("level won " + Scenes.hud.isLevelWon + ": +" + win.rewardTxt.text + " coins, balance " + PreferenceManager.currentBalance + "; tap Home");
		win.OnHomePressed();
		// The return to the menu rebuilds Scenes.menu through the sceneLoaded handler, before Main
		// reads it.
		Engine.Run(2.5f);
	}

	static void Match()
	{
		Say("tap Multiplayer: the 50 coins count down while the internet check runs");
		// The 2.5 s lets the coin countdown and the check finish before the connecting popup is
		// looked up.
		Scenes.menu.MultiPlayerButtonPressed();
		Engine.Run(2.5f);
		var popup = UnityEngine.Object.FindObjectOfType<ConnectingPopupTextHandling>();
		// With no connecting popup the match never started, so the menu's error is printed and
		// Main goes on to its summary.
		if (popup == null) { Say("no match: " + Scenes.menu.errorText.text); return; }
		Say("in a room " + PhotonNetwork.inRoom + ": " + popup.MessageText.text + " Nobody joins for 30 s");
		// Thirty seconds with nobody joining leads to the bot match.
		Engine.Run(30);
		Say("room open " + PhotonNetwork.room.IsOpen + ", " + CentralVariables.GAME_MODE + " against the bot; the VS countdown and the objective");
		Engine.Run(16);
		var ui = Scenes.ui;
		var bot = GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).transform;
		Say("clock " + ui.TimerText.text + ", coins " + PreferenceManager.currentBalance + ", bot at " + bot.position + "; at the gift box: tap its button");
		var box = Scenes.data.StealObj[0].GetComponent<InteractableMultiplayer>();
		Enter(box, GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER_CAM).transform);
		Tap(box.interactionBtn);
		Engine.Run(2);
		Say(ui.AssistantText.text + " Exits open " + Scenes.exit.activeInHierarchy + "; run out");
		// The exit is entered with the Player-tagged object's collider, and one frame is enough
		// for the win screen.
		Enter(Scenes.exit.transform, GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform);
		Engine.Frame();
		Say("win screen " + ui.LevelWinScreen.activeSelf + ": " + ui.WinText.text + " (bot at " + bot.position + "); tap Home");
		ui.OnHomePressed();
		Engine.Run(0.5f);
	}

	// The menu's internet check fetches http://google.com through the proxy setting: unless http_proxy is set, a
	// listener here on 127.0.0.1 answers it with 200, so the run never leaves the machine.
	static void Internet()
	{
		if (Environment.GetEnvironmentVariable("http_proxy") != null || Environment.GetEnvironmentVariable("HTTP_PROXY") != null) return;
		// Port 0 lets the OS choose a free loopback port, which is read back for the proxy
		// address.
		var web = new TcpListener(IPAddress.Loopback, 0);
		web.Start();
		// Every HttpClient that uses the default proxy now sends its requests to this listener.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)web.LocalEndpoint).Port);
		Task.Run(async () =>
		{
			// Connections are served one at a time on a background task, until the process ends.
			while (true)
				using (var c = await web.AcceptTcpClientAsync())
				{
					// One read of up to 4096 bytes takes the request without parsing it, so every
					// request gets the same reply.
					await c.GetStream().ReadAsync(new byte[4096]);
					// The reply is an empty 200 with Connection: close; disposing the client then
					// ends the connection.
					await c.GetStream().WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
				}
		});
	}
}
