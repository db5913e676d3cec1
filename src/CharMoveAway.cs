/*
 * When added or enabled on a selection-screen animal, it removes CharMove so the arrival logic no
 * longer runs, fires the tag's shoot reaction, and sends the animal running to pointB at speed 12.
 */
using UnityEngine;

public class CharMoveAway : MonoBehaviour 
{
	GameObject controll;	
	NavMeshAgent navAgent;
	Animator anim;

	void Start () 
	{
		controll = GameObject.FindGameObjectWithTag ("ControllAnimal");
		navAgent = gameObject.GetComponent<NavMeshAgent> ();
		anim = gameObject.GetComponent<Animator> ();
		Destroy(gameObject.GetComponent<CharMove>());

		if (gameObject.tag == "wolf") 
		{
			anim.SetTrigger ("Shoot1");
		}
		if (gameObject.tag == "bear") 
		{
			anim.SetTrigger ("Shoot");
			anim.SetBool ("isSight", true);
		}

		if (gameObject.tag == "lion") 
		{
			anim.SetTrigger ("Shoot");
			anim.SetBool ("isSight", true);
		}

		navAgent.destination = controll.GetComponent<CharacterSelection> ().pointB.transform.position;
		navAgent.speed = 12;
	}

	void Update () 
	{
	}
}
