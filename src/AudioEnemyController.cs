/*
 * Plays the assigned hit clip once through the assigned AudioSource.
 */
using UnityEngine;

public class AudioEnemyController : MonoBehaviour
{
    public AudioSource Source;
    public AudioClip HitClip;

    public void HitPlay()
    {
        Source.PlayOneShot(HitClip);
    }
}
