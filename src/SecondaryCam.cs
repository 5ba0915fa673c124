/*
 * Manages a second camera's viewport and a level countdown. resize toggles the viewport between a
 * small and a large size. setLevelTimer stores the seconds, and enabling the object starts a
 * coroutine that counts them down into a Text label. At zero it asks the HUD whether the level is
 * won and, if not, tells the neighbour controller the level failed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SecondaryCam : MonoBehaviour
{
    public bool isExpanded;
    public Camera Cam;
    public Text timer;

    int levelTime;

    public NeighbourController neighborController;

    public GameObject[] CameraPositions;
    public GameObject RaycastPos;

    /// <summary>
    /// Both sizes keep the viewport's lower-left corner at the left edge, halfway up the screen:
    /// collapsed it is 0.3 by 0.3 of the screen, expanded 0.5 by 0.5.
    /// </summary>
    public void resize()
    {
        if (isExpanded)
        {
            isExpanded = false;
            Cam.rect = new Rect(0f, 0.5f, 0.3f, 0.3f);
        }
        else
        {
            isExpanded = true;
            Cam.rect = new Rect(0f, 0.5f, 0.5f, 0.5f);
        }
    }
    public void setLevelTimer(int plevelTime)
    {
        levelTime = plevelTime;
    }

    /// <summary>
    /// setLevelTimer has to run before the object is enabled, because a zero count starts nothing.
    /// Unity stops coroutines when the object is deactivated, so re-enabling it resumes from the
    /// remaining count.
    /// </summary>
    private void OnEnable()
    {
        if (levelTime > 0)
        {
            StartCoroutine(LevelTimer());
        }
    }
    private void OnDisable()
    {
        StopCoroutine(CheckPosition());
    }

    IEnumerator CheckPosition()
    {
        while (gameObject.activeSelf == true)
        {
            for (int a = 0; a < CameraPositions.Length; a++)
            {
                RaycastHit hit;
                if (Physics.Raycast(Cam.transform.position, RaycastPos.transform.position - this.transform.position, out hit))
                {
                    if (hit.collider.gameObject.tag != Constant.TAG.ENEMY)
                    {
                        Cam.transform.position = new Vector3(CameraPositions[a].transform.position.x, CameraPositions[a].transform.position.y, CameraPositions[a].transform.position.z);
                        Cam.transform.LookAt(RaycastPos.transform.position);
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Traced with 3: after one second the count drops to 2; a second later the label shows 2, then
    /// 1, then 0, so the check below runs about four seconds after enabling.
    /// </summary>
    IEnumerator LevelTimer()
    {
        yield return new WaitForSeconds(1);
        while (levelTime > 0)
        {
            levelTime--;
            yield return new WaitForSeconds(1);
            timer.text = levelTime.ToString();
        }
        // This looks up the object tagged "HUD" when the timer runs out, so that object must exist
        // at that moment.
        if (!GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().isLevelWon)
        {
            neighborController.onLevelFailed();
        }
    }
}
