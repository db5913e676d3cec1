/*
 * Turns an enemy animal from patrolling to chasing and attacking once the static Gun.isFired is
 * set. Update measures the distance to the player every frame and, after a shot, removes the
 * patrol component that matches the tag. RunToPlayer, every second after 3 s, fires "Shoot" once
 * and then sends the nav agent to the player after a 1.5 s delay. Within 8 units the enemy stops,
 * stops chasing and starts its attack animation. AttackSound, every 0.5 s after 3 s, plays the
 * species attack sound when the base layer enters an attack state.
 */
using System;
using UnityEngine;
using System.Collections;

public class MoveToPlayer : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every enemy. Each enemy's Start sets it to false, and any enemy that
    /// comes within range sets it to true.
    /// </summary>
    public static bool playerInRange;
    GameObject player;
    GameObject controll;
    SoundControll soundCont;
    NavMeshAgent navAgent;
    Animator anim;
    float distance;

    /// <summary>
    /// once keeps the "Shoot" trigger to a single firing. playOnce is set when the first attack
    /// sound plays and is never cleared in this class, so each enemy plays at most one attack
    /// sound.
    /// </summary>
    bool once, playOnce;
    /// <summary>
    /// Random.Range with int arguments excludes the maximum, so chase speeds fall between 10 and
    /// 14.
    /// </summary>
    int maxSpeed = 15, minSpeed = 10;
    int random;

    void Start ()
    {
        // The player is found by object name "Player", while other scripts use the tag.
        player = GameObject.Find("Player");

        controll = GameObject.FindGameObjectWithTag("GameControll");
        soundCont = controll.GetComponent<SoundControll>();

        navAgent = gameObject.GetComponent<NavMeshAgent>();
        anim = gameObject.GetComponent<Animator>();

        // The stopping distance depends on the tag. Objects with any other tag keep the
        // NavMeshAgent's own value.
        if (gameObject.tag == "lion")
        {
            navAgent.stoppingDistance = 9;
        }
        else if (gameObject.tag == "bear")
        {
            navAgent.stoppingDistance = 6;
        }
        else if (gameObject.tag == "wolf")
        {
            navAgent.stoppingDistance = 6;
        }
            
        navAgent.autoRepath = true;
        navAgent.autoBraking = true;

        playerInRange = false;
        // Both repeating calls are named by string, so renaming either method silently disables
        // it.
        InvokeRepeating("RunToPlayer", 3f, 1f);

        InvokeRepeating("AttackSound", 3f, 0.5f);

        // Rolled once per enemy, giving 1 to 6. For the bear an odd roll picks the two-leg attack
        // and an even roll the four-leg attack, so each bear always uses the same style.
        random = UnityEngine.Random.Range(1, 7);
    }
	

	void Update ()
    {
        distance = Vector3.Distance(player.transform.position, transform.position);

        // While the shot flag stays set, this runs every frame. It removes the tag's patrol
        // component so patrol logic stops steering this enemy.
        if (Gun.isFired)
        {
            if (gameObject.tag == "bear")
            {
                Destroy(gameObject.GetComponent<BearPatrolAI>());

            }

            else if (gameObject.tag == "lion")
            {
                Destroy(gameObject.GetComponent<PatrolAgent>());
            }

            else if (gameObject.tag == "wolf")
            {
                Destroy(gameObject.GetComponent<WolfPatrolAI>());
            }

            // The attack starts at 8 units or closer. For example, a player 7.5 units away is
            // attacked, while at 9 units the chase goes on.
            if (distance <= 8)
            {
                playerInRange = true;
                CancelInvoke("RunToPlayer");
                // Speed 0 holds the agent in place while the attack animation plays.
                navAgent.speed = 0;


                if (gameObject.tag == "bear")
                {

                    if (random == 1 || random == 3 || random == 5)
                    {
                        anim.SetBool("isAttack2Leg", true);

                    }
                    else if(random == 2 || random == 4 || random == 6)
                    {
                        anim.SetBool("isAttack4Leg", true);
                    }

                }

                // The bool is set only when not already true, so the Animator parameter is not
                // rewritten every frame.
                if (gameObject.tag == "lion" && !anim.GetBool("isAttack"))
                {
                    anim.SetBool("isAttack", true);
                }

                if (gameObject.tag == "wolf" && !anim.GetBool("isAttack"))
                {
                    anim.SetBool("isAttack", true);
                }
            }
        }

    }

    /// <summary>
    /// While the shot flag is set, each call starts a new Wait. The destination is refreshed about
    /// once a second, using the player's position from 1.5 s earlier.
    /// </summary>
    void RunToPlayer()
    {
        if (Gun.isFired)
        {
            if (!once)
            {
                anim.SetTrigger("Shoot");
                once = true;

            }

            StartCoroutine(Wait(1.5f));
        }
         
        
    }

    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
        anim.SetBool("isSight", true);
        // A new random speed is picked on every refresh, for example 12 and then 10, so the chase
        // pace varies.
        navAgent.speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
        navAgent.destination = player.transform.position;
    }

    /// <summary>
    /// Compares the current base-layer state hash with hashes of "Base Layer.&lt;state&gt;" names.
    /// These names must match the Animator Controller exactly, or no sound plays. Tags other than
    /// the three do nothing.
    /// </summary>
    void AttackSound()
    {

        if (gameObject.tag == "wolf")
        {
            AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);

            // For the wolf, either bite state plays wolfAttackSound through
            // SoundControll.AnimalSound.
            if (stateInfo.nameHash == Animator.StringToHash("Base Layer.standBite"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.wolfAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.runBite"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.wolfAttackSound);
                    playOnce = true;
                }
            }
        }

        else if (gameObject.tag == "bear")
        {
            AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);

            // The bear checks nine attack and stance states, and any of them triggers
            // bearAttackSound.
            if (stateInfo.nameHash == Animator.StringToHash("Base Layer.4LegsBiteAttack"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.4LegsClawsAttackL"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.4LegsClawsAttackR"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.4LegsTo2Legs 0"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.2LegsBiteAttack"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.2LegsClawsAttackR"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.punchL"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.punchR"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.2LegsClawsAttackL"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.bearAttackSound);
                    playOnce = true;
                }
            }

        }

        else if (gameObject.tag == "lion")
        {
            AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);

            // The lion's three attack states all play lionAttackSound.
            if (stateInfo.nameHash == Animator.StringToHash("Base Layer.Attack"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.lionAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.BitAttack"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.lionAttackSound);
                    playOnce = true;
                }
            }

            else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.ClawsAttack"))
            {
                if (!playOnce)
                {
                    soundCont.AnimalSound(soundCont.lionAttackSound);
                    playOnce = true;
                }
            }

        }
        
    }
}
