/*
 * Keeps an Animator's integer State parameter in step with an animation enum and sends each state
 * change to other networked copies by RPC, where the receiving copy also switches a running sound
 * on or off.
 */
using UnityEngine;

public class AnimController : MonoBehaviour {
	public Animator mAnimator;
	public enum AnimState {
		IDLE,
		WALK,
		RUN,
		SIT,
		ATTACK,
		DIE
	}
	private AnimState prevAnim;
	private AnimState currAnim;

	public GameObject runAudio;

	void Start () {
		
	}

	void Update () {
		
	}

	/// <summary>
	/// A SIT to IDLE request is dropped. The RPC goes out only when the state changes, but the
	/// local Animator is set on every call.
	/// </summary>
	public void setAnim(AnimState pAnim){
		if (currAnim == AnimState.SIT && pAnim == AnimState.IDLE)
			return;
		
		if(currAnim != pAnim){
			prevAnim = currAnim;
			currAnim = pAnim;
			CommonMethods.Call_RPC(GetComponent<PhotonView>().photonView,"ChangeAnimation",PhotonTargets.Others,(int)pAnim);
		}


		mAnimator.SetInteger("State",(int)pAnim);
	}

	[PunRPC]
	void ChangeAnimation(int pAnimState){
		mAnimator.SetInteger ("State", pAnimState);
		if (pAnimState == (int)AnimState.RUN)
			runAudio.SetActive (true);
		else
			runAudio.SetActive (false);
	}
}
