/*
 * Handles clicks on the level-select buttons, telling them apart by GameObject name. Level one
 * always opens. Levels two to six open only when PlayerPrefs shows that the focused character
 * finished the level before; LevelController.UnlockPref writes those keys. On success the click
 * plays the button sound, stores the chosen level in the static currentLevelNo and loads the
 * "GamePlay" scene, where LevelController reads it. A locked level does nothing at all, not even
 * the sound.
 */
using UnityEngine;

public class LevelOnClick : MonoBehaviour
{
    /// <summary>
    /// Static so the value survives loading "GamePlay". It is 0 until a button sets it.
    /// </summary>
    public static int currentLevelNo;

    GameObject control;

    void Start()
    {
        // Found once by the "ControllAnimal" tag. OnClick dereferences it, so clicks need this
        // object in the scene.
        control = GameObject.FindGameObjectWithTag("ControllAnimal");
    }

    void Update()
    {
    }

    void OnClick()
    {
        // The component is looked up on every click rather than cached.
        CharacterSelection cc = control.GetComponent<CharacterSelection>();

        // Dispatch depends on the exact button object names, so renaming a button in the scene
        // disconnects it.
        if (name == "btn_level_one")
        {
            cc.ButtonSound();
            currentLevelNo = 1;
            MainMenuControll.LoadLevel("GamePlay");
        }

        else if (name == "btn_level_two")
        {
            // Level N checks the previous level's key for the focused character. For example, the
            // bear on btn_level_four checks "M2_Level3". A focus value outside the three cases
            // matches nothing, so the click is ignored.
            switch (CharacterSelection.currentFocus)
            {
                case CharacterSelection.CurrentFocus.wolf:
                    // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install every
                    // level after the first stays closed.
                    if (PlayerPrefs.GetInt("M1_Level1") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 2;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.bear:
                    if (PlayerPrefs.GetInt("M2_Level1") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 2;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.lion:
                    if (PlayerPrefs.GetInt("M3_Level1") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 2;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
            }
        }

        else if (name == "btn_level_three")
        {
            switch (CharacterSelection.currentFocus)
            {
                case CharacterSelection.CurrentFocus.wolf:
                    if (PlayerPrefs.GetInt("M1_Level2") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 3;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.bear:
                    if (PlayerPrefs.GetInt("M2_Level2") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 3;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.lion:
                    if (PlayerPrefs.GetInt("M3_Level2") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 3;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
            }
        }

        else if (name == "btn_level_four")
        {
            switch (CharacterSelection.currentFocus)
            {
                case CharacterSelection.CurrentFocus.wolf:
                    if (PlayerPrefs.GetInt("M1_Level3") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 4;
                        MainMenuControll.LoadLevel("GamePlay");
                    }
                    break;

                case CharacterSelection.CurrentFocus.bear:
                    if (PlayerPrefs.GetInt("M2_Level3") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 4;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.lion:
                    if (PlayerPrefs.GetInt("M3_Level3") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 4;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
            }
        }

        else if (name == "btn_level_five")
        {
            switch (CharacterSelection.currentFocus)
            {
                case CharacterSelection.CurrentFocus.wolf:
                    if (PlayerPrefs.GetInt("M1_Level4") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 5;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.bear:
                    if (PlayerPrefs.GetInt("M2_Level4") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 5;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.lion:
                    if (PlayerPrefs.GetInt("M3_Level4") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 5;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
            }
        }

        else if (name == "btn_level_six")
        {
            // Level six needs level five for the same character. Completing six then sets the
            // character key that unlocks the next animal.
            switch (CharacterSelection.currentFocus)
            {
                case CharacterSelection.CurrentFocus.wolf:
                    if (PlayerPrefs.GetInt("M1_Level5") == 1)
                            {
                        cc.ButtonSound();
                        currentLevelNo = 6;
                        MainMenuControll.LoadLevel("GamePlay");
                    }


                    break;
                case CharacterSelection.CurrentFocus.bear:
                    if (PlayerPrefs.GetInt("M2_Level5") == 1)
                    {
                        cc.ButtonSound();
                        currentLevelNo = 6;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
                case CharacterSelection.CurrentFocus.lion:
                    if (PlayerPrefs.GetInt("M3_Level5") == 1)
                            {
                        cc.ButtonSound();
                        currentLevelNo = 6;
                        MainMenuControll.LoadLevel("GamePlay");
                    }

                    break;
            }
        }
    }
}
