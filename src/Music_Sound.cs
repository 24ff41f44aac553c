/*
 * Keeps the music and sound-effect settings in the PlayerPrefs keys "Music" and "Sound", where 1
 * is on and any other value is off. Start applies them and the two public toggle methods change
 * them. Music is silenced by setting the AudioSource volume to 0. Sound effects are silenced by
 * deactivating every GameObject in Sounds. Each change updates ActMusic or ActSound and then calls
 * TrueFalseObj to swap the icon objects in MusicObj or SoundObj. TrueFalseObj reads those flags,
 * so each flag must be set before that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Music_Sound : MonoBehaviour {

    public bool ActMusic;
    public bool ActSound;
    public AudioSource Music;
    public GameObject[] Sounds;
    public GameObject[] MusicObj, SoundObj;



    private void Start()
    {
        // First run is detected from the "Music" key alone; when it is missing, both settings are
        // created as on.
        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Sound", 1);
            ActMusic = true;
            ActSound = true;
            TrueFalseObj(MusicObj);
            TrueFalseObj(SoundObj);
            Music.volume = 1;
            for (int i = 0; i < Sounds.Length; i++)
            {
                Sounds[i].SetActive(true);
            }
        }
        else
        {
            // Once the keys exist, a missing Music or Sounds reference skips that setting instead
            // of failing.
            if(Music != null)
            {
                if (PlayerPrefs.GetInt("Music") == 1)
                {
                    ActMusic = true;
                    Music.volume = 1;
                    TrueFalseObj(MusicObj);
                }
                else
                {
                    ActMusic = false;
                    Music.volume = 0;
                    TrueFalseObj(MusicObj);
                }
            }
            if(Sounds != null)
            {
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    ActSound = true;
                    for (int i = 0; i < Sounds.Length; i++)
                    {
                        Sounds[i].SetActive(true);
                      
                    }
                    TrueFalseObj(SoundObj);
                }
                else
                {
                    ActSound = false;
                    for (int i = 0; i < Sounds.Length; i++)
                    {
                        Sounds[i].SetActive(false);

                    }
                    TrueFalseObj(SoundObj);
                }
            }
        } 
    }

    /// <summary>
    /// Flips the music flag, the volume and the icons, then saves the new state as 0 or 1.
    /// </summary>
    public void ActiveMusic()
    {
        if (ActMusic)
        {
            ActMusic = false;
            Music.volume = 0;
            TrueFalseObj(MusicObj);
            PlayerPrefs.SetInt("Music", 0);
        }
        else
        {
            ActMusic = true;
            Music.volume = 1;
            TrueFalseObj(MusicObj);
            PlayerPrefs.SetInt("Music", 1);
        }
    }

    public void ActiveSound()
    {
        if (ActSound)
        {
            ActSound = false;
            for (int i = 0; i < Sounds.Length; i++)
            {
                Sounds[i].SetActive(false);
            }
            TrueFalseObj(SoundObj);
            PlayerPrefs.SetInt("Sound", 0);


        }
        else
        {
            ActSound = true;
            for (int i = 0; i < Sounds.Length; i++)
            {
                Sounds[i].SetActive(true);
            }
            TrueFalseObj(SoundObj);
            PlayerPrefs.SetInt("Sound", 1);
        }
    }

    /// <summary>
    /// The array needs at least three elements. It is matched by reference against MusicObj to pick
    /// ActMusic, and any other array uses ActSound. When the setting is on, element 2 is shown and
    /// elements 0 and 1 are hidden; when it is off, the reverse.
    /// </summary>
    public void TrueFalseObj(GameObject[] GO){

        if (GO == MusicObj)
            if (ActMusic)
            {
                GO[0].SetActive(false);
                GO[1].SetActive(false);
                GO[2].SetActive(true);
            }
            else
            {
                GO[0].SetActive(true);
                GO[1].SetActive(true);
                GO[2].SetActive(false);
            }
        else
            if (ActSound)
        {
            GO[0].SetActive(false);
            GO[1].SetActive(false);
            GO[2].SetActive(true);
        }
        else
        {
            GO[0].SetActive(true);
            GO[1].SetActive(true);
            GO[2].SetActive(false);
        }
    }

}
