/*
 * Drives one skeleton enemy through a small state machine. Update reads the shared static
 * SkeletonActivate (0 idle, 1 active, 2 dying) and the per-instance StatusCheck (0 free, 5
 * staggered, 9 dead) to pick one action each frame: hold still, chase TheDest with the
 * NavMeshAgent, start an attack, or run the one-time death setup. Trigger callbacks raise
 * AttackTrigger while the BalthorArea volume overlaps, play hit sounds and particles for many
 * tags, and start a stagger on knockback or bash. InflictDamage and KnockBackDelay are started and
 * stopped by their string names and coordinate through IsAttacking and StatusCheck, so Update
 * never starts a second attack while one runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class AldSkeletonWarrior2AI : MonoBehaviour
{
    /// <summary>
    /// Chased and faced by the skeleton and read every frame from Start onward, so it must be
    /// assigned before the object is enabled.
    /// </summary>
    public GameObject TheDest;
    /// <summary>
    /// 0 lets the skeleton move and attack, 5 is held for the half-second stagger in
    /// KnockBackDelay, and 9 marks it dead; nothing resets 9, so the death block in Update runs
    /// once.
    /// </summary>
    int StatusCheck = 0;
    /// <summary>
    /// Static, so one value drives every instance of this class: 0 idles them all, 1 lets them act,
    /// and 2 kills each one whose StatusCheck is 0. BalthorBattleAI and the BalthorDamage trigger
    /// below write 2.
    /// </summary>
    public static int SkeletonActivate = 0;
    [SerializeField]
    ParticleSystem HitParticle;
    [SerializeField]
    ParticleSystem MSParticle;
    [SerializeField]
    ParticleSystem FFParticle;
    float TheDistance;
    float acceleration;
    int DamSoundGen;
    int parryGen;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;
    public AudioSource DamageHit;
    public AudioSource SkSwordHit1;
    public AudioSource SkSwordHit2;
    public AudioSource SkSwordHit3;
    public AudioSource SkSwordHit4;
    public AudioSource SkSwordHit5;
    public AudioSource SkSwordSwipe;
    public AudioSource SkMagicHit;
    public AudioSource SkMagicSwordHit;
    public AudioSource SkSmashHitL;
    public AudioSource SkSmashHitH;
    public AudioSource SkDeath;
    public AudioSource FireDamage;
    public AudioSource IceDamage;
    public GameObject TheEnemy;

    public GameObject ObjectHolding;
    public GameObject ObjectHoldingDrop;
    public GameObject ObjectHolding2;
    public GameObject ObjectHoldingDrop2;
    public GameObject SkCollider;
    NavMeshAgent TheAgent;
    /// <summary>
    /// Raised while the BalthorArea trigger overlaps and cleared on exit or bash; Update turns it
    /// into an attack.
    /// </summary>
    bool AttackTrigger;
    /// <summary>
    /// True from the first step of InflictDamage until its recovery wait ends; blocks chasing, new
    /// attacks and AttackTrigger being raised.
    /// </summary>
    bool IsAttacking;
    int AttackGen;
    float TargetDistance;
    /// <summary>
    /// True while a Shield trigger has been seen within the last second; InflictDamage reads it to
    /// decide whether the swing is blocked.
    /// </summary>
    bool HittingShield;
    public GameObject IceSlowEffect;
    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
        transform.LookAt(TheDest.transform);
    }

    void Update()
    {
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        // While inactive, the idle clip is replayed each frame and the destination is set to the
        // current position, which keeps the agent in place.
        if(SkeletonActivate == 0)
        {
            TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Idle");
            TheAgent.SetDestination(transform.position);
        }
        // A pause, or any state other than 1, falls to the else branch, which also pins the agent,
        // but only while StatusCheck is 0.
        if (!PauseMenu1.PauseMenuActive && SkeletonActivate == 1)
        {
            //ChaseTheDest
            if (!AttackTrigger && !IsAttacking && StatusCheck == 0)
            {
                // Within one unit the previous destination is left alone, while the walk clip
                // still plays.
                if (TheDistance > 1)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }
                //AnimationCheck
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Walk");
            }

            // Only one attack starts: StartCoroutine runs InflictDamage up to its first yield at
            // once, setting IsAttacking, so next frame's test fails.
            if (AttackTrigger && !IsAttacking && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
                StartCoroutine("InflictDamage");
            }

        }
        else
        {
            if(StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
        }
        // Death needs StatusCheck 0, so a skeleton caught mid-stagger (5) dies once KnockBackDelay
        // returns it to 0 after 0.5 seconds; setting 9 at the end stops the block from repeating.
        if(SkeletonActivate == 2 && StatusCheck == 0)
        {
            // This also ends any running slow, which is why IceSlowEffect is switched off by hand
            // below.
            StopAllCoroutines();
            SkDeath.Play();
            TheAgent.enabled = false;
            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Walk");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Idle");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack2");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Kick");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Impact");
            IceSlowEffect.SetActive(false);
            SkCollider.SetActive(false);
            // The held items are swapped for their drop copies.
            ObjectHolding.SetActive(false);
            ObjectHoldingDrop.SetActive(true);
            ObjectHolding2.SetActive(false);
            ObjectHoldingDrop2.SetActive(true);
            TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Death");
            StatusCheck = 9;
        }
    }

    void BashEnemy(int KnockBackDamage)
    {
        if (StatusCheck != 9)
        {
            // Stopping the attack would leave IsAttacking stuck true, which is why both flags are
            // reset by hand.
            StopCoroutine("InflictDamage");
            // Stopping a running KnockBackDelay first keeps two staggers from overlapping; the new
            // one restarts the full 0.5 seconds.
            StopCoroutine("KnockBackDelay");
            IsAttacking = false;
            AttackTrigger = false;
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            StartCoroutine("KnockBackDelay");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // OnTriggerStay repeats this test, so an attack still starts if the target was already
        // inside when the skeleton became free again.
        if (other.gameObject.tag == "BalthorArea" && !IsAttacking && StatusCheck == 0)
        {
            AttackTrigger = true;
        }

        if (other.gameObject.tag == "KnockbackArea")
        {
            // Int Random.Range excludes its upper bound, so (1, 5) picks one of the four parry
            // sounds; the sound plays even after death.
            parryGen = Random.Range(1, 5);
            if (parryGen == 1) { ParryImpact1.Play(); }
            if (parryGen == 2) { ParryImpact2.Play(); }
            if (parryGen == 3) { ParryImpact3.Play(); }
            if (parryGen == 4) { ParryImpact4.Play(); }

            if (StatusCheck != 9)
            {
                // Only the attack and a stagger are stopped, so a running slow still ends on time.
                StopCoroutine("InflictDamage");
                StopCoroutine("KnockBackDelay");
                // Unlike BashEnemy, AttackTrigger is kept, so with the target still in range the
                // skeleton attacks again as soon as the stagger ends.
                IsAttacking = false;
                StartCoroutine("KnockBackDelay");
            }
        }

        if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage")
        {
            DamageHit.Play();
            // (1, 6) yields 1 to 5, one value per sword hit sound.
            DamSoundGen = Random.Range(1, 6);
            if (DamSoundGen == 1) { SkSwordHit1.Play(); }
            if (DamSoundGen == 2) { SkSwordHit2.Play(); }
            if (DamSoundGen == 3) { SkSwordHit3.Play(); }
            if (DamSoundGen == 4) { SkSwordHit4.Play(); }
            if (DamSoundGen == 5) { SkSwordHit5.Play(); }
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
            // Float Random.Range includes both ends, so the pitch varies by up to 5 percent below
            // normal.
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
            // 25 of the 100 integers from 1 to 100 pass, a 25 percent chance per hit.
            if(Random.Range(1, 101) <= 25)
            {
                IceDamage.pitch = Random.Range(0.95f, 1.0f);
                IceDamage.Play();
                StartCoroutine(SlowDownEnemyOnce());
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "BalthorArea" && !IsAttacking && StatusCheck == 0)
        {
            AttackTrigger = true;
        }

        if (other.gameObject.tag == "BalthorDamage")
        {
            // Because SkeletonActivate is static, this sets every skeleton of this class to dying,
            // not just this one.
            SkeletonActivate = 2;
        }

        if (other.gameObject.tag == "Shield")
        {
            // The flag is set only when clear, so one HitShieldCheck runs per contact; while the
            // shield stays inside, the flag drops after 1 second and the next stay event raises it
            // again.
            if (!HittingShield)
            {
                StartCoroutine(HitShieldCheck());
                HittingShield = true;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "BalthorArea")
        {
            AttackTrigger = false;
        }

        if (other.gameObject.tag == "Shield")
        {
            HittingShield = false;
        }
    }

    /// <summary>
    /// One swing: all clips are stopped, attack 1, 2 or 3 is picked, the swipe sounds at 0.4 s,
    /// then, if the player lives, 0.2 s later ShieldManager.ShieldBlock is set when the shield
    /// touches, or else 0.1 s passes, then a recovery wait. Example: AttackGen 1 without shield
    /// takes 0.4 + 0.2 + 0.1 + 0.75 = 1.45 seconds before IsAttacking clears.
    /// </summary>
    IEnumerator InflictDamage()
    {
        // When StatusCheck is not 0 the coroutine ends at once without setting IsAttacking.
        if (StatusCheck == 0)
        {
            IsAttacking = true;
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Walk");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Idle");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack2");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Kick");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Impact");
            // (1, 4) gives 1 to 3: two sword swings or a kick.
            AttackGen = Random.Range(1, 4);

            if(AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Attack");
            }
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Attack2");
            }
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Kick");
            }
            yield return new WaitForSeconds(0.4f);
            SkSwordSwipe.pitch = Random.Range(0.6f, 1.0f);
            SkSwordSwipe.Play();
            if (!GlobalHealth.PlayerDied && StatusCheck == 0)
            {
                yield return new WaitForSeconds(0.2f);
                if (HittingShield)//ifcharacterisblockingwithurshield
                {
                    ShieldManager.ShieldBlock = true;
                }
                else
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
            // These waits also run when the player-died check skipped the block above, so
            // IsAttacking still clears at the end.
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
            // Facing TheDest again here aims the next swing at the target's current position.
            transform.LookAt(TheDest.transform);
            transform.LookAt(TheDest.transform);
            IsAttacking = false;
        }
    }

    /// <summary>
    /// Stagger: StatusCheck 5 blocks chasing, attacking and the death block in Update while the
    /// impact clip plays from a stopped state; after 0.5 seconds control returns unless StatusCheck
    /// is 9.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        StatusCheck = 5;
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Walk");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Idle");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack2");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Kick");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Impact");
        TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Impact");
        yield return new WaitForSeconds(0.5f);
        if (StatusCheck != 9)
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
    /// Clears HittingShield one second after contact was registered, so the flag only stays true
    /// through fresh OnTriggerStay events.
    /// </summary>
    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1);
        HittingShield = false;
    }
}
