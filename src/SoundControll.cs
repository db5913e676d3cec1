using UnityEngine;

/// <summary>
/// Holds the animal and button clips and plays them on this object's AudioSource when the saved
/// Sound setting is 0.
/// </summary>
public class SoundControll : MonoBehaviour
{

    public AudioClip wolfRoarSound;
    public AudioClip bearRoarSound;
    public AudioClip lionRoarSound;

    public AudioClip wolfAttackSound;
    public AudioClip bearAttackSound;
    public AudioClip lionAttackSound;

    public AudioClip wolfDeathSound;
    public AudioClip bearDeathSound;
    public AudioClip lionDeathSound;

    public AudioClip btnSound;

    AudioSource audioo;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Assigning the clip and calling Play replaces whatever that source was playing, so a new
    /// animal sound cuts off the previous one.
    /// </summary>
    public void AnimalSound(AudioClip clipp)
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource animalAudio = GetComponent<AudioSource>();
            animalAudio.clip = clipp;
            animalAudio.Play();
        }
    }

    public void ButtnSound()
    {
        audioo = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // PlayOneShot plays the click over the current clip instead of replacing it.
            audioo.PlayOneShot(btnSound);
        }
    }


}
