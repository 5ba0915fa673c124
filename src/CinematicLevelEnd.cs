/*
 * Plays a short end-of-match cutscene each time the object is enabled, and the local multiplayer
 * mode picks one of two stagings. A coroutine disables the UI controls, turns the enemy toward the
 * player and plays its attack animation. After one second it plays the player's death animation,
 * and after another it shows the fail screen in Thief mode or the win screen in Neighbor mode.
 * Characters and cameras are looked up by tag at each use, so the tagged objects must exist in the
 * scene when the cutscene runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CinematicLevelEnd : MonoBehaviour
{
    public JoyStickNew.CameraFollowExampleMultiplayer myCam;
    public JoyStickNew.Controller3DExampleMultiplayer player;
    public JoyStickNew.Controller3DExampleMultiplayer neighbour;
    GameManagerMultiplayer mGameManagerMultiplayer;
    public MultiplayerUIController mMultiplayerUIController;
    ControlsAdapter mControls;

    /// <summary>
    /// OnEnable runs on every activation, so enabling the object again starts another cutscene
    /// coroutine.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(EndCinematic());

    }



    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// If the mode matches neither branch, the coroutine only waits three seconds and then
    /// re-activates the follow camera.
    /// </summary>
    private IEnumerator EndCinematic()
    {
        mMultiplayerUIController.DisableControls();
        if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif)
        {
            // In Thief mode the follow camera is switched off, and the camera tagged
            // IntruderCamera is enabled and aimed one unit above the enemy's position.
            myCam.gameObject.SetActive(false);
            myCam.GetComponent<Animator>().speed = 0;
            GameObject.FindGameObjectWithTag("IntruderCamera").GetComponent<Camera>().enabled = true;
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).transform.LookAt(GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform.position);
            GameObject.FindGameObjectWithTag("IntruderCamera").gameObject.transform.LookAt(GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).transform.position+new Vector3(0,1,0));
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<AnimController>().setAnim(AnimController.AnimState.ATTACK);
            yield return new WaitForSeconds(1);
            GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<AnimController>().setAnim(AnimController.AnimState.DIE);
            yield return new WaitForSeconds(1);
            mMultiplayerUIController.LevelFailScreen.SetActive(true);

            mMultiplayerUIController.LoseText.text = CommonMethods.GetResultStringForStatus(CentralVariables.MP_MODE.Neighbor, CentralVariables.Mission_State.Caught);
        }
        else if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Neighbor)
        {
            // In Neighbor mode the follow camera stays active; setting its Animator speed to zero
            // stops animation from moving the camera while LookAt aims it by hand.
            myCam.GetComponent<Animator>().speed = 0;
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<ControlsAdapter>().PlayerMesh.GetComponent<SkinnedMeshRenderer>().enabled = true;
            // Turning off PhotonTransformView stops network sync from writing over the rotation
            // that LookAt sets on the next line.
            GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<PhotonTransformView>().enabled = false;
            GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform.LookAt(GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).transform.position);
            myCam.transform.LookAt(GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform.position+new Vector3(0,1,0));
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<AnimController>().setAnim(AnimController.AnimState.ATTACK);
            yield return new WaitForSeconds(1);
            GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<AnimController>().setAnim(AnimController.AnimState.DIE);
            yield return new WaitForSeconds(1);
            mMultiplayerUIController.LevelWinScreen.SetActive(true);
            mMultiplayerUIController.WinText.text = CommonMethods.GetResultStringForStatus(CentralVariables.MP_MODE.Neighbor, CentralVariables.Mission_State.Caught);
        }
        // Three seconds after the result screen appears, the follow camera is re-activated, which
        // undoes the deactivation in the Thief branch.
        yield return new WaitForSeconds(3);
        myCam.gameObject.SetActive(true);
    }
}
