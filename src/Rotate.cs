using UnityEngine;

public class Rotate : MonoBehaviour
{
    public Vector3 rotateAngle;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rotation per second on each axis is rotateAngle times speed, independent of frame rate.
        transform.Rotate(rotateAngle * Time.deltaTime * speed);
    }
}
