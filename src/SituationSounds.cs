/*
 * Plays the enemy character's situational voice lines through two paths. Most clips go through the
 * Salsa3D component on the object tagged as the enemy, which is looked up in Start, so those
 * methods fail if they are called before Start. Fear shouts and snoring go straight to
 * mAudioSource instead. Before most Salsa lines, and the scream, the HUD's LowerTheBgSound
 * coroutine is started to lower the background audio.
 */
using CrazyMinnow.SALSA;
using UnityEngine;


public class SituationSounds : MonoBehaviour
{
    Salsa3D salsaReference;

    public AudioSource mAudioSource;
    public AudioClip pinReaction;
    public AudioClip shoutBeforeLeave;
    public AudioClip shoutInFear;
    public AudioClip shoutInFear2;
    public AudioClip snoring;
    public AudioClip missTScreem;
    public AudioClip animalTrap;
    public AudioClip animalTrapAfter;
    public AudioClip mouseTrap;
    public AudioClip mouseTrapAfter;
    public AudioClip angerDialogue;
    public AudioClip screamSound;

    void Start()
    {
        // Only the first object found with the enemy tag is used, and it must carry a Salsa3D
        // component.
        salsaReference = GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<Salsa3D>();
    }
    public void playPinReaction()
    {
        salsaReference.SetAudioClip(pinReaction);
        salsaReference.Play();
    }

    public void ShoutBeforeleave()
    {
        // The coroutine runs on this component, not on the HUD, so deactivating this object stops
        // it.
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
        salsaReference.SetAudioClip(shoutBeforeLeave);
        salsaReference.Play();
    }

    public void ShoutInFear()
    {

        // Assigning the clip and calling Play replaces whatever mAudioSource was playing, so one
        // fear shout or the snoring cuts off the others.
        mAudioSource.clip = shoutInFear;
        mAudioSource.Play();
    }
    public void ShoutInFear2()
    {

        mAudioSource.clip = shoutInFear2;
        mAudioSource.Play();
    }
    public void Snoring()
    {

        mAudioSource.clip = snoring;
        mAudioSource.Play();
    }

    public void MissTScreem()
    {
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
        salsaReference.SetAudioClip(missTScreem);
        salsaReference.Play();
    }
    public void AnimalTrap()
    {
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
        salsaReference.SetAudioClip(animalTrap);
        salsaReference.Play();
    }
    public void AnimalTrapAfter()
    {
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
        salsaReference.SetAudioClip(animalTrapAfter);
        salsaReference.Play();
    }
    public void MouseTrap()
    {
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
        salsaReference.SetAudioClip(mouseTrap);
        salsaReference.Play();
    }
    public void MouseTrapAfter()
    {
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
        salsaReference.SetAudioClip(mouseTrapAfter);
        salsaReference.Play();
    }
    public void AngerSound()
    {
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
        salsaReference.SetAudioClip(angerDialogue);
        salsaReference.Play();
    }
    public void ScreamSound()
    {
        // Setting animator layer 1 to zero weight turns that layer off before the scream. The
        // scream itself goes through SoundManager's shared effects source, not Salsa3D.
        this.GetComponent<Animator>().SetLayerWeight(1, 0);
        GameObject.FindObjectOfType<SoundManager>().PlaySingle(screamSound);
        StartCoroutine(GameObject.FindObjectOfType<HUD>().LowerTheBgSound());
    }
}
