/*
 * Runs a 15-second trap selection phase. ToggleButton taps call onTrapSelected, which records the
 * state by trap id, shows or hides the matching trap in the multiplayer manager and keeps a
 * selected count. A coroutine lowers the timer once a second. When the timer runs out or
 * OKBtnPressed zeroes it, the coroutine waits one more second. It then hides this panel, launches
 * the controls and spawns the recorded traps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrapSelect : MonoBehaviour {
    public float maxTrap;
    public int counter;
    private int mTimer=15;
    public GameManagerMultiplayer mGameManagerMultiplayer;
    /// <summary>
    /// Indexed by trap id, so ids must fall in 0 to 9.
    /// </summary>
    private bool[] mtraps=new bool[10];
    public Text mtimerText;
    public GameObject Hand;
    [HideInInspector]
    public bool HideHand;
    // Start is called before the first frame update
    void Start() {
        for (int i = 0; i < 10;i++ ) {
            mtraps[i]=false;
        }
        StartCoroutine(TimerForTraps( ));
    }

    public void onTrapSelected(int trapId,bool state){
        
        mtraps[trapId]=state;
        if(state){
            mGameManagerMultiplayer.mtraps[trapId].SetActive(true);
            counter++;
        }else{
            mGameManagerMultiplayer.mtraps[trapId].SetActive(false);
            counter--;
        }
    }
    private IEnumerator TimerForTraps() {
        while(mTimer>0){
            if(HideHand){
                Hand.SetActive(false);
            }
            yield return new WaitForSeconds(1);
            // OK may have set the timer to 0 during the wait.
            if (mTimer > 0) mTimer--;
            mtimerText.text=mTimer.ToString();
        }
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
        mGameManagerMultiplayer.launchControls();
        mGameManagerMultiplayer.SpawnTraps(mtraps);
    }


    public void OKBtnPressed() {
        mTimer=0;
    }
}
