/*
 * Drives an animal spawned on the selection screen: it walks toward the scene's destination point,
 * stops in an idle pose, and plays its roar once per roar animation. Start picks the behaviour
 * from the object's tag (wolf, bear or lion), takes the NavMesh destination from
 * CharacterSelection, and schedules GoDestination every 0.2 s plus a tag-specific sound poll every
 * 0.5 s. The once flag keeps the stop from being applied again, and playOnce keeps each roar from
 * repeating.
 */
using UnityEngine;

public class CharMove : MonoBehaviour 
{
	GameObject controll;
	SoundControll soundCont;
	Animator anim;
	NavMeshAgent navAgent;
	bool once;
	bool playOnce;
	int random;//for bear idle

	void Start () 
	{
		once = false;
		// Integer Range excludes its upper bound, so random is 1 or 2; GoDestination later picks
		// the bear's 4-leg idle on 1 and its 2-leg idle on 2.
		random = UnityEngine.Random.Range(1,3);

		controll = GameObject.FindGameObjectWithTag ("ControllAnimal");
		soundCont = controll.GetComponent <SoundControll> ();
		anim = gameObject.GetComponent<Animator> ();
		navAgent = gameObject.GetComponent<NavMeshAgent> ();

		if (gameObject.tag == "wolf") 
		{
			anim.SetBool ("isWalk", true);
			InvokeRepeating ("WolfSound", 2f, 0.5f);
		}

		if (gameObject.tag == "bear") 
		{
			anim.SetBool ("isWalk", true);
			InvokeRepeating ("BearSound", 2f, 0.5f);
		}

		if (gameObject.tag == "lion") 
		{
			anim.SetBool ("isWalk", true);
			InvokeRepeating ("LionSound", 2f, 0.5f);
		}

		// The destination is set once here; GoDestination only watches for arrival and never
		// changes it.
		navAgent.destination = controll.GetComponent<CharacterSelection> ().pointDesti.transform.position;
		InvokeRepeating ("GoDestination", 1f, 0.2f);
	}

	void Update () 
	{
	}

	void GoDestination()
	{
		// This is polled by InvokeRepeating rather than Update; once latches after the first
		// arrival, so the speed and animator changes happen a single time.
		if (!once && navAgent.remainingDistance <= navAgent.stoppingDistance) 
		{
			navAgent.speed = 0;
			if (gameObject.tag == "wolf") 
			{
				anim.SetBool ("isStop", true);
				anim.SetBool ("isWalk", false);
			}

			if (gameObject.tag == "bear") 
			{
				anim.SetBool ("isStop", true);
				anim.SetBool ("isWalk", false);

				switch (random) 
				{
				case 1:
					anim.SetBool ("is4Legs", true);
					break;
				case 2:
					anim.SetBool ("is2Legs", true);
					break;
				}
			}

			if (gameObject.tag == "lion") 
			{
				anim.SetBool ("isWalk", false);
			}

			once = true;
		}
	}

	void WolfSound()
	{
		AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo (0);

		//wolf sound
		if (currentBaseState.nameHash == Animator.StringToHash ("Base Layer.howl")) 
		{
			// playOnce is set after one roar and cleared only when the animator reaches the idle
			// state, so the clip plays once per roar cycle rather than on every 0.5 s poll.
			if (!playOnce) 
			{
				soundCont.AnimalSound (soundCont.wolfRoarSound);
				playOnce = true;
			}
		} 
		else if (currentBaseState.nameHash == Animator.StringToHash ("Base Layer.idleLookAround")) 
		{
			playOnce = false;
		}
	}

	void BearSound()
	{
		AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo (0);

		//bear sound
		if (currentBaseState.nameHash == Animator.StringToHash ("Base Layer.4LegsRoar") || currentBaseState.nameHash == Animator.StringToHash ("Base Layer.2LegsRoar")) 
		{
			// Either roar state counts, because the bear may be in its 4-leg or 2-leg pose.
			if (!playOnce) 
			{
				soundCont.AnimalSound (soundCont.bearRoarSound);
				playOnce = true;
			}
		} 

		else if (currentBaseState.nameHash == Animator.StringToHash ("Base Layer.idle4Legs") || currentBaseState.nameHash == Animator.StringToHash ("Base Layer.idle2Legs")) 
		{
			playOnce = false;
		}
	}

	void LionSound()
	{
		AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo (0);

		//lion sound
		if (currentBaseState.nameHash == Animator.StringToHash ("Base Layer.Roar")) 
		{
			if (!playOnce) 
			{
				soundCont.AnimalSound (soundCont.lionRoarSound);
				playOnce = true;
			}
		} 
		else if (currentBaseState.nameHash == Animator.StringToHash ("Base Layer.Idle")) 
		{
			playOnce = false;
		}
	}
}
