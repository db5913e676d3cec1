/*
 * Keeps the lock objects of a level-select screen in step with saved progress. Once started, it
 * checks every 0.2 seconds which of three options CharacterSelection currently focuses. For that
 * option it reads five PlayerPrefs integers, each deciding whether the next level's lock object is
 * shown. It works only through CharacterSelection's static currentFocus and the lock2 to lock6
 * objects on the CharacterSelection component of the same GameObject.
 */
using UnityEngine;

public class LockLevels : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The first check runs one second after Start and then every 0.2 seconds, so a focus
        // switch or newly saved progress shows within a fifth of a second; the string must match
        // the method name LevelLock.
        InvokeRepeating("LevelLock", 1f, 0.2f);
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Level N's key gates lock N+1: a stored 0, or a missing key since GetInt then returns 0,
    /// shows the lock, and any other value hides it. No key here gates a lock for level 1, and if
    /// currentFocus matches none of the three branches the locks keep their last state.
    /// </summary>
    void LevelLock()
    {
        // Looked up again on every call, so a CharacterSelection component must be on this
        // GameObject.
        CharacterSelection selection = GetComponent<CharacterSelection>();
        if (CharacterSelection.currentFocus == CharacterSelection.CurrentFocus.wolf)
        {
            // Example: M1_Level1 = 1 hides lock2, while 0 or no saved key shows it.
            if (PlayerPrefs.GetInt("M1_Level1") == 0)
            {
                selection.lock2.SetActive(true);
            }
            else
            {
                selection.lock2.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M1_Level2") == 0)
            {
                selection.lock3.SetActive(true);
            }
            else
            {
                selection.lock3.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M1_Level3") == 0)
            {
                selection.lock4.SetActive(true);
            }
            else
            {
                selection.lock4.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M1_Level4") == 0)
            {
                selection.lock5.SetActive(true);
            }
            else
            {
                selection.lock5.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M1_Level5") == 0)
            {
                selection.lock6.SetActive(true);
            }
            else
            {
                selection.lock6.SetActive(false);
            }
        }
        else if (CharacterSelection.currentFocus == CharacterSelection.CurrentFocus.bear)
        {
            if (PlayerPrefs.GetInt("M2_Level1") == 0)
            {
                selection.lock2.SetActive(true);
            }
            else
            {
                selection.lock2.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M2_Level2") == 0)
            {
                selection.lock3.SetActive(true);
            }
            else
            {
                selection.lock3.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M2_Level3") == 0)
            {
                selection.lock4.SetActive(true);
            }
            else
            {
                selection.lock4.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M2_Level4") == 0)
            {
                selection.lock5.SetActive(true);
            }
            else
            {
                selection.lock5.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M2_Level5") == 0)
            {
                selection.lock6.SetActive(true);
            }
            else
            {
                selection.lock6.SetActive(false);
            }
        }
        else if (CharacterSelection.currentFocus == CharacterSelection.CurrentFocus.lion)
        {
            if (PlayerPrefs.GetInt("M3_Level1") == 0)
            {
                selection.lock2.SetActive(true);
            }
            else
            {
                selection.lock2.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M3_Level2") == 0)
            {
                selection.lock3.SetActive(true);
            }
            else
            {
                selection.lock3.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M3_Level3") == 0)
            {
                selection.lock4.SetActive(true);
            }
            else
            {
                selection.lock4.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M3_Level4") == 0)
            {
                selection.lock5.SetActive(true);
            }
            else
            {
                selection.lock5.SetActive(false);
            }

            if (PlayerPrefs.GetInt("M3_Level5") == 0)
            {
                selection.lock6.SetActive(true);
            }
            else
            {
                selection.lock6.SetActive(false);
            }

        }     

    }

}
