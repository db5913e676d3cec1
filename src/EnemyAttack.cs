using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
	public float timeBetweenAttacks = 0.5f;	//The time in seconds between each attack.
	public int attackDamage = 20;			//The amount of health taken away per attack.
	
	
	Animator anim;						//Reference to the animator component.
	GameObject player;					//Reference to the player GameObject.
	PlayerHealth playerHealth;			//Reference to the player's health.
	float timer;						//Timer for counting up to the next attack.
	
	
	void Awake ()
	{
		// Setting up the references.
		player = GameObject.FindGameObjectWithTag ("Player");
		playerHealth = player.GetComponent <PlayerHealth> ();
		anim = GetComponent <Animator> ();
	}
	
	
	void Update ()
	{
		// Add the time since Update was last called to the timer.
		timer += Time.deltaTime;
		
		// If the timer exceeds the time between attacks and the player is in range...
		if(timer >= timeBetweenAttacks && MoveToPlayer.playerInRange)
		{
			// ... attack.
			Attack ();
		}
		
		// If the player has zero or less health...
		if(playerHealth.currentHealth <= 0)
		{
			// ... tell the animator the player is dead.
			anim.SetTrigger ("PlayerDead");
		}
	}
	
	
	void Attack ()
	{
		// Reset the timer.
		timer = 0f;
		
		// If the player has health to lose...
		if(playerHealth.currentHealth > 0)
		{
			// ... damage the player.
			playerHealth.TakeDamage (attackDamage);
			
		}
		
	}
}
