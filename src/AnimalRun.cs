/*
 * Moves an animal between four destination objects on a NavMesh and kills it when it is hit. Start
 * runs StopAndRelocate, which plays Idle for IdleTime seconds, picks genLocation 1 to 4, plays Run
 * and sets isMoving. Update then steers the agent toward that destination each frame, and once it
 * is within 3 units it starts another idle-and-pick cycle. A trigger from any of the listed damage
 * tags starts DeathEvent, which plays Death, turns off the agent, the collider and this component,
 * and reports a Steam achievement.
 */
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Animations;
using UnityEngine.EventSystems;

public class AnimalRun : MonoBehaviour
{

    public  GameObject TheNPC;
    public GameObject TheDest1;
    public GameObject TheDest2;
    public GameObject TheDest3;
    public GameObject TheDest4;
    public int IdleTime = 3;

    /// <summary>
    /// Chosen destination, 1 to 4. It stays 0 until the first idle ends, so until then Update
    /// measures nothing and the agent holds still.
    /// </summary>
    private int genLocation;
    /// <summary>
    /// Recomputed each frame from the current genLocation before the steering decision below reads
    /// it.
    /// </summary>
    private float TheDistance;
    private float acceleration;
    private NavMeshAgent TheAgent;
    private bool doingStep;
    private int stepGen;
    private bool isMoving;
    private bool Die;

    // Start is called before the first frame update
    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
        StartCoroutine(StopAndRelocate());
    }

    // Update is called once per frame
    void Update()
    {

        if (genLocation == 1)
        {
         TheDistance = Vector3.Distance(transform.position, TheDest1.transform.position);
        }
        if (genLocation == 2)
        {
            TheDistance = Vector3.Distance(transform.position, TheDest2.transform.position);
        }
        if (genLocation == 3)
        {
            TheDistance = Vector3.Distance(transform.position, TheDest3.transform.position);
        }
        if (genLocation == 4)
        {
            TheDistance = Vector3.Distance(transform.position, TheDest4.transform.position);
        }

        // While idling, the agent's destination is pinned to its own position. DeathEvent disables
        // this component, so Update no longer runs after death.
        if(isMoving == false || Die == true)
        {
            TheAgent.SetDestination(transform.position);
        }

        // More than 3 units away, the agent keeps steering toward the chosen destination; within 3
        // units the arrival branch runs instead.
        if (TheDistance > 3)
        {
            if (genLocation == 1)
            {
                TheAgent.SetDestination(TheDest1.transform.position);
            }
            if (genLocation == 2)
            {
                TheAgent.SetDestination(TheDest2.transform.position);
            }
            if (genLocation == 3)
            {
                TheAgent.SetDestination(TheDest3.transform.position);
            }
            if (genLocation == 4)
            {
                TheAgent.SetDestination(TheDest4.transform.position);
            }
        }
        else
        {
            // isMoving lets only one StopAndRelocate start per arrival. Clearing it at once stops
            // later frames from starting more while the idle wait runs.
            if (isMoving == true)
            {
                StartCoroutine(StopAndRelocate());
                isMoving = false;
            }
        }


    }

    /// <summary>
    /// Every listed tag leads to DeathEvent; a collider with none of these tags is ignored.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "KnockbackArea")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "PlayerWeaponDamage")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "BoltDamage")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "MagicBall")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "MagicBallP")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "GhostMagicBall")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "Explosion")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "Fireball")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "Axe")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "IceMagic")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "MagicSwordP")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "TobiasWeapon")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "PlayerFire")
        {
            StartCoroutine(DeathEvent());
        }
        if (other.gameObject.tag == "PlayerIce")
        {
            StartCoroutine(DeathEvent());
        }
    }

    private IEnumerator DeathEvent()
    {
        // The Die check limits the death setup to one run. Disabling the component stops Update
        // but not this coroutine, and the achievement step lies outside the check, so every call
        // still reaches it one frame later.
        if (Die == false)
        {
            TheNPC.GetComponent<Animation>().Stop("Run");
            TheNPC.GetComponent<Animation>().Stop("Idle");
            TheNPC.GetComponent<Animation>().Play("Death");
            GetComponent<NavMeshAgent>().enabled = false;
            GetComponent<CapsuleCollider>().enabled = false;
            Die = true;
            enabled = false;
        }
        yield return null;
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("NECROSLAYER_BUCKSHOT");
            SteamUserStats.StoreStats();
        }
    }

    private IEnumerator StopAndRelocate()
    {
       
        TheNPC.GetComponent<Animation>().Stop("Run");
        TheNPC.GetComponent<Animation>().Play("Idle");

        // IdleTime is whole seconds of scaled time.
        yield return new WaitForSeconds(IdleTime);

        // A death during the wait ends the cycle here, so Run is not restarted on a dead animal.
        if (Die == true)
        {
            yield break;
        }

        // Integer Random.Range excludes the upper bound, giving 1, 2, 3 or 4 to match the four
        // destination fields.
        genLocation = Random.Range(1, 5);

        TheNPC.GetComponent<Animation>().Stop("Idle");
        TheNPC.GetComponent<Animation>().Play("Run");
        // isMoving is set last, so Update's arrival branch can start the next cycle once this
        // destination is reached.
        isMoving = true;

    }

}
