/*
 * Ends the level when interacted with, but only if the player holds the key whose ID equals
 * DependencyObjectId. It then hides the interaction button and the collect canvas and tells the
 * HUD to show the level win; without that key nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlTerminal : Interactable
{

    public int DependencyObjectId;


    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManager>();
    }

    void Update()
    {

    }

    public override void onCollection()
    {
        if (gameManager.hasKey(DependencyObjectId))
        {
            interactionBtn.SetActive(false);

            collectCanvas.SetActive(false);
            GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().ShowLevelWin();

        }

    }
}
