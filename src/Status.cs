/*
 * Tracks an animal's hit points and reacts to damage. A survivable hit from the three-argument
 * ApplyDamage makes the animal flinch and pauses its NavMeshAgent. The hit that brings hp to zero
 * or below calls Dead, which stops the agent, removes movement scripts, triggers a death animation
 * and sound, counts the kill and destroys the object after three seconds. Start must run before
 * any damage arrives, because it caches the Animator and the SoundControll found on the
 * GameControll-tagged object. CopyTransformsRecurse copies a pose from one transform tree onto
 * another.
 */
using UnityEngine;

public class Status : MonoBehaviour {

	public GameObject[]	deadbody;
	/// <summary>
	/// Once hp is at or below zero, both ApplyDamage overloads return at once, so a kill through
	/// them reaches Dead only once.
	/// </summary>
	public int			hp = 100;
	private GameObject animalHandler;
	private GameObject controll;
	private SoundControll soundCont;
	public AudioClip[] hitsound;
	private Vector3 velocityDamage;
	
	void Start () {
		animalHandler = GameObject.Find("AnimalHandler");
		controll = GameObject.FindGameObjectWithTag("GameControll");
		soundCont = controll.GetComponent<SoundControll>();
		anim = gameObject.GetComponent<Animator>();
	}
	
	private Animator anim;
	/// <summary>
	/// This overload never flinches and picks the death index at random below deadbody's length;
	/// three entries give 0, 1 or 2, and an empty array gives 0.
	/// </summary>
	public void ApplyDamage(int damage, Vector3 velocity)
	{
		if (hp <= 0)
			return;
		
		hp-=damage;	
		velocityDamage = velocity;
		
		if(hp <= 0)
		{
			Dead (Random.Range(0, deadbody.Length));
		}
	}
	public void ApplyDamage(int damage, Vector3 velocity, int deadIndex)
	{
		if (hp <= 0)
			return;
		
		hp-=damage;	
		// Only a hit the animal survives makes it flinch. It stops the agent and restarts it after
		// one second via RunAgain, unless Dead cancels that first.
		if(hp > 0)
		{
			gameObject.animation.Play("getHit");
			gameObject.GetComponent<NavMeshAgent>().Stop(true);
			Invoke("RunAgain", 1);
		}
		
		velocityDamage = velocity;
		
		if(hp <= 0)
		{
			Dead (deadIndex);
		}
	}
	
	/// <summary>
	/// Resumes the agent at speed 25 and chooses a movement clip by instance name: the elephant
	/// ambles, the zebra trots and every other animal runs.
	/// </summary>
	void RunAgain()
	{
			gameObject.GetComponent<NavMeshAgent>().speed = 25;
			gameObject.GetComponent<NavMeshAgent>().Resume();
			if(gameObject.name == "ElephantPrefeb(Clone)")
				animation.Play("amble");
			else if(gameObject.name == "ZebraPre(Clone)")
				animation.Play("trot");
			else 
				animation.Play ("run");
		
	}
	
	public void Dead(int index)
	{
			// Cancelling the pending RunAgain keeps a flinch restart from resuming the agent of a
			// dying animal.
			CancelInvoke("RunAgain");
			DeathSound();
		
		
			// Only the wolf, bear and lion tags get death handling here; an animal with any other
			// tag only has its pending restart cancelled.
			if(gameObject.tag == "wolf")
			{
				LevelController.totalKilled++;
				gameObject.GetComponent<NavMeshAgent>().Stop(true);
				gameObject.GetComponent<NavMeshAgent>().speed = 0;
				Destroy(gameObject.GetComponent<MoveToPlayer>());
				anim.SetTrigger("Dead");
				soundCont.AnimalSound(soundCont.wolfDeathSound);
				Destroy (gameObject, 3f);
		
			}
			if(gameObject.tag == "bear")
			{
				LevelController.totalKilled++;
				print("bear");
				// The bear's death trigger depends on its current base-layer state: any of the
				// listed upright or attack states uses Dead2, and every other state uses Dead.
				AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
				
				if
					(
						stateInfo.nameHash == Animator.StringToHash("Base Layer.4LegsTo2Legs 0") ||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.4LegsTo2Legs") ||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.2LegsRoar")||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.idle2Legs")||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.paralysed")||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.2LegsBiteAttack")||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.2LegsClawsAttackR")||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.2LegsClawsAttackL")||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.punchL")||
						stateInfo.nameHash == Animator.StringToHash("Base Layer.punchR")
					)
				{
				gameObject.GetComponent<NavMeshAgent>().Stop(true);
				gameObject.GetComponent<NavMeshAgent>().speed = 0;
				Destroy(gameObject.GetComponent<BearPatrolAI>());
				Destroy(gameObject.GetComponent<MoveToPlayer>());
				anim.SetTrigger("Dead2");
				soundCont.AnimalSound(soundCont.bearDeathSound);
				Destroy (gameObject, 3f);
				}
				else
				{
				gameObject.GetComponent<NavMeshAgent>().Stop(true);
				gameObject.GetComponent<NavMeshAgent>().speed = 0;
				Destroy(gameObject.GetComponent<BearPatrolAI>());
				Destroy(gameObject.GetComponent<MoveToPlayer>());
				anim.SetTrigger("Dead");
				soundCont.AnimalSound(soundCont.bearDeathSound);
				Destroy (gameObject, 3f);}
			}
			if(gameObject.tag == "lion")
			{
				LevelController.totalKilled++;
				gameObject.GetComponent<NavMeshAgent>().Stop(true);
				gameObject.GetComponent<NavMeshAgent>().speed = 0;
				Destroy(gameObject.GetComponent<MoveToPlayer>());
				anim.SetTrigger("Dead");
				soundCont.AnimalSound(soundCont.lionDeathSound);
				Destroy (gameObject, 3f);
			}
	}
	private AS_RagdollReplace ragdollReplace;
	/// <summary>
	/// Matches each child of dst by name among src's direct children and copies world position and
	/// rotation at each level; children with no match keep their pose. When ragdollReplace and its
	/// rigidbody are set, the stored velocityDamage is added as an impulse at every recursion step.
	/// </summary>
	public void CopyTransformsRecurse(Transform src, GameObject dst)
	{
		dst.transform.position			= src.position;
		dst.transform.rotation			= src.rotation;
		if (ragdollReplace != null && ragdollReplace.rigidbody) {
		ragdollReplace.rigidbody.AddForce(velocityDamage, ForceMode.Impulse);}
		foreach(Transform child in dst.transform)
		{
			
			Transform curSrc = src.Find(child.name);
			if(curSrc)
			{
				
				CopyTransformsRecurse(curSrc, child.gameObject);
			}
		}
	}

	private void DeathSound()
	{
		switch (gameObject.name)
		{
			case "LionPre(Clone)":
				break;
			case "ElephantPrefeb(Clone)":
				break;
			case "RhinoPre(Clone)":
				break;
			case "ZebraPre(Clone)":
				break;
			case "StagPre(Clone)":
				break;
			case "WolfPre(Clone)":
				break;
				
		}
	}
}
