using UnityEngine;

public class OffDummyObject : MonoBehaviour
{
    public GameObject DummyObject;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Runs on every enable, not only the first, so DummyObject is hidden again each time.
    /// </summary>
    void OnEnable()
    {
        DummyObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
