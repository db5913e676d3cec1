using UnityEngine;
using System.Collections;

public class BearPatrolAI : MonoBehaviour
{
	GameObject gameControll;			//for Controller script refrence
	NavMeshAgent navAgent;				//for agger movement	
	public int navSpeed;				//for agent speed
	int destiPoint = 0;			//for destination point
	bool once;							//repetation of code once	
	bool playOnce;						//for playing sound once
	bool firstTime;						//for posibility

	GameObject latestPosition;			//for paterol position
	SoundControll soundCont;			//for sound

	float distance;						//for raycasting
	int random;							//for idle animation
	Animator anim;						//for Animator

	//method for initilzation
	void Start()
	{
		once = false;					//init once
		firstTime = false;				//init firsttime

		gameControll = GameObject.Find ("GameControll");	//refrence game controll
		soundCont = gameControll.GetComponent<SoundControll> ();//controll script refrence
		navAgent = GetComponent<NavMeshAgent> ();		//controll nav agent
		anim = GetComponent<Animator> ();				//init animator
		navAgent.autoBraking = true;

		random = UnityEngine.Random.Range(1,7);		//random
		print(random);									//print random

		//switch for random animation selecting
		switch (random) {
		case 1:
		case 3:
		case 5:
			if(!anim.GetBool("is4Legs"))
			{
				anim.SetBool ("is4Legs", true);			//is4legs true
			}
			break;
		case 2:
		case 4:
		case 6:
			if(!anim.GetBool("is2Legs"))
			{
				anim.SetBool ("is2Legs", true);			//is2legs true
			}
			break;
		}

		StartCoroutine (Wait (10f));					//start coroutine

		InvokeRepeating ("GoNext", 11f, 1f);			//invoke repeating
		InvokeRepeating ("BearRoarSound", 1f, 0.5f);	//bear sound
	}

	void Update ()
	{
	}

	//method for controlling nav agent movement
	void GoNextDestination()
	{	
		gameObject.GetComponent<NavMeshAgent> ().speed = UnityEngine.Random.Range (2, 5);	//set speed randomly
		anim.SetBool ("isWalk", true);						//walking true
		anim.SetBool ("isStop", false);						//idle false

		GameController controller = gameControll.GetComponent<GameController> ();		//controller

		if (controller.patrolPoints.Length == 0)				//no points run   
		{
			return;
		}

		navAgent.destination = controller.patrolPoints [UnityEngine.Random.Range(0, controller.patrolPoints.Length)].transform.position;		//give destination to nav agent

		//reset point incrementer
		destiPoint = (destiPoint + 1) % controller.patrolPoints.Length;
	}//finishing

	//wait time 
	IEnumerator Wait(float time)											
	{
		yield return new WaitForSeconds (time);
		GoNextDestination ();
		once = false;
		firstTime = true;
		playOnce = false;
	}//finishing

	//method for controlling moving 
	void GoNext()
	{
		//condition for if nav agent is near to destination
		if (navAgent.remainingDistance <= navAgent.stoppingDistance && !once) 
		{
			print(navAgent.remainingDistance);
			once = true;
			anim.SetBool ("isStop", true);					//idle true
			anim.SetBool ("isWalk", false);					//walking false
			gameObject.GetComponent<NavMeshAgent> ().speed = 0;	//agent speed zero

			if(once)
			{
				random = UnityEngine.Random.Range(1,7);		//random
				print("r2"+random);								///print random
				
				//switch for random animation selecting
				switch (random) {
				case 1:
				case 3:
				case 5:
					if(anim.GetBool("is2Legs"))
					{
						anim.SetBool ("is2Legs", false);			//is2legs false
					}

					if(!anim.GetBool("is4Legs"))
					{
						anim.SetBool ("is4Legs", true);			//is4legs true
					}
					break;
				case 2:
				case 4:
				case 6:

					if(anim.GetBool("is4Legs"))
					{
						anim.SetBool ("is4Legs", false);			//is4legs false
					}

					if(!anim.GetBool("is2Legs"))
					{
						anim.SetBool ("is2Legs", true);			//is2legs true
					}
					break;
				}
			}

			StartCoroutine (Wait (10f));
		}
	}

	void BearRoarSound()
	{
		AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
			
		if (currentBaseState.nameHash == Animator.StringToHash ("Base Layer.4LegsRoar") || currentBaseState.nameHash == Animator.StringToHash ("Base Layer.2LegsRoar")) 
		{
				if (!playOnce) 
				{
					soundCont.AnimalSound (soundCont.bearRoarSound);
					playOnce = true;
				}
		}
	}
}
