/*
 * Runs a ranged caster that attacks in cycles once alerted: it plays one of three cast animations,
 * fires a projectile from a spawn point aimed at one of seven target objects, then waits a
 * cooldown set by difficulty. Update raises the alert and starts each attack coroutine once the
 * previous one has cleared IsAttacking. It also keeps the spawn point turned toward the chosen
 * target and runs the one-time defeat step. In this class health reaches zero only through the
 * final-message coroutine, which starts once the bone dragon's kill flag is set while the main
 * quest is below 50.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using TMPro;
using Steamworks;

public class NecroInf2AI : MonoBehaviour
{
    public GameObject TheDest;
    public float TheDistance;
    /// <summary>
    /// Base health, which Start scales by difficulty; a value set in the Inspector replaces the
    /// 99000 default.
    /// </summary>
    public int EnemyHealth = 99000;
    /// <summary>
    /// Health as it stood after difficulty scaling; any later difference from EnemyHealth raises
    /// the alert.
    /// </summary>
    private int HealthCheck;
    /// <summary>
    /// 0 until defeat, then 9; the value 9 stops the aiming block, which needs a value below 8, and
    /// keeps the defeat step from repeating.
    /// </summary>
    private int StatusCheck;
    private float acceleration;
    private int deathGen;
    private int deathSoundGen;
    private bool movingLocations;
    public float EnemyRngSpeed = 7f;
    private int parryGen;
    private int castGen;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;
    private int hitSoundGen;
    public AudioSource EnemyHit1;
    public AudioSource EnemyHit2;
    public AudioSource EnemyDamage;
    public AudioSource EnemyMagicHit;
    public AudioSource EnemyMagicSwordHit;
    public AudioSource EnemySmashHitL;
    public AudioSource EnemySmashHitH;
    public AudioSource FireDamage;
    public AudioSource IceDamage;
    public GameObject TheEnemy;
    public Transform EnemyRngSpawnPoint;
    public GameObject EnemyRngPrefab;
    /// <summary>
    /// Static, so the alert is shared by every instance and outlives any single one; this class
    /// never sets it back to false.
    /// </summary>
    public static bool IsAlert = false;
    private NavMeshAgent TheAgent;
    private bool IsAttacking;
    /// <summary>
    /// Index of the chosen target, 1 to 7; it is 0 until the first attack, so nothing is aimed
    /// before then.
    /// </summary>
    private int AttackGen;
    private int KnockBackGen;
    public GameObject ItemSpawn;
    public GameObject ItemSpawn2;
    public GameObject IceSlowEffect;
    public GameObject Target1;
    public GameObject Target2;
    public GameObject Target3;
    public GameObject Target4;
    public GameObject Target5;
    public GameObject Target6;
    public GameObject Target7;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;
    /// <summary>
    /// Guards the final-message coroutine so it starts only once per instance.
    /// </summary>
    private bool doOnce = false;

    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();

        // Difficulty 1 halves health (99000 to 49500), 2 doubles it to 198000, and 3 quadruples it
        // to 396000; any other level leaves it unchanged, and integer division rounds an odd value
        // down.
        if (GlobalStats.DifficultyLvl == 1)
        {
            EnemyHealth = EnemyHealth / 2;
        }

        if (GlobalStats.DifficultyLvl == 2)
        {
            EnemyHealth = EnemyHealth * 2;
        }

        if (GlobalStats.DifficultyLvl == 3)
        {
            EnemyHealth = EnemyHealth * 4;
        }

        HealthCheck = EnemyHealth;
    }

    void Update()
    {
        TheDistance = Vector3.Distance(this.transform.position, TheDest.transform.position);

        // Once the bone dragon is killed while the main quest is still below 50, the closing
        // dialogue runs and then ends this fight.
        if (doOnce == false && BoneDragonAI.BoneDragonKill == true && QuestManager.MainQuest < 50)
        {
            StartCoroutine(DoFinalMessage());
            doOnce = true;
        }

        // The alert triggers on coming within 100 units of TheDest or on any health change; once
        // alert, a new attack starts whenever none is running.
        if (IsAlert == false)
        {
            if (TheDistance < 100)
            {
                IsAlert = true;
            }

            if (HealthCheck != EnemyHealth)
            {
                IsAlert = true;
            }
        }
        else
        {
            if (IsAttacking == false && StatusCheck == 0)
            {
                StartCoroutine(InflictDamage());
            }
        }

        //FACE TARGET WHEN ALERTED

        if (IsAlert == true && StatusCheck < 8)
        {
            // Keeps the spawn point aimed at the target picked by the running attack, so the
            // projectile fired after the one-second wind-up heads toward that target.
            if (AttackGen == 1)
            {
                EnemyRngSpawnPoint.transform.LookAt(Target1.transform);
            }

            if (AttackGen == 2)
            {
                EnemyRngSpawnPoint.transform.LookAt(Target2.transform);
            }

            if (AttackGen == 3)
            {
                EnemyRngSpawnPoint.transform.LookAt(Target3.transform);
            }

            if (AttackGen == 4)
            {
                EnemyRngSpawnPoint.transform.LookAt(Target4.transform);
            }

            if (AttackGen == 5)
            {
                EnemyRngSpawnPoint.transform.LookAt(Target5.transform);
            }

            if (AttackGen == 6)
            {
                EnemyRngSpawnPoint.transform.LookAt(Target6.transform);
            }

            if (AttackGen == 7)
            {
                EnemyRngSpawnPoint.transform.LookAt(Target7.transform);
            }
        }

        //WHEN DEFEATED

        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            // Runs once because it sets StatusCheck to 9; StopAllCoroutines ends any attack still
            // in its cooldown before the agent is disabled.
            StopAllCoroutines();
            GlobalStats.DefeatedDI = true;
            GetComponent<NavMeshAgent>().enabled = false;
            TheAgent.enabled = false;
            IceSlowEffect.SetActive(false);
            StatusCheck = 9;
        }
    }

    private IEnumerator InflictDamage()
    {
        if (StatusCheck == 0)
        {
            IsAttacking = true;
            // Random.Range with integers excludes the upper bound, giving 1 to 7 for targets and 1
            // to 3 for cast animations.
            AttackGen = Random.Range(1, 8);
            castGen = Random.Range(1, 4);
            if (castGen == 1)
            {
                TheEnemy.GetComponent<Animator>().SetTrigger("Cast1");
            }

            if (castGen == 2)
            {
                TheEnemy.GetComponent<Animator>().SetTrigger("Cast2");
            }

            if (castGen == 3)
            {
                TheEnemy.GetComponent<Animator>().SetTrigger("Cast3");
            }
            yield return new WaitForSeconds(1);
            // Checked again after the wait; a nonzero StatusCheck at this point skips the shot.
            if (StatusCheck == 0)
            {
                GameObject projectile = Instantiate(EnemyRngPrefab, EnemyRngSpawnPoint.position, EnemyRngSpawnPoint.rotation);
                projectile.GetComponent<Rigidbody>().velocity = EnemyRngSpawnPoint.forward * EnemyRngSpeed;
            }

            yield return new WaitForSeconds(4);
            TheEnemy.GetComponent<Animator>().SetTrigger("BackToIdle");
            // Cooldown before the next attack is 20 s at difficulty 0 or 1, 15 s at 2, 10 s at 3,
            // and none above 3; with the 5 s attack itself, one attack starts every 25, 20 or 15
            // s.
            if (GlobalStats.DifficultyLvl <= 1)
            {
                yield return new WaitForSeconds(20);
            }

            if (GlobalStats.DifficultyLvl == 2)
            {
                yield return new WaitForSeconds(15);
            }

            if (GlobalStats.DifficultyLvl == 3)
            {
                yield return new WaitForSeconds(10);
            }

            IsAttacking = false;
        }
    }

    private IEnumerator DoFinalMessage()
    {
        DialogueNameText.text = ("Dark Immortal");
        DialogueText.text = ("You won't leave here alive!");
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5);
        // After the 5 s dialogue this sets the global story flags and drops health to 0, so the
        // next Update runs the defeat step.
        DIKillerScript.DIKillEvent = 1;
        GlobalStats.DefeatedDI = true;
        QuestManager.MainQuest = 50;
        DialogueManager.StoryPoint = 50;
        DialogueBox.SetActive(false);
        EnemyHealth = 0;
    }
}
