/*
 * Logs the name of each object that collides with this one.
 */
using UnityEngine;

public class ColliderCheck : MonoBehaviour
{
    public ColliderCheck()
    {

    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.gameObject.name);
    }
}
