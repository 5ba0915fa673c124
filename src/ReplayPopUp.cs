using UnityEngine;

public class ReplayPopUp : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OkPressed()
    {
        // Sent only to the other players, never to this client.
        CommonMethods.Call_RPC(GetComponent<PhotonView>().photonView, "ReplayConfirmationPopup", PhotonTargets.Others);
    }

    public void CancelPressed()
    {
        CommonMethods.Call_RPC(GetComponent<PhotonView>().photonView, "IsRematch", PhotonTargets.Others, false);
    }
}
