/*
 * Drives a ghost enemy that rises from the ground, chases TheDest on a NavMeshAgent, attacks or
 * taunts when it touches the player's area trigger, staggers when knocked back, and pays out
 * rewards when its health runs out. Each frame, Update reads the shared flags IsAlert,
 * AttackTrigger, IsAttacking and StatusCheck to choose between standing still, chasing and
 * starting the InflictDamage coroutine. The trigger callbacks set those flags and subtract damage
 * read from static values on other classes. Coroutines time the rise, the attack, the stagger, the
 * ice slow and the shield window. StatusCheck is 0 in normal play, 5 during a stagger and 9 once
 * dead, and most paths check it before acting.
 */
using System.Collections;
using UnityEngine.AI;
using UnityEngine;

public class GhostAI : MonoBehaviour
{
    /// <summary>
    /// The ghost chases and faces this target. It must be assigned before Start runs, because Start
    /// and Update read its transform directly.
    /// </summary>
    public GameObject TheDest;
    public int EnemyHealth = 25;
    public int EnemyExp = 10;
    /// <summary>
    /// PortalKill and UnderTownKill are added to PortalManager.EnemyCount and
    /// UnderTownManager.EnemyCount on death, so leaving one at 0 adds nothing to that count.
    /// </summary>
    public int PortalKill;
    public int UnderTownKill;
    [SerializeField] private ParticleSystem HitParticle;
    [SerializeField] private ParticleSystem MSParticle;
    [SerializeField] private ParticleSystem FFParticle;
    float TheDistance;
    int HealthCheck;
    /// <summary>
    /// Only KnockBackDelay sets this (5, then back to 0), along with the death branch of Update,
    /// which sets 9 and never clears it.
    /// </summary>
    int StatusCheck;
    float acceleration;
    int DeathGen;
    int parryGen;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;
    public AudioSource DamageHit;
    public AudioSource GhostWhisper1;
    public AudioSource GhostWhisper2;
    public AudioSource GhostWhisper3;
    public AudioSource GhostWhisperV;
    public AudioSource SkMagicHit;
    public AudioSource SkMagicSwordHit;
    public AudioSource FireDamage;
    public AudioSource IceDamage;
    public GameObject TheEnemy;
    public GameObject SkCollider;
    public GameObject SwingBox;
    bool IsAlert;
	NavMeshAgent TheAgent;
	bool AttackTrigger;
	bool IsAttacking;
	int AttackNumber;
	int AttackGen;
    int riseGen;
	float TargetDistance;
	int KnockBackGen;
    /// <summary>
    /// OnTriggerStay raises this for 0.5 s when the ghost touches a Shield. While it is set, a
    /// landing attack flags ShieldManager.ShieldBlock instead of enabling the SwingBox hit
    /// collider.
    /// </summary>
    public bool HittingShield;
    public GameObject ItemSpawn;
    public GameObject IceSlowEffect;

    void Start()
    {
        HealthCheck = EnemyHealth;
        TheAgent = GetComponent<NavMeshAgent>();
        transform.LookAt(TheDest.transform);

        // Health is scaled with integer math. With the default 25, level 1 gives 12 (integer
        // division drops the half), level 2 gives 50, level 3 gives 100, and any other level keeps
        // 25.
        if (GlobalStats.DifficultyLvl == 1)
        {
            EnemyHealth /= 2;
        }
        if(GlobalStats.DifficultyLvl == 2)
        {
            EnemyHealth *= 2;
        }
        if(GlobalStats.DifficultyLvl == 3)
        {
            EnemyHealth *= 4;
        }
        // The ghost stays idle and unalert until this coroutine sets IsAlert after the 2.2 s rise
        // (a stagger cuts the rise short and sets it when it ends).
        StartCoroutine(GhostRiseStart());
    }

    void Update()
    {
        // Distance is refreshed only in the normal state, so during a stagger or after death
        // TheDistance keeps its last value.
        if(StatusCheck == 0)
        {
            TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);
            
        }
        if (IsAlert == false && StatusCheck == 0)
        {
            // Setting the destination to the ghost's own position holds it in place while it is
            // not yet alert.
            TheAgent.SetDestination(transform.position);
        }
        if (PauseMenu1.PauseMenuActive == false && IsAlert == true)
        {
            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {
               // The 1.0 unit margin stops the agent from pushing into the target once it is
               // close. The idle clip plays whether the ghost is moving or not.
               if(TheDistance > 1.0f)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }
                
                TheEnemy.GetComponent<Animation>().Play("Idle_1");
                
            }

            // InflictDamage sets IsAttacking before its first yield, so this starts only one
            // attack coroutine. AttackTrigger stays true until the player area is left.
            if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
                StartCoroutine(InflictDamage());
            }
        }
        else
        {
            // This branch runs when paused or not yet alert. The ghost is held still except in
            // states 5 and 9, where the agent is left alone.
            if(StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
        }
        // Death waits for state 0. If health drops during a stagger, it is handled only after
        // KnockBackDelay returns StatusCheck to 0. Setting 9 at the end keeps this block from
        // running twice.
        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            // Stopping all coroutines also ends any ice slow partway through, so IceSlowEffect is
            // switched off by hand below.
            StopAllCoroutines();
            GhostWhisperV.pitch = Random.Range(0.6f, 1.0f);
            GhostWhisperV.Play();
            TheAgent.enabled = false;
            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            TheEnemy.GetComponent<Animation>().Stop("Idle_1");
            TheEnemy.GetComponent<Animation>().Stop("Scares_1");
            TheEnemy.GetComponent<Animation>().Stop("Scares_2");
            TheEnemy.GetComponent<Animation>().Stop("Damage_1x");
            TheEnemy.GetComponent<Animation>().Stop("Damage_2x");
            TheEnemy.GetComponent<Animation>().Stop("Attack1");
            TheEnemy.GetComponent<Animation>().Stop("Attack2");
            PortalManager.EnemyCount += PortalKill;
            UnderTownManager.EnemyCount += UnderTownKill;
            IceSlowEffect.SetActive(false);
            SwingBox.SetActive(false);
            SkCollider.SetActive(false);
            SpiritBarManager.CurrentSpirit += EnemyExp;
            GlobalStats.Experience += EnemyExp;
            GlobalStats.KillCount += 1;
            ItemSpawn.SetActive(true);
            // Random.Range with ints excludes the upper bound, so DeathGen is 1 or 2 with even
            // odds.
            DeathGen = Random.Range(1, 3);
            if (DeathGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("Dead_1");
            }
            if (DeathGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Dead_2");
            }
            StatusCheck = 9;
        }
    }
    /// <summary>
    /// Health is reduced by KnockBackDamage even after death, but the stagger and the
    /// Swing1HSword.BashImpactCk flag only happen while the ghost is alive.
    /// </summary>
    private void BashEnemy(int KnockBackDamage)
    {
        EnemyHealth -= KnockBackDamage;
        if (StatusCheck != 9)
        {
            StopAllCoroutines();
            AttackNumber = 0;
            IsAttacking = false;
            AttackTrigger = false;
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            StartCoroutine(KnockBackDelay());
        }
    }
    IEnumerator GhostRiseStart()
    {
        // riseGen is 1, 2 or 3, which picks one of three rise clips.
        riseGen = Random.Range(1, 4);
        if (riseGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("from_the_ground");
        }
        if (riseGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("from_the_ground_2");
        }
        if (riseGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("from_the_ground_3");
        }
        yield return new WaitForSeconds(2.2f);
        IsAlert = true;
    }
	IEnumerator InflictDamage()
	{
        if (StatusCheck == 0)
        {
            IsAttacking = true;
            TheEnemy.GetComponent<Animation>().Stop("Idle_1");
            TheEnemy.GetComponent<Animation>().Stop("Scares_1");
            TheEnemy.GetComponent<Animation>().Stop("Scares_2");
            TheEnemy.GetComponent<Animation>().Stop("Damage_1x");
            TheEnemy.GetComponent<Animation>().Stop("Damage_2x");
            TheEnemy.GetComponent<Animation>().Stop("Attackx");
            // AttackGen runs from 1 to 5. Values 1 to 3 (three in five) swing. Values 4 and 5 play
            // a taunt that keeps IsAttacking set for 5 s and deals no damage.
            AttackGen = Random.Range(1, 6);
            if (AttackGen <= 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Attackx");
                
                // A 1 s windup comes before the whisper and the hit window.
                yield return new WaitForSeconds(1f);
                GhostWhisper1.pitch = Random.Range(0.6f, 1.0f);
                GhostWhisper1.Play();
                // AttackNumber limits each swing to one hit. It returns to 0 when the cycle ends,
                // about 2.9 s after it starts, or when a stagger cuts it short.
                if (GlobalHealth.PlayerDied == false && AttackNumber == 0)
                {
                    if (StatusCheck == 0)
                    {
                        // If a shield was touched within the last 0.5 s, the hit becomes a block
                        // signal for ShieldManager. Otherwise the SwingBox collider is live for
                        // 0.1 s to strike the player.
                        if(HittingShield == true)
                        {
                            ShieldManager.ShieldBlock = true;
                        }
                        else
                        {
                            SwingBox.GetComponent<BoxCollider>().enabled = true;
                            yield return new WaitForSeconds(0.1f);
                            SwingBox.GetComponent<BoxCollider>().enabled = false;
                        }
                        
                    }
                    
                    
                    AttackNumber = 1;
                }
                yield return new WaitForSeconds(0.8f);
                TheEnemy.GetComponent<Animation>().Play("Idle_1");
                yield return new WaitForSeconds(1);
                // The ghost turns back to face the target before the next cycle.
                transform.LookAt(TheDest.transform);
                AttackNumber = 0;
                IsAttacking = false;
            }
            if (AttackGen == 4)
            {
                TheEnemy.GetComponent<Animation>().Play("Scares_1");
                GhostWhisper2.pitch = Random.Range(0.6f, 1.0f);
                GhostWhisper2.Play();
                yield return new WaitForSeconds(5);
                AttackNumber = 0;
                IsAttacking = false;
            }
            if (AttackGen == 5)
            {
                GhostWhisper3.pitch = Random.Range(0.6f, 1.0f);
                GhostWhisper3.Play();
                TheEnemy.GetComponent<Animation>().Play("Scares_2");
                yield return new WaitForSeconds(5);
                AttackNumber = 0;
                IsAttacking = false;
            }
        }
	}
	IEnumerator KnockBackDelay()
	{
        // State 5 makes Update skip movement, attack starts and the death check until this
        // coroutine ends.
        StatusCheck = 5;
        // This closes the hit window in case the stagger cut InflictDamage off during its 0.1 s
        // wait.
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        // The StopAllCoroutines that runs before each start of this coroutine ends any
        // SlowDownEnemyOnce partway through its wait, so the slow is cleared and the speed reset
        // to 2 here.
        if (IceSlowEffect.activeSelf)
        {
            IceSlowEffect.SetActive(false);
            GetComponent<NavMeshAgent>().speed = 2f;
        }
        TheEnemy.GetComponent<Animation>().Stop("Idle_1");
        TheEnemy.GetComponent<Animation>().Stop("Scares_1");
        TheEnemy.GetComponent<Animation>().Stop("Scares_2");
        TheEnemy.GetComponent<Animation>().Stop("Damage_1x");
        TheEnemy.GetComponent<Animation>().Stop("Damage_2x");
        TheEnemy.GetComponent<Animation>().Stop("Attackx");
        // KnockBackGen is 1 or 2 and picks the clip, and the wait matches it: 1.33 s for
        // Damage_1x, 1.9 s for Damage_2x.
        KnockBackGen = Random.Range(1, 3);
        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Damage_1x");
            yield return new WaitForSeconds(1.33f);
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Damage_2x");
            yield return new WaitForSeconds(1.9f);
        }
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
            IsAlert = true;
        }  
    }
    private void OnTriggerEnter(Collider other)
    {
        // AttackTrigger is armed only while the ghost is not attacking and not staggered.
        // OnTriggerStay re-arms it on each physics step while the player area stays in contact.
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;
        }

        if (other.gameObject.tag == "KnockbackArea")
        {
            // parryGen is 1 to 4 and chooses one of the four impact sounds.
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
            // Every knockback contact costs GlobalStats.KnockbackBonus health, and this is applied
            // before the state check.
            EnemyHealth -= GlobalStats.KnockbackBonus;
            if (StatusCheck != 9)
            {
                // Knockback cancels the current attack or taunt and restarts the knockback timer,
                // so the attack's own reset of AttackNumber is done here.
                StopAllCoroutines();
                AttackNumber = 0;
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }
        }
        // A dash is handled like a knockback, with the same damage and stagger, but plays a
        // whisper instead of a parry sound.
        if (other.gameObject.tag == "Dash")
        {
            GhostWhisper1.Play();
            EnemyHealth -= GlobalStats.KnockbackBonus;
            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                AttackNumber = 0;
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }
        }
        if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage")
        {
            
            // Character 6 with weapon 1 heals the player by MagicDamage on one hit in four, since
            // Random.Range(1, 5) yields 1 to 4.
            if(CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
                if (Random.Range(1, 5) == 1)
                {
                    GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                }
            }
            DamageHit.Play();
            GhostWhisper1.pitch = Random.Range(0.6f, 1.0f);
            GhostWhisper1.Play();
            HitParticle.Play();
            EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
        }

        if (other.gameObject.tag == "MagicBallP")
        {
            SkMagicHit.Play();
            // With weapon 4, magic balls use the weapon base damage instead of MagicDamage.
            if (WeaponSwap.WeaponEquip == 4)
            {
                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
            }
            else
            {
                EnemyHealth -= GlobalStats.MagicDamage;
            }
        }

        if (other.gameObject.tag == "GhostMagicBall")
        {
            SkMagicHit.Play();
            EnemyHealth -= GhostMagic.GhostMagicDmg;
        }

        if (other.gameObject.tag == "Explosion")
        {
            if(WeaponSwap.WeaponEquip == 3)
            {
                GhostWhisper3.pitch = Random.Range(0.6f, 1.0f);
                GhostWhisper3.Play();
                EnemyHealth -= FireCrossbow.ExplosionDamage;
            }
            else
            {
                // Explosions from any weapon other than 3 deal MagicDamage plus 10.
                int ExpDamage = GlobalStats.MagicDamage + 10;
                EnemyHealth -= ExpDamage;
            }
            
        }

        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = Random.Range(0.95f, 1.0f);
            FireDamage.Play();
            FFParticle.Play();
            GhostWhisper2.pitch = Random.Range(0.6f, 1.0f);
            GhostWhisper2.Play();
            // With weapon 5, fireballs use SwingSword.FireballDamage; any other weapon uses
            // MagicDamage.
            if(WeaponSwap.WeaponEquip == 5)
            {
                EnemyHealth -= SwingSword.FireballDamage;
            }
            else
            {
                EnemyHealth -= GlobalStats.MagicDamage;
            }
        }

        if (other.gameObject.tag == "Axe")
        {
            HitParticle.Play();
            GhostWhisper2.pitch = Random.Range(0.6f, 1.0f);
            GhostWhisper2.Play();
            EnemyHealth -= ThrowAxe.BaseDamage;
        }

        if (other.gameObject.tag == "IceMagic")
        {
            HitParticle.Play();
            GhostWhisper2.pitch = Random.Range(0.6f, 1.0f);
            GhostWhisper2.Play();
            IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();
            // Ice hits deal 5 more than MagicDamage, for example 15 when MagicDamage is 10, and
            // then start a slow.
            int IceMagicDamage = GlobalStats.MagicDamage + 5;
            EnemyHealth -= IceMagicDamage;
            StartCoroutine(SlowDownEnemyOnce());
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = Random.Range(0.95f, 1.0f);
            SkMagicSwordHit.Play();
            MSParticle.Play();
            EnemyHealth -= GhostWeapons.GhostMeleeDmg;
        }

        // Random.Range(1, 101) yields 1 to 100, so a TobiasWeapon contact slows the ghost one time
        // in four. It deals no damage here.
        if(other.gameObject.tag == "TobiasWeapon" && Random.Range(1,101) <= 25)
        {
            IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();
            StartCoroutine(SlowDownEnemyOnce());
        }
    }

    /// <summary>
    /// Each call runs its own 10 s timer at speed 0.5, and overlapping calls are not merged. A slow
    /// started at 0 s restores speed 2 at 10 s even if a second hit came at 6 s, and the second
    /// call then turns the effect off again at 16 s.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 0.5f;
        yield return new WaitForSeconds(10.0f);
        IceSlowEffect.SetActive(false);
        GetComponent<NavMeshAgent>().speed = 2f;

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;
        }
        // Only one 0.5 s timer runs at a time. While the ghost is still touching the shield, this
        // re-raises the flag once the timer has cleared it.
        if (other.gameObject.tag == "Shield" && HittingShield == false)
        {
            StartCoroutine(HitShieldCheck());
            HittingShield = true;
        }
    }
    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(0.5f);
        HittingShield = false;
    }
    private void OnTriggerExit(Collider other)
    {
        // Leaving the player area disarms the next attack, but an attack that is already running
        // finishes.
        if (other.gameObject.tag == "PlayerArea")
        {
            AttackTrigger = false;
        }
        // Leaving the shield clears the flag at once, ahead of the 0.5 s timer, which later sets
        // it false again.
        if (other.gameObject.tag == "Shield")
        {
            HittingShield = false;
        }

    }
}
