/*
 * Central audio hub, kept across scene loads. One-shot effects share efxSource, so a new effect
 * replaces the one playing. Footsteps and the trap alert each have their own source. PlaySound
 * maps SoundEfect values to the clip fields. The trap alert stops itself after TrapAlertTime
 * seconds.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour
{

    public static SoundManager instance = null;
    public AudioSource efxSource;
    public AudioSource FootStepSound;

    public AudioSource TrapAlertSource;
    public float TrapAlertTime = 5;
    public AudioClip buttonClick;
    public AudioClip FOOTSTEP;
    public AudioClip SCREAM;
    public AudioClip DOOR_OPEN;
    public AudioClip OPEN_DOOR;
    public AudioClip CLOSE_DOOR;
    public AudioClip HIDE;
    public AudioClip UNHIDE;
    public AudioClip GRAVESOUND;
    public AudioClip CARDCOLLECTION;
    public AudioClip DOORLOCK;
    public AudioClip RUNNING;
    public AudioClip UNLOCKINGWITHKEY;
    public AudioClip NEARNEIGHBOUR;
    public AudioClip STUNGUN;
    public AudioClip MISSTPIN;

    public float lowPitchRange = .95f;
    public float highPitchRange = 1.05f;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Overwriting the clip on the shared source cuts off any effect still playing there. Any pitch
    /// left by RandomizeSfx stays in effect.
    /// </summary>
    public void PlaySingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }
    public void PlayFootstep()
    {
        FootStepSound.Play();
    }
    /// <summary>
    /// These overloads play or stop a source the caller supplies, leaving efxSource untouched.
    /// </summary>
    public void PlaySingle(AudioSource source)
    {
        source.Play();
    }
    public void StopSingle(AudioSource source)
    {
        source.Stop();
    }

    /// <summary>
    /// The integer Random.Range excludes its upper bound, so the index stays inside the array; an
    /// empty array still gives index 0, and reading it throws. The float range includes both ends,
    /// for example 0.95 to 1.05.
    /// </summary>
    public void RandomizeSfx(params AudioClip[] clips)
    {
        int randomIndex = Random.Range(0, clips.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        efxSource.pitch = randomPitch;
        efxSource.clip = clips[randomIndex];
        efxSource.Play();
    }


    /// <summary>
    /// Only RUNNING is handled, by stopping the first AudioSource that GetComponent finds on this
    /// object; other values do nothing.
    /// </summary>
    public void StopSound(SoundEfect sound)
    {
        switch (sound)
        {
            case SoundEfect.RUNNING:
                GetComponent<AudioSource>().Stop();
                break;
        }

    }

    public void PlayTrapAlert()
    {
        // Cancelling the pending stop gives a retrigger a full TrapAlertTime from now rather than
        // the rest of the old timer.
        CancelInvoke("StopTrapAlert");
        TrapAlertSource.Play();
        // Invoke counts scaled time, so the alert keeps playing while Time.timeScale is 0.
        Invoke("StopTrapAlert", TrapAlertTime);

    }
    public void StopTrapAlert()
    {
        TrapAlertSource.Stop();
    }

    /// <summary>
    /// BREATH and TrapAlert have no case in PlaySound, so passing them plays nothing; the trap
    /// alert is played through PlayTrapAlert.
    /// </summary>
    public enum SoundEfect
    {
        CLICK,
        FOOTSTEP,
        DOOR_OPEN,
        SCREAM,
        OPEN_DOOR,
        CLOSE_DOOR,
        HIDE,
        UNHIDE,
        GRAVE_SOUND,
        CARD_COLLECTION,
        DOOR_LOCK,
        RUNNING,
        BREATH,
        UNLOCKING_WITH_KEY,
        STUN_GUN,
        MISST_PIN_REACTION,
        TrapAlert
    }

    /// <summary>
    /// Each case routes a clip field through PlaySingle on efxSource, except FOOTSTEP, which plays
    /// its own source. A clip field left unassigned gives nothing to play.
    /// </summary>
    public void PlaySound(SoundManager.SoundEfect sound)
    {
        switch (sound)
        {
            case SoundEfect.CLICK:
                {
                    PlaySingle(buttonClick);
                }
                break;
            case SoundEfect.FOOTSTEP:
                {
                    PlayFootstep();
                }


                break;
            case SoundEfect.SCREAM:
                {
                    PlaySingle(SCREAM);
                }

                break;
            case SoundEfect.DOOR_OPEN:
                {
                    PlaySingle(DOOR_OPEN);
                }
                break;
            case SoundEfect.OPEN_DOOR:
                {
                    PlaySingle(OPEN_DOOR);
                }
                break;
            case SoundEfect.CLOSE_DOOR:
                {
                    PlaySingle(CLOSE_DOOR);
                }
                break;
            case SoundEfect.HIDE:
                {
                    PlaySingle(HIDE);
                }
                break;
            case SoundEfect.UNHIDE:
                {
                    PlaySingle(UNHIDE);
                }
                break;
            case SoundEfect.GRAVE_SOUND:
                {
                    PlaySingle(GRAVESOUND);
                }
                break;
            case SoundEfect.CARD_COLLECTION:
                {
                    PlaySingle(CARDCOLLECTION);
                }
                break;
            case SoundEfect.DOOR_LOCK:
                {
                    PlaySingle(DOORLOCK);
                }
                break;
            case SoundEfect.RUNNING:
                {
                    PlaySingle(RUNNING);
                }
                break;
            case SoundEfect.UNLOCKING_WITH_KEY:
                {
                    PlaySingle(UNLOCKINGWITHKEY);
                }
                break;
            case SoundEfect.STUN_GUN:
                {
                    PlaySingle(STUNGUN);
                }
                break;
            case SoundEfect.MISST_PIN_REACTION:
                {
                    PlaySingle(MISSTPIN);
                }
                break;

        }
    }
}
