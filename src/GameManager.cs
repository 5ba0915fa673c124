/*
 * Runs the player's hide and unhide cycle, the door key inventory, pause input and sprint
 * dispatch. HidePlayer switches between the two modes. It changes input, audio, UI and the
 * neighbour's search state together, then clears ActionCompleted so Update glides the camera rig
 * toward the point passed to GetPosition, or back to where it stood before hiding. Update sets
 * ActionCompleted again when the glide ends, and HidePlayer ignores presses until then.
 * ChangeState sets the same mode flags without moving the camera or touching ActionCompleted. Keys
 * live in DoorKeys, where only the presence of an id counts.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public GameObject door, player, neighbor,camObject,HUD,insideComponent;
	private bool open, timeControl;
	public GameObject[] hidePoints;
	private int rand;
	
	private float timer = 7;
    bool previousPlayerState;
    

    /// <summary>
    /// Guards HidePlayer against re-entry: it is false while the camera is gliding, and Update sets
    /// it true once the rig is within 0.3 units of its target.
    /// </summary>
    public bool ActionCompleted = true;
    private GameState previousGameState, currentGameState;

    public enum GameState
    {
        HIDE,
        UNHIDE
    }

    /// <summary>
    /// Camera rig position captured when hiding starts; the unhide glide returns toward it.
    /// </summary>
    Vector3 previousPosition;
    /// <summary>
    /// Set when hiding starts and cleared when the return glide finishes, so Update runs the return
    /// branch only after a hide.
    /// </summary>
    bool clicked;
    bool hideState;
    /// <summary>
    /// Hide target supplied through GetPosition; it must be set before HidePlayer so the glide has
    /// a destination.
    /// </summary>
    Vector3 movingPosition; 
    public Sprite hide,unHide;
    public Image hideBtn;
    public GameObject joyStick;
    public Text HideText;
    bool tutorialBasedHide = false;
    public GameObject hideMode;
    public AudioSource bgSound;
    public SoundManager soundMgr;

    /// <summary>
    /// Key ids held by the player; hasKey checks only that an id is present, and the stored bool is
    /// not consulted.
    /// </summary>
    public Dictionary<int, bool> DoorKeys = new Dictionary<int, bool>();
    public Animator bobbing;

    public JoyStickNew.Controller3DExample playerControler;
    public ControlsAdapter multiplayerControlerAdpter;

    void Start () 
	{
		// The parent of the main camera is the object that moves, so every position change carries
		// the camera with it.
		camObject = GameObject.FindGameObjectWithTag ("MainCamera").transform.parent.gameObject;
		HUD = GameObject.FindGameObjectWithTag ("HUD");
        soundMgr = FindObjectOfType<SoundManager>();
        // Id 0 is held from the start, so anything depending on key 0 is open without a pickup.
        DoorKeys.Add(0, true);
		 
        // Until another component sets this flag, Escape does nothing in single player.
        Constant.isCinematicEnd = false;
    }

    public bool hasKey(int keyId)
    {
        if (DoorKeys.ContainsKey(keyId))
        {
            return true;
        }
        return false;
    }

    public void AddKeyToInventory(int keyId)
    {
        // The check keeps Dictionary.Add from throwing when the same id is picked up a second
        // time.
        if (!DoorKeys.ContainsKey(keyId))
        {
            DoorKeys.Add(keyId, true);
        }
    }
    
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (CentralVariables.GAME_TYPE == CentralVariables.gType.single)
            {
                if (Constant.isCinematicEnd)
                {
                    HUD.GetComponent<HUD>().OnPausePressed();
                }
            }
            else
            {
                FindObjectOfType<MultiplayerUIController>().OnPauseBtnPressed();
            }
        }
   
   
        
          // Lerp with a factor of 2 × deltaTime covers a fixed share of the remaining gap each
          // frame (about 3% at 60 fps), so it never lands exactly; the 0.3 threshold ends the
          // glide and snaps or resets the rig.
          if(!ActionCompleted)
        {
            if(AlertComponent.hidePlayer)
            {
                if (Vector3.Distance(camObject.transform.position, movingPosition) > .3)
                {
                    camObject.transform.position = Vector3.Lerp(camObject.transform.position, movingPosition, 2.0f * Time.deltaTime);
                }
                else
                {
                    camObject.transform.position = movingPosition;
                    ActionCompleted = true;
                }
            }


            
            // On arrival the rig goes back to local (0, 2, 0) rather than to previousPosition, and
            // movement, joystick and collider are restored.
            if (!AlertComponent.hidePlayer && clicked)
            {
                if (Vector3.Distance(camObject.transform.position, previousPosition) > .3)
                {
                    camObject.transform.position = Vector3.Lerp(camObject.transform.position, previousPosition, 1.0f * Time.deltaTime);
                }
                else
                {
                    ActionCompleted = true;
                    camObject.transform.localPosition = new Vector3(0, 2, 0);
                    joyStick.SetActive(true);
                    camObject.GetComponent<BoxCollider>().enabled = true;
                    clicked = false;
                    player.GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 3;
                }
            }
        }
       

    }



    public void GetPosition(Vector3 position)
    {
        movingPosition = position;
    }

   public void HidePlayer()
    {
        // This runs before the guard, so a press during a glide still hides the joystick.
        joyStick.SetActive(false);


        if (!ActionCompleted)
        {
            return;
        }
      
        // AlertComponent.hidePlayer is static and shared by all its instances; its current value
        // decides whether this press hides or unhides.
        if (!AlertComponent.hidePlayer)
        {
            soundMgr.PlaySound(SoundManager.SoundEfect.HIDE);
            HUD.GetComponent<AudioSource>().enabled = true;
            previousPosition = camObject.transform.position;
            bobbing.speed = 0;
            HUD.GetComponent<AudioSource>().enabled = true;
            insideComponent.SetActive(false);

            player.GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 0;
            // Collider and movement stay off until the return glide in Update restores them.
            camObject.GetComponent<BoxCollider>().enabled = false;

            ActionCompleted = false;
            clicked = true;
            AlertComponent.hidePlayer = true;
            hideBtn.sprite = unHide;
            joyStick.SetActive(false);
            neighbor.GetComponent<AlertComponent>().StopLookingForTarget();

            HideText.text = "Enemy is around so be careful";
            hideMode.SetActive(true);
            bgSound.volume = 0.5f ;

            // Switches the Enemy-tagged object to random waypoint patrol while the player hides.
            GameObject.FindGameObjectWithTag("Enemy").GetComponent<WayPointMovement>().moveRandomInWayPoints = true;

            Debug.Log("Player Has been in hide state");


        }

        else
        {
            HUD.GetComponent<AudioSource>().enabled = false;
            insideComponent.SetActive(true);

            HUD.GetComponent<AudioSource>().enabled = false;
            GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().joyStick.SetActive(true);
            GameObject.FindGameObjectWithTag("hidePos").GetComponent<PlayerCheck>().HideTutorialPanel();
            // A tutorial value of 1 routes the unhide through UnHideTutorial, which resets that
            // value to 0, so later unhides take the plain branch until it is set to 1 again.
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().hideTutorialValue == 1)
            {
                tutorialBasedHide = true;
                UnHideTutorial();
            }
            else
            {
                // clicked is still true from the hide, so clearing ActionCompleted starts the
                // return glide in Update.
                ActionCompleted = false;
                hideBtn.sprite = hide;
                bobbing.speed = 1;
                AlertComponent.hidePlayer = false;
                neighbor.GetComponent<AlertComponent>().StartLookingForTarget();
                Debug.Log("Alert Component Value is " + AlertComponent.hidePlayer);
                hideMode.SetActive(false);
                bgSound.volume = 0.05f;
            }

        }
    }

    void UnHideTutorial()
    {
        HUD.GetComponent<HUD>().DisableHideTutorialPanelUpdated();
        ActionCompleted = false;
        hideBtn.sprite = hide;
        AlertComponent.hidePlayer = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().hideTutorialValue = 0;
        neighbor.GetComponent<AlertComponent>().StartLookingForTarget();
        Debug.Log("Alert Component Value is " + AlertComponent.hidePlayer);
        bobbing.speed = 1;
        hideMode.SetActive(false);
        bgSound.volume = 0.05f;
    }
 #region GAME MANAGERS METHODES

    public GameState GetCurrentGameState()
    {
        return currentGameState;
    }

    public GameState GetPreviousGameState()
    {
        return previousGameState;
    }

    public void SetPreviousGameState(GameState state)
    {
        previousGameState = state;
    }

    /// <summary>
    /// Shifts the current state into previous before storing the new one; for example, HIDE then
    /// UNHIDE leaves previous as HIDE and current as UNHIDE.
    /// </summary>
    private void SetGameState(GameState state)
    {
        previousGameState = currentGameState;
        currentGameState = state;
    }

    public void ChangeState(GameState state)
    {
        Debug.Log("ChangeState:: "+state);
        SetGameState(state);
        // Unlike HidePlayer, these cases leave ActionCompleted unchanged, so no camera glide
        // starts.
        switch (currentGameState)
        {
            case GameState.HIDE:
                AlertComponent.hidePlayer = true;
                hideBtn.sprite = unHide;
                clicked = true;
                joyStick.SetActive(false);
                neighbor.GetComponent<AlertComponent>().StopLookingForTarget();

                break;
            case GameState.UNHIDE:
                hideBtn.sprite = hide;
                AlertComponent.hidePlayer = false;
                clicked = false;
                joyStick.SetActive(true);
                neighbor.GetComponent<AlertComponent>().StartLookingForTarget();
                break;
        }
            
    }

    private void UNHIDE()
    {
        clicked = false;
    }
    
    /// <summary>
    /// Routes to the multiplayer adapter or the single-player controller according to
    /// CentralVariables.GAME_TYPE; SprintEnd dispatches the same way.
    /// </summary>
    public void SprintStart()
    {
        if (CentralVariables.GAME_TYPE == CentralVariables.gType.multi)
        {
            multiplayerControlerAdpter.SprintStart();
        }
        else
        {
            playerControler.SprintStart();
        }
    }
    public void SprintEnd()
    {

        if (CentralVariables.GAME_TYPE == CentralVariables.gType.multi)
        {
            multiplayerControlerAdpter.SprintEnd();
        }
        else
        {
            playerControler.SprintEnd();
        }
    }


    #endregion
}
