using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a wolf between random patrol points with a seventeen-second wait at each stop. Arrival is
/// checked once a second by GoNext, which starts at 18 seconds, one second after the first wait
/// ends. On arrival GoNext sets isStop, zeroes the speed and starts the next wait. The once flag
/// holds off further waits until the coroutine sends the wolf on and clears it. playOnce lets the
/// howl play once per cycle.
/// </summary>
public class WolfPatrolAI : MonoBehaviour
{

    GameObject gameControll;
    NavMeshAgent navAgent;
    public int navSpeed;
    int destiPoint;
    bool once;
    bool playOnce;
    GameObject latestPosition;

    SoundControll soundCont;

    float distance;

    int random;
    Animator anim;

    // Use this for initialization
    void Start()
    {
        once = false;
        gameControll = GameObject.Find("GameControll");
        //Soundcontroller
        soundCont = gameControll.GetComponent<SoundControll>();

        navAgent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        navAgent.autoBraking = true;

        StartCoroutine(Wait(17.0f));

        InvokeRepeating("GoNext", 18f, 1);
        InvokeRepeating("WolfHowalSound", 1f, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void GoNextDestination()
    {
        gameObject.GetComponent<NavMeshAgent>().speed = Random.Range(2, 5);
        anim.SetBool("isWalk", true);
        // isStop is cleared here and set in GoNext, so the two animator bools switch together with
        // isWalk.
        anim.SetBool("isStop", false);

        GameController gameCont = gameControll.GetComponent<GameController>();

        if (gameCont.patrolPoints.Length == 0)
        {
            return;
        }

        // The integer overload of Random.Range excludes the maximum, so any index from 0 to Length
        // − 1 can come up, including the point just reached.
        navAgent.destination = gameCont.patrolPoints[Random.Range(0, gameCont.patrolPoints.Length)].transform.position;
        destiPoint = (destiPoint + 1) % gameCont.patrolPoints.Length;
    }

    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
        GoNextDestination();
        once = false;
        playOnce = false;
    }

    void GoNext()
    {

        // A zero speed and a set once keep later polls from firing until Wait sends the wolf to a
        // new point.
        if (navAgent.remainingDistance <= navAgent.stoppingDistance && !once)
        {
            print(navAgent.remainingDistance);
            once = true;
            anim.SetBool("isStop", true);
            anim.SetBool("isWalk", false);
            gameObject.GetComponent<NavMeshAgent>().speed = 0;

            if (once)
            {
                StartCoroutine(Wait(17.0f));
            }
        }
    }

    void WolfHowalSound()
    {
        // Polled every half second from the first second. playOnce stops the clip repeating while
        // the howl state lasts, and Wait resets it for the next stop.
        if (anim.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.howl") && !playOnce)
        {
            soundCont.AnimalSound(soundCont.wolfRoarSound);
            playOnce = true;
        }
    }

}
