/*
 * Collecting the cat hides the collect canvas, and also the interaction button unless the key
 * tutorial value is 0, stores the key and shows the level win.
 */
using UnityEngine;

public class FreeCat : Interactable
{

    public override void onCollection() {
        if(PreferenceManager.getKeyTutorialValue() == 0) {
            collectCanvas.SetActive(false);
        }else {
            interactionBtn.SetActive(false);
            collectCanvas.SetActive(false);
        }
        gameManager.AddKeyToInventory(ObjectID);
        StartCoroutine(CollectObject(mObject));
        mHud.ShowLevelWin();
    }
}
