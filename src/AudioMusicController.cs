using UnityEngine;

/// <summary>
/// While isFadeOut is set, the music's volume falls by one per second down to 0.
/// </summary>
public class AudioMusicController : MonoBehaviour
{
    public AudioSource Music;
    public bool isFadeOut;

    void Update()
    {
        if (isFadeOut)
            Music.volume = Mathf.Clamp01(Music.volume - Time.deltaTime);
    }
}
