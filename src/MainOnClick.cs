/*
 * Handles main-menu button clicks, telling the buttons apart by GameObject name; every click plays
 * the button sound first. The sound buttons save "Sound" to PlayerPrefs and swap which toggle is
 * visible, and Start restores that state from the saved value. The exit flow drives two animators
 * through Wait: one for the main panel and one for the exit panel.
 */
using UnityEngine;
using System.Collections;

public class MainOnClick : MonoBehaviour
{
    GameObject controll;
    GameObject soundOn;
    GameObject soundOff;
    SoundControll soundControll;
    HeyzapAdding objHayz;
    
    private Animator anim, anim1;

    void Start ()
    {
        controll = GameObject.FindGameObjectWithTag("controll");
        soundControll = controll.GetComponent<SoundControll>();


        objHayz = controll.GetComponent<HeyzapAdding>();
      
        anim = controll.GetComponent<MainMenuControll>().MainPanel.GetComponent<Animator>();
        anim1 = controll.GetComponent<MainMenuControll>().ExitPanel.GetComponent<Animator>();
        soundOn = controll.GetComponent<MainMenuControll>().SoundOn;
        soundOff = controll.GetComponent<MainMenuControll>().SoundOff;

        // A stored 1 shows the "off" button. btn_sound_on writes 1, so the visible toggle is the
        // one that reverses the current setting.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        else
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
    }

    void Update ()
    {

    }

    void OnClick()
    {
        soundControll.ButtnSound();

        if (gameObject.name == "btn_play")
        {
            MainMenuControll.LoadLevel("CharacterSelection");
        }

        else if (gameObject.name == "btn_sound_on")
        {
            print("s_on");
            PlayerPrefs.SetInt("Sound", 1);
            soundOn.SetActive(false);
            soundOff.SetActive(true);
        }

        else if (gameObject.name == "btn_sound_off")
        {
            print("s_off");
            PlayerPrefs.SetInt("Sound", 0);
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }

        else if (gameObject.name == "btn_more")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=GalmelixGames");
        }

        else if (gameObject.name == "btn_exit")
        {
            //Heyzap ads
            objHayz.showads();

            anim.SetBool("isHide", true);
            // After 2 s, Wait sets the main panel's "Show" bool to true and fires the exit panel's
            // "Show" trigger.
            StartCoroutine(Wait(2f, true, "Show"));
        }

        else if (gameObject.name == "btn_yes")
        {
            Application.Quit();
        }
        else if (gameObject.name == "btn_no")
        {
            anim1.SetTrigger("Hide"); 
            // After 0.5 s, Wait sets the main panel's "isHide" bool back to false and fires an
            // "isHide" trigger on the exit panel.
            StartCoroutine(Wait(0.5f, false, "isHide"));
        }
    }

    /// <summary>
    /// Applies one name to both animators, as a bool on the main panel and a trigger on the exit
    /// panel. Both controllers therefore need a parameter of that name.
    /// </summary>
    IEnumerator Wait(float time, bool bol, string triger = "")
    {
        yield return new WaitForSeconds(time);
        anim.SetBool(triger, bol);
        anim1.SetTrigger(triger);

    }
}
