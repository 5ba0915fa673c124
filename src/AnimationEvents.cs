/*
 * Public callbacks that move the neighbour, swap props between hand and table (glass, pizza, tea
 * cup), start tap water, set Animator layer weight, bools and facial triggers, and switch on
 * effects such as red eyes, steam and swollen fingers. Several props are looked up by tag at call
 * time instead of through their inspector field, so those tags must exist on active objects when
 * the call happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationEvents : MonoBehaviour {
  

    public GameObject neighbor;
    public GameObject NeighborTransform;
    public GameObject GlassInHand;
    public GameObject GlassOnTable;
    public GameObject PizzaInOven;
    public GameObject Water;
    public GameObject PizzaOnTable;
    public GameObject CupOnTable;
    public AudioClip SnortingClip;
    public GameObject MissTSleepingCharacter;
    public GameObject MissTCharacter;
    public GameObject CupOfTea;
    public GameObject forceOnCupDiretion;
    public GameObject[] FingersAfterTrap;
    public GameObject SecCam;
    public GameObject steamFromEars;
    public GameObject DustingCloth;

    public SkinnedMeshRenderer l_eye;
    public SkinnedMeshRenderer r_eye;
    public Material redEyes_Material;
    private GameObject SleepingParticle;
    /*
            This  animation Function Sets enemy's Position and Rotation
    */
    public void PositionSet()
    {
        if (neighbor != null)
        {
            // The NavMeshAgent is switched off first so it stops steering the neighbour and the
            // position and rotation written next stay in place.
            neighbor.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            neighbor.transform.position = NeighborTransform.transform.position;
            neighbor.transform.rotation = NeighborTransform.transform.rotation;
        }
        
    }
    public void EnableGlass()
    {
        // The tagged glass is fetched again on every call, replacing the inspector value, and is
        // hidden only when GlassInHand is set.
        GlassOnTable = GameObject.FindGameObjectWithTag("GlassOnTable").gameObject;
        if (GlassInHand != null)
        {
            GlassInHand.SetActive(true);
            GlassOnTable.SetActive(false);
        }
       
    }

    public void DisableGlass()
    {
        if (GlassInHand != null)
        {
            GlassInHand.SetActive(false);
        }
    }

    public void EnableWater()
    {
        Water = GameObject.FindGameObjectWithTag("TapWater");
        if(Water!= null)
        {
            // Only the first child of the tagged tap is shown, so the visible water must be child
            // 0.
            Water.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void ReduceLayerWeight()
    {
        // Layer 1 is faded out fully here, and IncreaseLayerWeight sets it back to full weight.
        GetComponent<Animator>().SetLayerWeight(1, 0);
    }

    public void IncreaseLayerWeight()
    {
        GetComponent<Animator>().SetLayerWeight(1, 1);
    }
    public void DisablePizza()
    {
        // DisablePizza has to run before DisableBakedPizza, because that method reuses the
        // PizzaInOven reference cached here.
        PizzaInOven = GameObject.FindGameObjectWithTag("PizzaInOven").gameObject;
        if (FindObjectOfType<HUD>().PizzaInHand != null) 
        {
            FindObjectOfType<HUD>().PizzaInHand.SetActive(false);
            PizzaInOven.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public void EnablePizza()
    {
        if (FindObjectOfType<HUD>().PizzaInHand != null)
        {
        }
    }
    public void DisableBakedPizza()
    {
        if (FindObjectOfType<HUD>().PizzaInHand != null)
        {
            // The oven pizza is hidden and the baked one appears in hand, and EnablePizzaOnTable
            // later hides it again.
            PizzaInOven.GetComponent<MeshRenderer>().enabled = false;
            FindObjectOfType<HUD>().PizzaInHandAfterBake.SetActive(true);
        }
    }

    public void EnablePizzaOnTable()
    {
        PizzaOnTable = GameObject.FindGameObjectWithTag("PizzaOnTable");
        PizzaOnTable.GetComponent<MeshRenderer>().enabled = true;
        FindObjectOfType<HUD>().PizzaInHandAfterBake.SetActive(false);
    }
    public void EnableSleepingTexture()
    {
    }
    public void DisableSleepingTexture()
    {
    }

    public void SnortingSound()
    {
        if (SnortingClip != null)
        {
        }
    }

    public void EnableCupInHand()
    {
        // The table cup only stops rendering and stays active, while the separate CupOfTea object
        // appears in hand.
        CupOnTable = GameObject.FindGameObjectWithTag("TeaCup");
        CupOnTable.GetComponent<MeshRenderer>().enabled = false;
        CupOfTea.SetActive(true);
    }

    public void AddMaskAfterHavingTea()
    {
        GetComponent<Animator>().SetBool("CupInHand", true);
    }

    public void DisableCupFromHand()
    {
        FindObjectOfType<HUD>().CupInHand.SetActive(false);
    }

    public void ThrowCup()
    {
        CupOfTea.transform.parent = null;
        // After unparenting, an impulse of fixed size 2 pushes the cup toward forceOnCupDiretion
        // whatever the distance. For example, a target 5 units along x gives (2, 0, 0). Gravity is
        // then turned on so the cup falls.
        CupOfTea.GetComponent<Rigidbody>().AddForce((forceOnCupDiretion.transform.position - CupOfTea.transform.position).normalized * 2f,ForceMode.Impulse);
        CupOfTea.GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Animator>().SetBool("CupInHand", false);
    }

    public void DisableSleepingBubbles()
    {
        SleepingParticle = GameObject.FindGameObjectWithTag("SleepingBubbles");
        SleepingParticle.SetActive(false);
    }

    public void SwellFingers()
    {
        // Each finger is switched on and pulses without end, as iTween scales it to (0.085, 0.035,
        // 0.1) and back over 0.4 seconds each way with sine easing.
        for(int i = 0; i < FingersAfterTrap.Length; i++)
        {
            FingersAfterTrap[i].SetActive(true);
            iTween.ScaleTo(FingersAfterTrap[i], iTween.Hash(
            "scale", new Vector3(0.085f, 0.035F, 0.1f),
            "time", 0.4F,
            "looptype", iTween.LoopType.pingPong,
            "easetype", iTween.EaseType.easeInOutSine
        ));

        }

    }

    IEnumerator AnimateFingers()
    {
        // Fingers are handled one after another: x and y go to 0, and z is set to 0.09, then to
        // 0.03 after 0.2 seconds. With a 0.4 second wait after each finger, n fingers take 0.6·n
        // seconds.
        for (int i = 0; i < FingersAfterTrap.Length; i++)
        {
            FingersAfterTrap[i].transform.localScale = new Vector3(0, 0, 0.09f);
            yield return new WaitForSeconds(0.2f);
            FingersAfterTrap[i].transform.localScale = new Vector3(0, 0, 0.03f);
            yield return new WaitForSeconds(0.4f);
        }
    }

    public void ShakeSecondaryCameraUpDown(float Camangle)
    {
    }

    void Start()
    {
        if(CentralVariables.GAME_TYPE == CentralVariables.gType.free && Constant.CurrEP != 3)
        {

        }
    }


    public void MakeAngerEyes()
    {
        l_eye.material = redEyes_Material;
        r_eye.material = redEyes_Material;
    }

    public void SteamFromEars()
    {
        steamFromEars.SetActive(true);
    }

    public void AngryFace()
    {
        GetComponent<Animator>().SetTrigger(EnemyAnimationController.Triggers.Angry);
    }

    public void PainOnFace()
    {
        GetComponent<Animator>().SetTrigger(EnemyAnimationController.Triggers.Pain);
    }

    public void FearOnFace()
    {
        GetComponent<Animator>().SetTrigger(EnemyAnimationController.Triggers.Fear);
    }

    public void ShockedFace()
    {
        GetComponent<Animator>().SetTrigger(EnemyAnimationController.Triggers.Shock);
    }

    public void EnableDustingCloth()
    {
        DustingCloth.SetActive(true);
    }

    public void DisableDustingCloth()
    {
        // The cloth is hidden only in episode 1, and in every other episode it stays visible.
        if(Constant.CurrEP == 1)
        {
            DustingCloth.SetActive(false);
        }
    }

}
