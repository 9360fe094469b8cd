/*
 * Plays looping background music and one-shot sound effects through the AudioSource reached by
 * this GameObject's legacy audio property.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioClip BackgroundMusic;
    /// <summary>
    /// Needs at least two clips: index 0 is played as the hit sound and index 1 as the miss sound.
    /// </summary>
    public AudioClip[] Audios;
    
    void Start()
    {
    
    }
    void Update()
    {

    }

    public void playMainSound(){
        audio.clip = BackgroundMusic;
        audio.loop = true;
        audio.Play();
    }

    public void playHitSound(){
        audio.PlayOneShot(Audios[0]);
    }

    public void StopMainSound(){
        audio.loop = false;
        audio.Stop();
    }
    public void playMissSound()
    {
        audio.PlayOneShot(Audios[1]);
    }
}
