/*
 * Handles a breakable interactable. onCollection hides the interaction UI, swaps the solid clown
 * for the broken one, plays the smash sound, optionally advances hints and counts smashes on the
 * HUD; on the second smash every waypoint of the neighbour is redirected to one destination.
 * Crushing is a separate physics break that hides this object, releases and pushes its chunks, and
 * destroys it after time seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class destruction : Interactable
{
    public GameObject[] Chunks;
    public GameObject[] HidingObjs;
    public bool BreakByClick;
    public GameObject FX;
    
    [Range(1, 100)]
    public int Health = 100;
    public float ExplosionForce = 200;
    public float ChunksRotation = 20;
    public float strength = 5;
    public bool DestroyAftertime = true;
    public float time = 0.2f;

    public GameObject solidClown;
    public GameObject brokenClown;

    public AudioSource smashClownSound;
    public AudioSource missTReact;

    public WayPoint DestinationWaypoint;
    private NeighbourController neighbor;

    public GameObject DisableParticle;

    public override void onCollection()
    {
        interactionBtn.SetActive(false);
        // The button's parent is deactivated too, hiding the whole interaction widget rather than
        // only the button.
        interactionBtn.transform.parent.gameObject.SetActive(false);
        collectCanvas.SetActive(false);

        solidClown.SetActive(false);
        brokenClown.SetActive(true);
        smashClownSound.Play();
       
        if(ShouldUpdateHintHere)
        { 
            Constant.HintCount++;
            GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().CurrHint();
        }

        mHud.incrementLevel9Counter();
        // e.g. the first smash leaves the counter at 1; the second reaches 2, resets it to 0 and
        // redirects the neighbour.
        if (mHud.getLevel9Counter() >= 2)
        {
            mHud.resetLevel9Counter();
            neighbor = GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<NeighbourController>();

            WayPointMovement wayPointScript = neighbor.GetComponent<WayPointMovement>();

            if (DestinationWaypoint != null)
            {
                var i = 0;
                // Every slot is overwritten with the same destination, so the route becomes that
                // single point, and that waypoint's BoxCollider is enabled.
                while (i < wayPointScript.wayPointsData.Length)
                {
                    wayPointScript.wayPointsData[i] = DestinationWaypoint;
                    wayPointScript.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
                    i++;
                }
            }

        }

        if(DisableParticle != null)
        {
            DisableParticle.SetActive(false);
        }

        if (CanvasToDisable != null)
        { 
            CanvasToDisable.SetActive(false);
        }
    }

    public void LevelComplete()
    {
        mHud.ShowLevelWin();
    }

    void OnCollisionEnter(Collision other)
    {
    }

    
    public void Crushing()
    {
        if (HidingObjs.Length != 0)
        {
            foreach (GameObject go in HidingObjs)
            {
                go.SetActive(false);
            }
        }

        if (FX)
        {
            FX.SetActive(true);
        }

        if (GetComponent<AudioSource>())
        {
            this.GetComponent<AudioSource>().Play();
        }


        // The intact object becomes invisible, non-colliding and kinematic, so only the chunks
        // take part in physics until it is destroyed.
        GetComponent<Renderer>().enabled = false;
        GetComponent<Collider>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;


        foreach (GameObject go in Chunks)
        {
            go.SetActive(true);
            // Each chunk is pushed along its own negative forward axis and spun about its forward
            // and right axes by ChunksRotation times a random factor between -5 and 5.
            go.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * -ExplosionForce);
            go.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward * -ChunksRotation * Random.Range(-5f, 5f));
            go.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * -ChunksRotation * Random.Range(-5f, 5f));
        }

        // DestructObject runs after time seconds, 0.2 by default.
        Invoke("DestructObject", time);
    }


    void DestructObject()
    {
        Destroy(gameObject);
    }


}
