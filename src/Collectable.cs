/*
 * Collecting this object adds its ObjectID to the GameManager's inventory; subclasses override
 * onCollection to do something else.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
    public int ObjectID;
    bool isFinaleObject = false;
    protected GameManager gameManager;
    void Start()
    {
        // The manager is looked up in Start, so onCollection needs Start to have run first.
        gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManager>();

    }
    void Update()
    {

    }

    public virtual void onCollection()
    {
        gameManager.AddKeyToInventory(ObjectID);
    }
}
