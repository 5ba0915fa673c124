using UnityEngine;

/// <summary>
/// Start is empty, so attaching this component changes nothing.
/// </summary>
public class TestScript : MonoBehaviour
{
   
    // Use this for initialization
    void Start()
    {
    }

}
