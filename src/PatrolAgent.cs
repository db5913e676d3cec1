using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends a navmesh animal to random patrol points taken from the GameController object, with a
/// six-second pause between trips. Start begins the first pause. Update notices arrival, stops the
/// walk animation, zeroes the speed and starts another pause. Each pause ends in GoNextDestination,
/// which picks a point and clears the flags. A half-second repeating check plays the lion roar once
/// per cycle while the animator is in Roar.
/// </summary>
public class PatrolAgent : MonoBehaviour
{

    GameObject gameControll;
    NavMeshAgent navAgent;
    public int navSpeed;
    int destiPoint;
    bool once;
    bool playOnce;

    bool firstTime;
    GameObject latestPosition;

    SoundControll soundCont;

    float distance;

    Animator anim;

    // Use this for initialization
    void Start()
    {
        once = false;
        firstTime = false;
        gameControll = GameObject.Find("GameControll");
        //Soundcontroller
        soundCont = gameControll.GetComponent<SoundControll>();

        navAgent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        navAgent.autoBraking = true;

        StartCoroutine(Wait(6.0f));

        InvokeRepeating("LionRoarSound", 1, 0.5f);
        
    }

    // Update is called once per frame
    void Update()
    {

        // pathPending is tested first because remainingDistance is not meaningful until the path
        // is computed. The once flag keeps Update from starting a new wait coroutine on every
        // frame spent at the stop.
        if (!navAgent.pathPending && navAgent.remainingDistance <= navAgent.stoppingDistance && !once)
        {
            once = true;
            anim.SetBool("isWalk", false);
            gameObject.GetComponent<NavMeshAgent>().speed = 0;

            if (once)
            {
                StartCoroutine(Wait(6.0f));
            }
        }
    }

    void GoNextDestination()
    {

        // The integer overload of Random.Range excludes the upper bound, so the speed is 2, 3 or
        // 4.
        gameObject.GetComponent<NavMeshAgent>().speed = Random.Range(2, 5);
        anim.SetBool("isWalk", true);
        GameController gameCont = gameControll.GetComponent<GameController>();

        if (gameCont.patrolPoints.Length == 0)
        {
            return;
        }

        // The index comes from the whole array, so the current point can be picked again.
        navAgent.destination = gameCont.patrolPoints[Random.Range(0, gameCont.patrolPoints.Length)].transform.position;
        destiPoint = (destiPoint + 1) % gameCont.patrolPoints.Length;
    }

    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
        GoNextDestination();
        once = false;
        firstTime = true;
        playOnce = false;
    }

    void LionRoarSound()
    {
        if (anim.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Roar") && !playOnce)
        {
            soundCont.AnimalSound(soundCont.lionRoarSound);
            playOnce = true;
        }
    }


}
