using UnityEngine;

public class ActiveBurnPizza : MonoBehaviour {
    public GameObject FinePizza;
    public GameObject BurnedPizza;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

    }    
    /// <summary>
    /// Runs on every enable, so re-enabling burns the pizza again after one second.
    /// </summary>
    void OnEnable()
    {
        Invoke("BurnPizza", 1f);
    }

    /// <summary>
    /// Fine and burned pizzas are swapped, never both shown after this.
    /// </summary>
    void BurnPizza()
    {
        FinePizza.SetActive(false);
        BurnedPizza.SetActive(true);
    }


}
