/*
 * Moves the camera toward its target every frame. It slerps its rotation toward facing the target
 * and lerps its position toward a point `distance` behind the target on x, at a fixed world
 * height, shifted by xOffset on z.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour
{

    public Transform target;
    public static float cameraFollowSpeed = 5f;
    public float height = 8.0f;
    public float distance = 12.0f;
    public float xOffset;
    private bool reset;

    void Start()
    {
        transform.LookAt(target);
    }

    // Update is called once per frame
    void Update()
    {

        Quaternion wantedRotation = Quaternion.LookRotation(target.transform.position - transform.position);

        transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, 6.6f * Time.deltaTime);

        // The lerp factor is cameraFollowSpeed times deltaTime; at 5 and 0.02 seconds it closes
        // 10% of the gap each frame. The field is static, so changing it affects every instance.
        transform.position = Vector3.Lerp(transform.position, new Vector3(target.transform.position.x - distance, height, target.transform.position.z + xOffset), cameraFollowSpeed * Time.deltaTime);


    }

    void OnGameLevelUp()
    {

    }
}
