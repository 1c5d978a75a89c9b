/*
 * Drives a melee skeleton enemy using two state values: the static SkeletonActivate (0 idle, 1
 * active, 2 dying) and the per-instance StatusCheck (0 free to act, 5 knocked back, 9 dead). Each
 * frame, Update walks the NavMeshAgent toward TheDest. Once a trigger has set AttackTrigger,
 * Update instead starts InflictDamage, whose IsAttacking flag blocks further attacks until its
 * timed waits end. Trigger callbacks react to tagged colliders: hits play random sounds and
 * particles, knockback and BashEnemy restart KnockBackDelay, and ice slows the agent. A
 * "BalthorDamage" contact sets SkeletonActivate to 2, so the next Update runs the one-time death
 * sequence.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class AldSkeletonWarrior1AI : MonoBehaviour
{
    public GameObject TheDest; 
    /// <summary>
    /// Every movement, attack and death branch is gated on this value: 0 lets the skeleton act,
    /// KnockBackDelay holds it at 5 for half a second, and the death block sets 9 permanently.
    /// </summary>
    int StatusCheck;
    /// <summary>
    /// Static, so all skeletons of this class share one value. A single skeleton touching
    /// "BalthorDamage" sets it to 2, and every instance then runs its death block on its next
    /// Update.
    /// </summary>
    public static int SkeletonActivate;
    [SerializeField] ParticleSystem HitParticle;
    [SerializeField] ParticleSystem MSParticle;
    [SerializeField] ParticleSystem FFParticle;
    float TheDistance;
    float acceleration;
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
    int DamSoundGen;
    int parryGen;
    public GameObject TheEnemy;
    public GameObject ObjectHolding;
    public GameObject ObjectHoldingDrop;
    public GameObject ObjectHolding2;
    public GameObject ObjectHoldingDrop2;
    public GameObject SkCollider;
    private NavMeshAgent TheAgent;
    /// <summary>
    /// True while the "BalthorArea" trigger overlaps. It is cleared on exit or by BashEnemy, and
    /// Update starts an attack only while it is true.
    /// </summary>
    bool AttackTrigger;
    /// <summary>
    /// True for the whole InflictDamage run, which stops Update from starting a second attack
    /// coroutine on later frames.
    /// </summary>
    bool IsAttacking;
    int AttackGen;
    float TargetDistance;
    /// <summary>
    /// Set on "Shield" contact and cleared on exit or one second later by HitShieldCheck.
    /// InflictDamage reads it mid-swing to decide whether the blow is blocked.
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
        if (SkeletonActivate == 0)
        {
            TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Idle");
            // Setting the destination to the current position parks the agent in place.
            TheAgent.SetDestination(transform.position);
        }
        if (PauseMenu1.PauseMenuActive == false && SkeletonActivate == 1)
        {
            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {
                // Within 1 unit the destination is left as it was, but the walk animation still
                // plays.
                if (TheDistance > 1f)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }
                    TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Walk");
            }
            if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
                // StartCoroutine runs InflictDamage up to its first yield immediately. IsAttacking
                // is therefore already true, so this branch is not taken again on the next frame.
                StartCoroutine("InflictDamage");
            }
        }
        else if (StatusCheck == 0)
        {
            // When the game is paused or the skeleton is not active, the agent is held in place,
            // unless it is knocked back or dead.
            TheAgent.SetDestination(transform.position);
        }
        // Requiring StatusCheck 0 means a skeleton in knockback (5) dies only after KnockBackDelay
        // returns it to 0. Setting 9 at the end makes this block run once.
        if (SkeletonActivate == 2 && StatusCheck == 0)
        {
            // This cancels any running attack, knockback or slow coroutine. The slow effect is
            // hidden below because its coroutine no longer gets to do it.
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
            ObjectHolding.SetActive(false);
            // Each held object is swapped for its drop counterpart.
            ObjectHoldingDrop.SetActive(true);
            ObjectHolding2.SetActive(false);
            ObjectHoldingDrop2.SetActive(true);
            TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Death");
            StatusCheck = 9;
        }
    }
    /// <summary>
    /// Interrupts any attack or knockback and restarts the knockback; it does nothing once the
    /// skeleton is dead. Unlike a parry, it also clears AttackTrigger, so the next attack waits for
    /// a trigger callback to set it again.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {
        if (StatusCheck != 9)
        {
            // StopCoroutine with a string only stops coroutines that were started with the same
            // string. That is why both coroutines are started by name.
            StopCoroutine("InflictDamage");
            StopCoroutine("KnockBackDelay");
            IsAttacking = false;
            AttackTrigger = false;
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            StartCoroutine("KnockBackDelay");
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "BalthorArea" && IsAttacking == false && StatusCheck == 0)
        {
           AttackTrigger = true;
        }
        if (other.gameObject.tag == "KnockbackArea")
        {
            // Integer Random.Range excludes the upper bound, so this picks 1 to 4, one value per
            // parry sound.
            parryGen = Random.Range(1, 5);
            if (parryGen == 1)
            {
                ParryImpact1.Play();
            }
            if (parryGen == 2)
            {
                ParryImpact2.Play(); 
            }
            if (parryGen == 3)
            {
                ParryImpact3.Play(); 
            }
            if (parryGen == 4)
            {
                ParryImpact4.Play(); 
            }
            // AttackTrigger is left set here, so a skeleton still in range attacks again as soon
            // as the 0.5 s knockback ends.
            if (StatusCheck != 9)
            {
                StopCoroutine("InflictDamage");
                StopCoroutine("KnockBackDelay");
                IsAttacking = false;
                StartCoroutine("KnockBackDelay");
            }
        }
        if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage")
        {
            DamageHit.Play();
            // Picks 1 to 5, one value per sword-hit sound.
            DamSoundGen = Random.Range(1, 6);
            if (DamSoundGen == 1)
            {
                SkSwordHit1.Play();
            }
            if (DamSoundGen == 2)
            {
                SkSwordHit2.Play();
            }
            if (DamSoundGen == 3)
            {
                SkSwordHit3.Play();
            }
            if (DamSoundGen == 4)
            {
                SkSwordHit4.Play();
            }
            if (DamSoundGen == 5)
            {
                SkSwordHit5.Play();
            }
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
            FireDamage.pitch = Random.Range(0.95f, 1f);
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
            IceDamage.pitch = Random.Range(0.95f, 1f);
            IceDamage.Play();
            // Every ice hit starts its own slow coroutine. With overlapping hits, the earliest one
            // to finish restores speed 4 and hides the effect.
            StartCoroutine(SlowDownEnemyOnce());
        }
        if (other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = Random.Range(0.95f, 1f);
            SkMagicSwordHit.Play();
            MSParticle.Play();
        }
        // Random.Range(1, 101) yields 1 to 100, so this branch runs on 25% of "TobiasWeapon"
        // contacts.
        if (other.gameObject.tag == "TobiasWeapon" && Random.Range(1, 101) <= 25)
        {
            IceDamage.pitch = Random.Range(0.95f, 1f);
            IceDamage.Play();
            StartCoroutine(SlowDownEnemyOnce());
        }
    }
    void OnTriggerStay(Collider other)
    {
        // Setting this again every physics step keeps the attack armed while the area still
        // overlaps, even after BashEnemy has cleared it.
        if (other.gameObject.tag == "BalthorArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;
        }
        if (other.gameObject.tag == "BalthorDamage")
        {
            SkeletonActivate = 2;
        }
        // The flag is set once per contact, and HitShieldCheck clears it after one second so a
        // long contact re-arms.
        if (other.gameObject.tag == "Shield" && HittingShield == false)
        {
            StartCoroutine(HitShieldCheck());
            HittingShield = true;
        }
    }
    void OnTriggerExit(Collider other)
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
    /// Timing for the first attack type is 0.4 + 0.2 + 0.1 + 0.75 = 1.45 s when not blocked, and
    /// 1.35 s when the shield is in contact. The kick takes 0.4 + 0.2 + 0.1 + 0.6 = 1.3 s. If the
    /// player has died, the middle waits are skipped.
    /// </summary>
    IEnumerator InflictDamage()
    {
        if (StatusCheck == 0)
        {
            IsAttacking = true;
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Walk");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Idle");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack2");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Kick");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Impact");
            // Picks 1 to 3, one value per attack animation.
            AttackGen = Random.Range(1, 4);
            if (AttackGen == 1)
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
            SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
            SkSwordSwipe.Play();
            if (GlobalHealth.PlayerDied == false && StatusCheck == 0)
            {
                yield return new WaitForSeconds(0.2f);
            if (HittingShield == true)
            {
                // The block is decided 0.6 s into the swing from whether a shield is touching at
                // that moment.
                ShieldManager.ShieldBlock = true;
            }
                else
            {
                    yield return new WaitForSeconds(0.1f);
                }
            }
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
            // The skeleton turns back toward the target before IsAttacking is cleared and the next
            // attack can begin.
            transform.LookAt(TheDest.transform);
            transform.LookAt(TheDest.transform);
            IsAttacking = false;
        }
    }
    /// <summary>
    /// Holding StatusCheck at 5 for 0.5 s stops Update from moving, attacking or running the death
    /// block.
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
        // A death that happened during the wait is not overwritten.
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }
    /// <summary>
    /// Speed drops to 1 for ten seconds and is then set to 4, whatever the agent's speed was
    /// before.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 1f;
        yield return new WaitForSeconds(10f);
        IceSlowEffect.SetActive(false);
        GetComponent<NavMeshAgent>().speed = 4f;
    }
    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1f);
        HittingShield = false;
    }
}
