/*
 * Slides the character-selection level popup in or out by playing named states on its Animator.
 * Start disables the animator so the popup stays still until the first SlideIn or SlideOut enables
 * it again. Each call looks up the animator again.
 */
using UnityEngine;

public class MenuSlide : MonoBehaviour
{
    GameObject control;
    Animator anim;

    void Start ()
    {
        control = GameObject.FindGameObjectWithTag("ControllAnimal");
        CharacterSelection cc = control.GetComponent<CharacterSelection>();

        anim = cc.levelPopup.GetComponent<Animator>();
        anim.enabled = false;
    }

    void Update ()
    {

    }

    public void SlideIn()
    {
        CharacterSelection cc = control.GetComponent<CharacterSelection>();
        anim = cc.levelPopup.GetComponent<Animator>();
        anim.enabled = true;
        anim.Play("LevelSlideIn");
    }

    public void SlideOut()
    {
        CharacterSelection cc = control.GetComponent<CharacterSelection>();
        anim = cc.levelPopup.GetComponent<Animator>();
        anim.enabled = true;
        anim.Play("LevelSlideOut"); ;
    }
}
