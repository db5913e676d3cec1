/*
 * From 1 s after Start and every 0.2 s after that, shows or hides CharacterSelection's lock sprite
 * for the focused character. The wolf is always open, the bear needs "M1" to be non-zero and the
 * lion needs "M2". LevelController sets those keys when the previous character completes level
 * six.
 */
using UnityEngine;

public class LockCharactors : MonoBehaviour
{
    GameObject control;

    void Start ()
    {
        control = GameObject.FindGameObjectWithTag("ControllAnimal");

        InvokeRepeating("LockCheck", 1f, 0.2f);
    }

    void Update ()
    {

    }

    void LockCheck()
    {
        CharacterSelection cc = control.GetComponent<CharacterSelection>();

        switch (CharacterSelection.currentFocus)
        {
            case CharacterSelection.CurrentFocus.wolf:
                    cc.lockSprite.SetActive(false);

                break;
            case CharacterSelection.CurrentFocus.bear:
                // A missing key reads as 0, so the bear stays locked until the wolf clears level
                // six.
                if (PlayerPrefs.GetInt("M1") == 0)
                {
                    cc.lockSprite.SetActive(true);
                }
                else
                {
                    cc.lockSprite.SetActive(false);
                }

                break;
            case CharacterSelection.CurrentFocus.lion:
                if (PlayerPrefs.GetInt("M2") == 0)
                {
                    cc.lockSprite.SetActive(true);
                }
                else
                {
                    cc.lockSprite.SetActive(false);
                }

                break;
        }
    }
}
