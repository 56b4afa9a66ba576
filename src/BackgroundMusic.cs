/*
 * Plays the track when the saved Music value is 0 and stops it when the value is 1. Once the track
 * plays, the object is kept alive across scene loads. isMusicPlaying acts as a latch so that each
 * change calls Play or Stop only once, not every frame.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{

    public AudioSource backMusic;

    // Use this for initialization
    void Start()
    {
        // A track kept from an earlier scene plays on, so a new copy removes itself.
        if (FindObjectsOfType<BackgroundMusic>().Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        // Setting the latch to match Music on the main menu makes the next Update apply the
        // setting again; for example, Music 1 sets the latch to 1, and the track stops.
        if (Application.loadedLevelName == "MainMenu")
        {
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                PlayerPrefs.SetInt("isMusicPlaying", 0);
            }

            if (PlayerPrefs.GetInt("Music") == 1)
            {
                PlayerPrefs.SetInt("isMusicPlaying", 1);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("Music") == 1 && PlayerPrefs.GetInt("isMusicPlaying") == 1)
        {
            backMusic.GetComponent<AudioSource>().Stop();
            PlayerPrefs.SetInt("isMusicPlaying", 0);
        }

        if (PlayerPrefs.GetInt("Music") == 0 && PlayerPrefs.GetInt("isMusicPlaying") == 0)
        {
            backMusic.GetComponent<AudioSource>().Play();
            DontDestroyOnLoad(gameObject);
            PlayerPrefs.SetInt("isMusicPlaying", 1);
        }
    }
}
