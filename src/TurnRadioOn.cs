using UnityEngine;

public class TurnRadioOn : MonoBehaviour
{
    public GameObject Radio;
    public GameObject NextPoint;
    AudioSource audio;
	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // Radio and next point are set up before the zone's grandparent is hidden on the following
        // lines.
        audio = Radio.GetComponent<AudioSource>();
        audio.enabled = true;
        audio.Play();
        NextPoint.SetActive(true);
		// The radio is stopped ten seconds after the zone is entered.
		Invoke("Disable", 10);
        transform.parent.parent.gameObject.SetActive(false);
        
    }

    void Disable()
    {
        audio.Stop();
    }
}
