/*
 * Holds per-waypoint settings as public fields: animations, speeds, dialogue, camera angles and
 * positions, HUD and level-completion options. It has no behaviour of its own, since Start and
 * Update are empty.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour
{
    public float waitTime;
    /// <summary>
    /// Only animationToReach gets the Walk initializer; animationToPlay keeps the enum's default
    /// value.
    /// </summary>
    public Enemy_States animationToPlay, animationToReach = Enemy_States.Walk;
    public Enemy_States_Detection playerDetection;

    public float navAgentSpeedToReach = 1f;
    public float animationSpeedOnReach = 1f;
    public float animationSpeedToReach = 1f;

    public AudioClip Dialogue;
    public bool ShouldLevelComplete;
    public WayPoint RedirectToNextPoint;
    public float WaitForLevelComplete;

    public bool IsDialogueInLoop;
    public float WaitToPlayDialogue;

    public GameObject EnableObject;

    public bool ShouldSecondaryCameraLarge;
    public bool ShouldCameraRotateDuringAnimation;
    /// <summary>
    /// Only RotateSecondaryCameraAngle has the explicit zero initializer;
    /// CameraAngleDuringAnimation is zero by default anyway.
    /// </summary>
    public Vector3 CameraAngleDuringAnimation, RotateSecondaryCameraAngle = new Vector3(0, 0, 0);

    public float DelayAfterCameraRotate;

    public Vector3 MoveStartCameraAngle;
    public Vector3 MoveStartCameraPosition;

    public bool ShouldDisableHUD;
    public float FieldOfView = 43.5f;

    public float DelayForAnimationToPlay;

    public bool ShouldCameraPositionUpdate;
    public Vector3 CameraPosition;
    public Vector3 CameraRotation;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
