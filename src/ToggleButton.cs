/*
 * Tapping swaps this trap's enabled and disabled visuals, flips its state and reports the trap id
 * and new state to TrapSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleButton:MonoBehaviour {
    public int id;
    public bool state = false;
    public GameObject enableState;
    public GameObject disableState;
    public TrapSelect mTrapSelect;



    public void onTap(){
        // At the limit, only deselecting works: with maxTrap 3 and counter 3, tapping an
        // unselected trap does nothing.
        if(mTrapSelect.counter==mTrapSelect.maxTrap && !state){
            return;
        }
        FindObjectOfType<TrapSelect>().HideHand=true;
        if(state){
            disableState.SetActive(true);
            enableState.SetActive(false);
        }else{
            disableState.SetActive(false);
            enableState.SetActive(true);
        }
        state=!state;
        mTrapSelect.onTrapSelected(id,state);
        
    }
}
