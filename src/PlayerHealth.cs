using UnityEngine;

/// <summary>
/// Tracks player health, shows a damage overlay after a hit and plays the death clip when health
/// runs out. isDead is static, so other scripts read it without a reference.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public int startingHealth = 100;
    public int currentHealth;
    public GameObject damageImage;
    public AudioClip deathClip;
    Animator anim;
    AudioSource playerAudio;
    public static bool isDead;
    bool damaged;

    void Awake()
    {
        playerAudio = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        currentHealth = startingHealth;
        damageImage.SetActive(false);
        isDead = false;
    }

    void Start()
    {
        currentHealth = startingHealth;
    }


    void Update()
    {

        if (damaged)
        {
            damageImage.SetActive(true);

        }
        else
        {
            damageImage.SetActive(false);
        }
        // Cleared every frame, so the overlay shows only on the frame after a TakeDamage call.
        damaged = false;


    }

    public void TakeDamage(int amount)
    {
        damaged = true;

        currentHealth -= amount;

        playerAudio.Play();

        // The !isDead test makes Death and the Died trigger run once, even as later hits keep
        // lowering health.
        if (currentHealth <= 0 && !isDead)
        {
            Death();
            anim.SetTrigger("Died");
        }

    }

    void Death()
    {
        isDead = true;
        damaged = false;
        playerAudio.clip = deathClip;

        // GetInt returns 0 for a missing key, so the clip plays unless Sound was saved as nonzero.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            playerAudio.Play();
        }
    }
}
