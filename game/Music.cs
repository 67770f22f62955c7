/*
 * Static helpers that play single sounds, or pause and resume every AudioSource in the scene. Each
 * one first reads the boolean stored under the "music" key through PlayerPrefsX. It acts only when
 * that value reads false and does nothing otherwise. Callers pass GameObjects whose attached audio
 * source is played.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public static void playBackgroundMusic(GameObject music)
    {
        bool muted = PlayerPrefsX.GetBool("music");
        if (!muted)
        {
            music.audio.Play();

        }
    }

    public static void playButtonSound(GameObject btnClick)
    {
        bool muted = PlayerPrefsX.GetBool("music");
        if (!muted)
        {
            btnClick.audio.Play();

        }
    }

    public static void playSound(GameObject sound)
    {
        bool muted = PlayerPrefsX.GetBool("music");
        if (!muted)
        {
            sound.audio.Play();

        }
    }

    public static void disableAllSounds()
    {
        bool muted = PlayerPrefsX.GetBool("music");
        if(!muted)
        {
            // FindObjectsOfType skips inactive objects, so sources on them are neither paused here
            // nor resumed later.
            AudioSource[] arr = FindObjectsOfType<AudioSource>();
            for(int i = 0; i < arr.Length; i++)
            {
                arr[i].Pause();
            }
        }
    }

    public static void enableAllSounds()
    {
        bool muted = PlayerPrefsX.GetBool("music");
        if(!muted)
        {
            AudioSource[] arr = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < arr.Length; i++)
            {
                // Resumes only what Pause stopped, from where it stopped; silent sources stay silent.
                arr[i].UnPause();
            }
        }
    }
}
