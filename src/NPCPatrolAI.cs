/*
 * Walks an NPC with a NavMeshAgent toward one of four waypoints picked at random, plays random
 * footsteps while it moves, and stops once within 3 units. Update measures the distance to the
 * chosen waypoint every frame and keeps re-targeting the agent while it is moving and the game is
 * not paused. Arrival starts StopAndRelocate: a VagrenGuard switches to an idle animation for 14
 * seconds, picks another waypoint and walks again. The agent is held in place in the meantime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class NPCPatrolAI : MonoBehaviour
{
    public GameObject TheNPC;
    public GameObject TheDest1, TheDest2, TheDest3, TheDest4;
    int genLocation;
    float TheDistance;
    public AudioSource NPCStep1, NPCStep2, NPCStep3, NPCStep4, NPCStep5;
    float acceleration;
    NavMeshAgent TheAgent;
    bool doingStep;
    int stepGen;
    bool isMoving;

    public bool VagrenGuard;

    // Start is called before the first frame update
    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
        // Random.Range with ints excludes the upper bound, so this gives 1 to 4, one value per
        // waypoint.
        genLocation = Random.Range(1, 5);
        isMoving = true;


        if (VagrenGuard == true)
        {
            TheNPC.GetComponent<Animation>().Play("walkL");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The distance is measured from this object's position, not from TheNPC.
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

        // While stopped, the agent's destination is set to its own position every frame so it
        // stays put.
        if (isMoving == false)
        {
            TheAgent.SetDestination(transform.position);
        }

        if (PauseMenu1.PauseMenuActive == false && isMoving == true)
        {
            // doingStep blocks a new footstep coroutine until the previous one's 1.25 second wait
            // ends, so at most one step sound starts per 1.25 seconds.
            if (doingStep == false)
            {
                StartCoroutine(AmbientSoundEvent());
                doingStep = true;
            }

            // Three units is the arrival radius. At a distance of 2.5, for example, the else
            // branch runs instead of re-targeting.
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

                StartCoroutine(StopAndRelocate());
                // Set after StopAndRelocate starts, so for a VagrenGuard this holds the NPC still
                // until the coroutine resumes after its wait.
                isMoving = false;
            }
        }
    }

    IEnumerator AmbientSoundEvent()
    {
        // The integer range gives 1 to 5, one value per step clip.
        stepGen = Random.Range(1, 6);

        if (stepGen == 1)
        {
            NPCStep1.Play();
        }

        if (stepGen == 2)
        {
            NPCStep2.Play();
        }

        if (stepGen == 3)
        {
            NPCStep3.Play();
        }

        if (stepGen == 4)
        {
            NPCStep4.Play();
        }

        if (stepGen == 5)
        {
            NPCStep5.Play();
        }

        yield return new WaitForSeconds(1.25f);

        doingStep = false;
    }

    IEnumerator StopAndRelocate()
    {
        if (VagrenGuard == true)
        {
            TheNPC.GetComponent<Animation>().Stop("walkL");
            TheNPC.GetComponent<Animation>().Play("idle2L");

            yield return new WaitForSeconds(14);

            // The new pick can be the same waypoint. The NPC is then already within 3 units, so it
            // stops again on the next frame for another 14 seconds.
            genLocation = Random.Range(1, 5);

            TheNPC.GetComponent<Animation>().Stop("idle2L");
            TheNPC.GetComponent<Animation>().Play("walkL");
        }

        // Guards without VagrenGuard get here in the same frame, before Update clears isMoving, so
        // they stay at their first waypoint.
        isMoving = true;
    }
}
