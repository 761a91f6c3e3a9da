/*
 * Plays one of four interface clips through a single shared AudioSource. PlayOneShot lets a new
 * sound overlap one already playing instead of replacing it. Stop calls Stop on that same source.
 */
using UnityEngine;

public class AudioUiController : MonoBehaviour
{
    public AudioSource Source;
    public AudioClip BtnClip;
    public AudioClip BtnBubbleClip;
    public AudioClip BuildClip;
    public AudioClip PortalClip;

    public void BtnPlay()
    {
        Source.PlayOneShot(BtnClip);
    }

    public void BtnBubblePlay()
    {
        Source.PlayOneShot(BtnBubbleClip);
    }

    public void BuildPlay()
    {
        Source.PlayOneShot(BuildClip);
    }

    public void PortalPlay()
    {
        Source.PlayOneShot(PortalClip);
    }

    public void Stop()
    {
        Source.Stop();
    }
}
