/*
 * Runs a scripted kill once the static DIKillEvent is set to 1. The character chosen by
 * CharacterConfig runs with this agent toward TheDest, then attacks and speaks a line while the
 * Dark Immortal plays its death. The RuntoDI coroutine sets DIKillEvent to 2, which ends the
 * Update branch, then reveals EndPathGroup and hides the dialogue. The whole sequence lasts 7.5
 * seconds from its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using TMPro;
using UnityEngine.UI;

public class DIKillerScript : MonoBehaviour
{
    public GameObject HerwigChar;
    public GameObject DalrevioChar;

    public static int DIKillEvent;

    NavMeshAgent TheAgent;
    public GameObject TheDest;
    public GameObject DarkImmortal;

    [SerializeField] private ParticleSystem BloodParticle;

    public GameObject EndPathGroup;

    public AudioSource EnemyDie1;

    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    bool doOnce;

    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {

        if(DIKillEvent == 1)
        {
            // Re-issued every frame while the event is 1, so the agent tracks TheDest until
            // RuntoDI disables it.
            TheAgent.SetDestination(TheDest.transform.position);

            if(doOnce == false)
            {

                // Character 8 plays Herwig; every other character plays Dalrevio.
                if(CharacterConfig.CharacterInPlay == 8)
                {
                    HerwigChar.SetActive(true);
                    HerwigChar.GetComponent<Animator>().SetTrigger("SSRun");
                }

                if (CharacterConfig.CharacterInPlay != 8)
                {
                    DalrevioChar.SetActive(true);
                    DalrevioChar.GetComponent<Animator>().SetTrigger("SSRun");

                }

                StartCoroutine(RuntoDI());
                // Guards the activation and the coroutine so they run once, even though Update
                // keeps entering this branch for 2.5 seconds.
                doOnce = true;
            }

        }

    }

    IEnumerator RuntoDI()
    {

        yield return new WaitForSeconds(2.5f);

        if (CharacterConfig.CharacterInPlay == 8)
        {

            HerwigChar.GetComponent<Animator>().SetTrigger("SSAttack");

            DialogueNameText.text = "Herwig";
            DialogueText.text = "Time to die, demon!";

                        
        }

        if (CharacterConfig.CharacterInPlay != 8)
        {
            DalrevioChar.GetComponent<Animator>().SetTrigger("SSAttack");

            DialogueNameText.text = "Dalrevio";
            DialogueText.text = "Die, soulless abomination!";
        }

        DialogueBox.SetActive(true);

        GetComponent<NavMeshAgent>().enabled = false;
        TheAgent.enabled = false;
        // Moving the event past 1 stops Update from calling SetDestination on the now disabled
        // agent.
        DIKillEvent = 2;

        BloodParticle.Play();
        DarkImmortal.GetComponent<Animator>().SetTrigger("Death2");

        yield return new WaitForSeconds(1f);

        EnemyDie1.Play();

        yield return new WaitForSeconds(1f);

        if (CharacterConfig.CharacterInPlay == 8)
        {
            HerwigChar.GetComponent<Animator>().SetTrigger("BackToIdle");
        }

        if (CharacterConfig.CharacterInPlay != 8)
        {
            DalrevioChar.GetComponent<Animator>().SetTrigger("BackToIdle");
        }

        // Revealed two seconds after the death animation starts, once the attacker is back to
        // idle.
        EndPathGroup.SetActive(true);

        yield return new WaitForSeconds(3f);

        DialogueBox.SetActive(false);
    }
}
