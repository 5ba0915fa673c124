/*
 * Plays one of the patrol clips at this object's position at random intervals, but only while this
 * object is more than 2.5 units from Target.
 */
using UnityEngine;

public class RandomSounds : MonoBehaviour
{

    public AudioClip[] duringPatroling;
    float timeCounter = 0;
    float randomTime = 12;

    int randomMusic;

    public GameObject Target;

    void Update()
    {
        // Returning before the counter advances pauses the timer inside 2.5 units, so it resumes
        // rather than restarts once the target moves away.
        if (Vector3.Distance(this.gameObject.transform.position, Target.transform.position) <= 2.5f)
        {
            return;
        }
        if (timeCounter > randomTime)
        {
            // The first sound comes after 12 seconds, and each later gap is drawn between 6 and 18
            // seconds.
            randomTime = Random.Range(6f, 18f);
            timeCounter = 0;
            ChooseMusic();
        }
        timeCounter += Time.deltaTime;

    }
    void ChooseMusic()
    {

        randomMusic = Random.Range(0, 2);
        if (randomMusic == 0)
        {

            AudioSource.PlayClipAtPoint(duringPatroling[0], transform.position);
        }
        else if (randomMusic == 1)
        {

            AudioSource.PlayClipAtPoint(duringPatroling[1], transform.position);
        }
        else if (randomMusic == 2)
        {

            AudioSource.PlayClipAtPoint(duringPatroling[2], transform.position);
        }

    }
}
