/*
 * Drives the Balthor enemy. The static IsAlert switches it from idling in place to chasing TheDest
 * and attacking when the PlayerArea trigger is in range, and StatusCheck 5 marks a half-second
 * stagger. The first frame that sees IsAlert true while doOnce is false launches an attack at
 * once. Attack and stagger coroutines are kept in Coroutine fields so knockback and bash stop
 * exactly those runs and switch off the SwingBox hitbox, which InflictDamage enables for 0.1
 * seconds per unblocked swing. Each swing also writes 2 to the static SkeletonActivate of both
 * skeleton warrior classes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class BalthorBattleAI : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share it; it is read each frame and not written in this class.
    /// </summary>
    public static bool IsAlert;
    /// <summary>
    /// Public and serialized, so it can be preset; once true, the immediate opening attack in
    /// Update is skipped.
    /// </summary>
    public bool doOnce;
    public GameObject TheDest;
    /// <summary>
    /// 0 free and 5 during KnockBackDelay; the != 9 checks keep any 9 in place.
    /// </summary>
    int StatusCheck = 0;
    [SerializeField]
    ParticleSystem HitParticle;
    [SerializeField]
    ParticleSystem MSParticle;
    [SerializeField]
    ParticleSystem FFParticle;
    float TheDistance;
    float acceleration;
    int knockbackGen;
    int parryGen;
    public GameObject SwingBox;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;
    public AudioSource DamageHit;
    public AudioSource SkSwordSwipe;
    public AudioSource SkMagicHit;
    public AudioSource SkMagicSwordHit;
    public AudioSource SkSmashHitL;
    public AudioSource SkSmashHitH;
    public AudioSource SkDeath;
    public AudioSource FireDamage;
    public AudioSource IceDamage;
    public GameObject TheEnemy;
    NavMeshAgent TheAgent;
    public bool AttackTrigger;
    public bool IsAttacking;
    /// <summary>
    /// The last attack picked (1 to 3), also read by Update before starting the next one.
    /// </summary>
    public int AttackGen;
    public float TargetDistance;
    public bool HittingShield;
    public GameObject IceSlowEffect;
    /// <summary>
    /// Handles returned by StartCoroutine, so StopCoroutine ends only that run; they are null until
    /// the first start, hence the null checks.
    /// </summary>
    Coroutine AttackRoutine;
    Coroutine KnockBackRoutine;

    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        // The agent is pinned and an attack begins immediately; InflictDamage sets IsAttacking
        // before its first yield, so the attack branch below does not start a second one this
        // frame.
        if(IsAlert && !doOnce)
        {
            TheAgent.SetDestination(transform.position);
            AttackRoutine = StartCoroutine(InflictDamage());
            doOnce = true;
        }
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        // While not alert, the idle clip replays each frame and the agent is held at its own
        // position.
        if(!IsAlert)
        {
            TheEnemy.GetComponent<Animation>().Play("Idle");
            TheAgent.SetDestination(transform.position);

        }
        if (!PauseMenu1.PauseMenuActive && IsAlert)
        {
            //ChaseTheDest
            if(!AttackTrigger && !IsAttacking && StatusCheck == 0 && GlobalHealth.CurrentHealth > 0)
            {
                if (TheDistance > 1)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }
                //AnimationCheck
                TheEnemy.GetComponent<Animation>().Play("Walk");
            }

            if (AttackTrigger && !IsAttacking && StatusCheck == 0 && GlobalHealth.CurrentHealth > 0)
            {
                // For the values InflictDamage writes (1 to 3) and the initial 0 this holds, so
                // the agent is halted before the swing.
                if(AttackGen <= 4)
                {
                TheAgent.SetDestination(transform.position);
                }
                AttackRoutine = StartCoroutine(InflictDamage());
            }

            // Pins the agent for the whole swing, including the case where the test above did not.
            if(IsAttacking)
            {
            TheAgent.SetDestination(transform.position);
            }
        }
        else
        {
            if(StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
        }

    }

    /// <summary>
    /// Beyond a plain knockback, a bash also clears AttackTrigger and sets
    /// Swing1HSword.BashImpactCk. SwingBox is disabled because stopping InflictDamage inside its
    /// 0.1-second window would otherwise leave the hitbox enabled.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {
        if(StatusCheck != 9)
        {
            if (AttackRoutine != null) StopCoroutine(AttackRoutine);
            if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
            SwingBox.GetComponent<BoxCollider>().enabled = false;
            IsAttacking = false;
            AttackTrigger = false;
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            KnockBackRoutine = StartCoroutine(KnockBackDelay());
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
        {
            AttackTrigger = true;
        }

        if (other.gameObject.tag == "KnockbackArea")
        {
            // (1, 5) yields 1 to 4, one per parry sound; the sound plays in every state.
            parryGen = Random.Range(1, 5);
            if(parryGen == 1) { ParryImpact1.Play(); }
            if (parryGen == 2) { ParryImpact2.Play(); }
            if (parryGen == 3) { ParryImpact3.Play(); }
            if (parryGen == 4) { ParryImpact4.Play(); }

            if (StatusCheck != 9)
            {
                // Only the attack and an earlier stagger stop; a running slow ends on its own.
                if (AttackRoutine != null) StopCoroutine(AttackRoutine);
                if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
                SwingBox.GetComponent<BoxCollider>().enabled = false;
                IsAttacking = false;
                // AttackTrigger is kept, so with the player still in PlayerArea an attack follows
                // as soon as the stagger ends.
                KnockBackRoutine = StartCoroutine(KnockBackDelay());
            }
        }

        if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage")
        {
            DamageHit.Play();
            HitParticle.Play();
        }

        if (other.gameObject.tag == "MagicBall")
        {
            SkMagicHit.Play();
        }

        if (other.gameObject.tag == "MagicBallP")
        {
            SkMagicHit.Play();
        }

        if (other.gameObject.tag == "GhostMagicBall")
        {
            SkMagicHit.Play();
        }

        if (other.gameObject.tag == "Explosion")
        {
            SkSmashHitH.Play();
        }

        if (other.gameObject.tag == "Fireball")
        {
            // Pitch varies by up to 5 percent below normal.
            FireDamage.pitch = Random.Range(0.95f, 1.0f);
            FireDamage.Play();
            FFParticle.Play();
            SkSmashHitH.Play();
        }

        if (other.gameObject.tag == "Axe")
        {
            HitParticle.Play();
            SkSmashHitL.Play();
        }

        if (other.gameObject.tag == "IceMagic")
        {
            HitParticle.Play();
            SkSmashHitL.Play();
            IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();
            // Each IceMagic hit starts its own 10-second slow timer.
            StartCoroutine(SlowDownEnemyOnce());
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = Random.Range(0.95f, 1.0f);
            SkMagicSwordHit.Play();
            MSParticle.Play();
        }

        if (other.gameObject.tag == "TobiasWeapon")
        {
            // 25 of 100 equally likely integers pass, a 25 percent chance.
            if (Random.Range(1, 101) <= 25)
            {
                IceDamage.pitch = Random.Range(0.95f, 1.0f);
                IceDamage.Play();
                StartCoroutine(SlowDownEnemyOnce());
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        // Repeating the entry test here lets an attack start when Balthor becomes free with the
        // player already inside.
        if (other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
        {
            AttackTrigger = true;
        }

        if (other.gameObject.tag == "Shield")
        {
            // Set only when clear, so one HitShieldCheck runs per contact and the flag is raised
            // again by the next stay event after it expires.
            if (!HittingShield)
            {
                StartCoroutine(HitShieldCheck());
                HittingShield = true;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            AttackTrigger = false;
        }

        if (other.gameObject.tag == "Shield")
        {
            HittingShield = false;
        }
    }

    /// <summary>
    /// Example: AttackGen 3 with no shield takes 0.4 + 0.2 + 0.1 + 0.6 = 1.3 seconds, and the
    /// hitbox is on only from 0.6 to 0.7 seconds into the swing.
    /// </summary>
    IEnumerator InflictDamage()
    {
        // When StatusCheck is not 0 the coroutine ends at once without setting IsAttacking.
        if (StatusCheck == 0)
        {
            IsAttacking = true;
            TheEnemy.GetComponent<Animation>().Stop("Walk");
            TheEnemy.GetComponent<Animation>().Stop("Idle");
            TheEnemy.GetComponent<Animation>().Stop("Attack_1");
            TheEnemy.GetComponent<Animation>().Stop("Attack_2");
            TheEnemy.GetComponent<Animation>().Stop("Attack_3");
            TheEnemy.GetComponent<Animation>().Stop("Attack_4");
            TheEnemy.GetComponent<Animation>().Stop("Get_Hit_1");
            TheEnemy.GetComponent<Animation>().Stop("Get_Hit_2");
            
            // (1, 4) gives 1 to 3; Attack_4 is stopped with the others but not picked here.
            AttackGen = Random.Range(1, 4);
            if(AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack_1");
            }
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack_2");
            }
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack_3");
            }
            yield return new WaitForSeconds(0.4f);
            SkSwordSwipe.pitch = Random.Range(0.6f, 1.0f);
            SkSwordSwipe.Play();
            // Written on every swing, 0.4 seconds in, whether or not it lands; in
            // AldSkeletonWarrior2AI the field is static and 2 starts death, so every instance of
            // that class dies once free.
            AldSkeletonWarrior1AI.SkeletonActivate = 2;
            AldSkeletonWarrior2AI.SkeletonActivate = 2;
            // If the player has died, the shield check and hitbox are skipped and only the
            // recovery wait follows.
            if (!GlobalHealth.PlayerDied && StatusCheck == 0)
            {
                yield return new WaitForSeconds(0.2f);
                if (HittingShield)//ifcharacterisblockingwithurshield
                {
                    ShieldManager.ShieldBlock = true;
                }
                else
                {
                    // The hitbox is live for 0.1 seconds; a knockback or bash in this window
                    // disables it when stopping the coroutine.
                    SwingBox.GetComponent<BoxCollider>().enabled = true;
                    yield return new WaitForSeconds(0.1f);
                    SwingBox.GetComponent<BoxCollider>().enabled = false;
                }
            }
            // These recovery waits run in every case, so IsAttacking always clears unless the
            // coroutine is stopped.
            if (AttackGen == 1)
            {
                yield return new WaitForSeconds(0.75f);
            }

            if (AttackGen == 2)
            {
                yield return new WaitForSeconds(0.75f);
            }

            if (AttackGen == 3)
            {
                yield return new WaitForSeconds(0.6f);
            }
            transform.LookAt(TheDest.transform);
            transform.LookAt(TheDest.transform);
            IsAttacking = false;
        }
    }

    /// <summary>
    /// Stagger: StatusCheck 5 blocks chasing and attacking in Update while one of two hit clips
    /// plays; after 0.5 seconds it returns to 0 unless it is 9.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        StatusCheck = 5;
        TheEnemy.GetComponent<Animation>().Stop("Walk");
        TheEnemy.GetComponent<Animation>().Stop("Idle");
        TheEnemy.GetComponent<Animation>().Stop("Attack_1");
        TheEnemy.GetComponent<Animation>().Stop("Attack_2");
        TheEnemy.GetComponent<Animation>().Stop("Attack_3");
        TheEnemy.GetComponent<Animation>().Stop("Attack_4");
        TheEnemy.GetComponent<Animation>().Stop("Get_Hit_1");
        TheEnemy.GetComponent<Animation>().Stop("Get_Hit_2");
        // (1, 3) yields 1 or 2, one per hit clip.
        knockbackGen = Random.Range(1, 3);
        if (knockbackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Get_Hit_1");
        }
        if (knockbackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Get_Hit_2");
        }
        yield return new WaitForSeconds(0.5f);
        if(StatusCheck != 9)
        {
            StatusCheck = 0;
        }

    }

    /// <summary>
    /// Speed drops to 1 for 10 seconds and is then set to 4, whatever it was before.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 1;
        yield return new WaitForSeconds(10);
        IceSlowEffect.SetActive(false);
        GetComponent<NavMeshAgent>().speed = 4;

    }
    /// <summary>
    /// Clears HittingShield one second after contact was registered, so it only stays true through
    /// fresh OnTriggerStay events.
    /// </summary>
    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1);
        HittingShield = false;
    }
}
