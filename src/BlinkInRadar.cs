using UnityEngine;

public class BlinkInRadar : MonoBehaviour {
}
