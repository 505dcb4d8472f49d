/*
 * Plays the game's sound effects only while the "soundKey" preference is 0; any other value mutes
 * them. Start publishes the instance in the static Static field that other scripts call through,
 * so the field stays null until Start has run. Bottle hits go through a pair of sources, and the
 * other clips use this object's AudioSource.
 */
using UnityEngine;
using Stopwatch = System.Diagnostics.Stopwatch;

public class SoundController : MonoBehaviour
{
    public AudioClip clickSound;
    public AudioClip BottleShoot;
    public AudioClip SpclBottleShoot;
    public AudioClip GunShoot;
    public static SoundController Static;
    /// <summary>
    /// This needs at least two entries. While the first source is playing, a hit sound starts on
    /// the second.
    /// </summary>
    public AudioSource[] audioSources;
    public GameObject BgSoundsObj;
    void Start ()
    {

        Static = this;
	}
    void Update()
    {
    }
    public void Playbottleshoot()
    {
        if (PlayerPrefs.GetInt("soundKey") == 0)
        {
            switchAudioSources(BottleShoot);
        }
    }
    public void PlayClickSound()
    {
        if (PlayerPrefs.GetInt("soundKey") == 0)
        {
            // Clicks, special-bottle and gun sounds use the AudioSource on this object.
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
    }
    public void playSpclbottleShoot()
    {
        if (PlayerPrefs.GetInt("soundKey") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(SpclBottleShoot);
        }
    }
    public void playgunshot()
    {
        if (PlayerPrefs.GetInt("soundKey") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(GunShoot);
        }
    }
    private void switchAudioSources(AudioClip clip)
    {
        if (audioSources[0].isPlaying)
        {
            audioSources[1].PlayOneShot(clip);
        }
        else
        {
            audioSources[0].PlayOneShot(clip);
        }
    }
}
