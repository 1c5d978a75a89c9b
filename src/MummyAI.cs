/*
 * Runs a NavMesh melee enemy through a life cycle of idling, chasing, attacking, staggering and
 * dying, with the target given by TheDest. Update is the state loop, gated by StatusCheck (0
 * acting, 5 staggered by KnockBackDelay, 9 dead) and by the IsAlert, AttackTrigger and IsAttacking
 * flags. The trigger callbacks take damage from tagged colliders, using values held in static
 * classes such as GlobalStats and WeaponSwap, and they start coroutines. Coroutines carry every
 * timed step: the punch or roar, the stagger, the ice slow, footsteps and death. Knockback and
 * death call StopAllCoroutines, which cancels any timer in flight, so KnockBackDelay resets the
 * flags and speed those timers would have restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Serialization;
using Random = System.Random;
using UnityEngine.SceneManagement;

public class MummyAI : MonoBehaviour
{
    /// <summary>
    /// Target that the agent chases and faces; Update measures TheDistance to it every frame.
    /// </summary>
    public GameObject TheDest;
    /// <summary>
    /// Base health before Start scales it by difficulty; values under 40 switch the walk animation
    /// to Mummy_Walk2.
    /// </summary>
    public int EnemyHealth = 150;
    /// <summary>
    /// Selects between the two fixed agent speeds used by the ice slow: 4 and 1 when set, 2 and 0.5
    /// when not.
    /// </summary>
    public bool FastMummy;
    /// <summary>
    /// Amount added to RuinsManager.EnemyCountMummyW when this enemy dies.
    /// </summary>
    public int RuinsMummyWKill;
    [SerializeField] ParticleSystem HitParticle;
    [SerializeField] ParticleSystem MSParticle;
    [SerializeField] ParticleSystem FFParticle;

    float TheDistance;
    /// <summary>
    /// Health snapshot taken at the end of Start; while idle, any difference from EnemyHealth
    /// counts as being hit and wakes the enemy.
    /// </summary>
    int HealthCheck;
    /// <summary>
    /// Action state: 0 lets Update move, attack and check for death, 5 marks a knockback stagger,
    /// and 9 marks death and blocks further knockbacks.
    /// </summary>
    int StatusCheck;
    float acceleration;
    int DeathGen;
    int parryGen;
    int DamSoundGen;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;

    public AudioSource ImpactEnemy1;
    public AudioSource ImpactEnemy2;
    public AudioSource ImpactEnemy3;
    public AudioSource ImpactEnemy4;
    public AudioSource ImpactEnemy5;
    public AudioSource ImpactEnemy6;

    public AudioSource SlashEnemy1;
    public AudioSource SlashEnemy2;
    public AudioSource SlashEnemy3;
    public AudioSource SlashEnemy4;
    public AudioSource SlashEnemy5;
    public AudioSource SlashEnemy6;

    public AudioSource SkSwordSwipe;
    public AudioSource SkMagicHit;
    public AudioSource SkMagicSwordHit;

    public AudioSource MummyDie1;
    public AudioSource MummyDie2;

    public AudioSource MummyRoar1;
    public AudioSource MummyRoar2;

    public AudioSource FireDamage;
    public AudioSource IceDamage;

    public GameObject TheEnemy;
    public GameObject BonePart;
    public GameObject BoneHold;
    public GameObject SkCollider;
    public GameObject SwingBox;

    bool IsAlert;
    NavMeshAgent TheAgent;
    bool AttackTrigger;
    bool IsAttacking;
    int AttackGen;
    bool doIdle;
    /// <summary>
    /// Idle pose from 1 to 4, chosen once; poses 1 and 2 wake instantly, while 3 and 4 first play a
    /// get-up animation.
    /// </summary>
    int idleGen;
    float TargetDistance;
    int KnockBackGen;
    bool HittingShield;

    public GameObject ItemSpawn;
    public GameObject IceSlowEffect;
    bool iceEffect;
    int stepGen;
    /// <summary>
    /// Set while a footstep coroutine is pending, so Update starts only one at a time.
    /// </summary>
    bool doingStep;
    /// <summary>
    /// Allows footsteps; cleared during attacks, knockback and death.
    /// </summary>
    bool stepActive;
    bool inWater;
    public AudioSource EnemyStep1;
    public AudioSource EnemyStep2;
    public AudioSource EnemyStep3;
    public AudioSource EnemyStep4;
    public AudioSource EnemyStep5;

    public AudioSource WaterStep1;
    public AudioSource WaterStep2;
    public AudioSource WaterStep3;
    public AudioSource WaterStep4;
    public AudioSource WaterStep5;

    /// <summary>
    /// Scales health by difficulty before HealthCheck snapshots it, so the idle hit check compares
    /// against the scaled value.
    /// </summary>
    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
        transform.LookAt(TheDest.transform);


        // Level 1 halves the health (150 becomes 75), level 2 doubles it (300) and level 3
        // multiplies it by four (600); any other level keeps the base value.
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

    /// <summary>
    /// Runs the per-frame state machine: the idle and wake checks, then chasing or starting an
    /// attack while alert and unpaused, then the death check.
    /// </summary>
    void Update()
    {
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        if (!IsAlert)
        {

            // Holds the agent in place while idle, unless a knockback is running.
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }

            // doIdle is never cleared, so only one pose is picked per life; Random.Range with ints
            // excludes the upper bound, so the pose falls between 1 and 4.
            if (!doIdle)
            {
                idleGen = UnityEngine.Random.Range(1, 5);
                if(idleGen == 1)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle1");
                }
                if(idleGen == 2)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle2");
                }
                if(idleGen == 3)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle3");
                }
                if(idleGen == 4)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle4");
                }

                
                doIdle = true;
            }

            // Integer division; for example, a detect range of 15 gives 7.
            int NewRange = GlobalStats.EnemyDetectRange / 2;

            if (TheDistance < NewRange)
            {
                
                // Poses 1 and 2 become alert at once and turn on footsteps; poses 3 and 4 hand off
                // to EnemyGetUpIdle, which sets IsAlert after the get-up animation.
                if(idleGen <= 2)
                {
                    IsAlert = true;
                    stepActive = true;
                }
                else
                {
                    StartCoroutine(EnemyGetUpIdle());
                }
                
            }

            // A hit taken while idle wakes the enemy by the same rule as entering the range.
            if (HealthCheck != EnemyHealth)
            {
                
                if(idleGen <= 2)
                {
                    IsAlert = true;
                    stepActive = true;
                }
                else
                {
                    StartCoroutine(EnemyGetUpIdle());
                }
            }
            
        }

            if (!PauseMenu1.PauseMenuActive && IsAlert)
        {
            // Starts one footstep at a time; AmbientSoundEvent clears doingStep when its interval
            // ends, so the next frame schedules the next step.
            if(stepActive && !doingStep && StatusCheck == 0)
            {
                StartCoroutine(AmbientSoundEvent());
                doingStep = true;
            }

            if (!AttackTrigger && !IsAttacking && StatusCheck == 0)
            {
                // Chases only beyond one unit, so the agent does not push into the target's
                // position.
                if (TheDistance > 1)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }

                

                if (EnemyHealth >= 40)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Walk1");
                }

                if (EnemyHealth < 40)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Walk2");
                }
            }

            

            // InflictDamage sets IsAttacking before its first yield, so this branch starts exactly
            // one attack even though Update runs every frame.
            if (AttackTrigger && !IsAttacking && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);

                StartCoroutine(InflictDamage());
            }

        }
        else
        {
            // Paused or not yet alert: the agent stops, unless it is staggering.
            if(StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
            
        }

        // Death waits until StatusCheck is back to 0, so a killing blow during a stagger takes
        // effect when KnockBackDelay ends; DeathofEnemy then sets 9, which keeps this from firing
        // again.
        if(EnemyHealth <= 0 && StatusCheck == 0)
        {
            StopAllCoroutines();
            StartCoroutine(DeathofEnemy());
        }
    }

    /// <summary>
    /// Applies bash damage and, unless the enemy is already dead, cancels every coroutine (an
    /// attack swing, slow or footstep) and starts a stagger; it also raises
    /// Swing1HSword.BashImpactCk.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {
        EnemyHealth = EnemyHealth - KnockBackDamage;
        if(StatusCheck != 9)
        {
            StopAllCoroutines();
            IsAttacking = false;
            AttackTrigger = false;
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            StartCoroutine(KnockBackDelay());
        }
        
    }

    /// <summary>
    /// Dispatches on the other collider's tag; every matching block runs, and most subtract from
    /// EnemyHealth without checking whether it is already at or below zero.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Starts an attack only when the enemy is free and not staggered; OnTriggerStay re-arms
        // the flag while the player remains inside.
        if(other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
        {
            AttackTrigger = true;
        }
        if(other.gameObject.tag == "WaterWalk")
        {
            inWater = true;
        }
        if(other.gameObject.tag == "KnockbackArea")
        {
            // Range(1,5) gives 1 to 4, one of the four parry sounds.
            parryGen = UnityEngine.Random.Range(1,5);
            if(parryGen == 1)
            {
                ParryImpact1.Play();
            }
            if(parryGen == 2)
            {
                ParryImpact2.Play();
            }
            if(parryGen == 3)
            {
                ParryImpact3.Play();
            }
            if(parryGen == 4)
            {
                ParryImpact4.Play();
            }
            
            // A parry costs KnockbackBonus health and staggers the enemy; like a bash, it
            // interrupts any attack in progress.
            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
            if(StatusCheck != 9)
            {
                StopAllCoroutines();
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }
            
        }

        // A dash hit is handled like a parry but uses four of the six impact sounds.
        if(other.gameObject.tag == "Dash")
        {
            parryGen = UnityEngine.Random.Range(1,5);
            if(parryGen == 1)
            {
                ImpactEnemy1.Play();
            }
            if(parryGen == 2)
            {
                ImpactEnemy2.Play();
            }
            if(parryGen == 3)
            {
                ImpactEnemy3.Play();
            }
            if(parryGen == 4)
            {
                ImpactEnemy4.Play();
            }
            
            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
            if(StatusCheck != 9)
            {
                StopAllCoroutines();
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }
            
        }

        if (other.gameObject.tag == "PlayerWeaponDamage")
        {
            // For character 6 with weapon 1, a 1-in-4 roll (values 1 to 4) heals the player by
            // MagicDamage.
            if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
                int RandGhostHealth = UnityEngine.Random.Range(1, 5);

                if (RandGhostHealth == 1)
                {
                    GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                }
            }

            StartCoroutine(SlashHitPlay());
            HitParticle.Play();
            // Weapon hits take damage without a stagger, so the enemy keeps attacking.
            EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
        }

        if(other.gameObject.tag == "BoltDamage")
        {
            StartCoroutine(ImpactHitPlay());
            HitParticle.Play();
            EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
        }

        if(other.gameObject.tag == "MagicBall")
        {
            SkMagicHit.Play();
            // A fixed 20 damage, independent of player stats.
            EnemyHealth = EnemyHealth - 20;
        }

        if (other.gameObject.tag == "MagicBallP")
        {
            SkMagicHit.Play();
            // Weapon 4 turns this projectile into a weapon hit using TotalWeaponBaseDamage; any
            // other weapon uses MagicDamage.
            if(WeaponSwap.WeaponEquip == 4)
            {
                EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
            }
            else
            {
                EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
            }
            
        }

        if (other.gameObject.tag == "GhostMagicBall")
        {

            SkMagicHit.Play();
            EnemyHealth = EnemyHealth - GhostMagic.GhostMagicDmg;
        }

        if (other.gameObject.tag == "Explosion")
        {

            // An explosion uses the crossbow's explosion damage with weapon 3, and MagicDamage +
            // 10 otherwise.
            if(WeaponSwap.WeaponEquip == 3)
            {
                StartCoroutine(ImpactHitPlay());
                EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
            }
            else
            {
                int ExplDamage = GlobalStats.MagicDamage + 10;
                EnemyHealth = EnemyHealth - ExplDamage;
            }

            
        }

        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = UnityEngine.Random.Range(0.95f, 1f);
            FireDamage.Play();
            FFParticle.Play();
            StartCoroutine(ImpactHitPlay());

            // Weapon 5 uses the sword's fireball damage; anything else uses MagicDamage.
            if(WeaponSwap.WeaponEquip == 5)
            {
                EnemyHealth = EnemyHealth - SwingSword.FireballDamage;
            }
            else
            {
                EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
            }

            
        }
        if (other.gameObject.tag == "Axe")
        {
            HitParticle.Play();
            StartCoroutine(ImpactHitPlay());
            EnemyHealth = EnemyHealth - ThrowAxe.BaseDamage;
        }
        
        if(other.gameObject.tag == "IceMagic")
        {
            HitParticle.Play();
            StartCoroutine(ImpactHitPlay());
            IceDamage.pitch = UnityEngine.Random.Range(0.95f, 1f);
            IceDamage.Play();
            // Ice deals MagicDamage plus 5 (for example, 20 becomes 25) and also starts a
            // 10-second slow.
            int IceDamageCalc = GlobalStats.MagicDamage + 5;
            
            
            EnemyHealth = EnemyHealth - IceDamageCalc;
            StartCoroutine(SlowDownEnemyOnce());
        }

        if(other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = UnityEngine.Random.Range(0.95f, 1f);
            SkMagicSwordHit.Play();
            MSParticle.Play();
            EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
        }

        if (other.gameObject.tag == "TobiasWeapon")
        {
            // Range(1,101) gives 1 to 100, so 25 of the 100 values (a 25% chance) slow the enemy;
            // this tag does no damage here.
            int IceChance = UnityEngine.Random.Range(1, 101);

            if(IceChance <= 25)
            {
                IceDamage.pitch = UnityEngine.Random.Range(0.95f, 1f);
                IceDamage.Play();
                StartCoroutine(SlowDownEnemyOnce());
            }
            
        }

        

    }
    /// <summary>
    /// Keeps AttackTrigger set while the player stays in range, so a new attack starts as soon as
    /// the previous one clears IsAttacking.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
        {
            AttackTrigger = true;
        }

        if(other.gameObject.tag == "Shield")
        {
            // HittingShield marks the shield as blocking for InflictDamage; HitShieldCheck clears
            // it after one second, and a later stay event sets it again if the shield is still
            // inside.
            if (!HittingShield)
            {
                StartCoroutine(HitShieldCheck());

                HittingShield = true;
            }
            
        }
    }
    /// <summary>
    /// Leaving the player area cancels an attack that has not started yet; an attack already
    /// running continues.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            AttackTrigger = false;
        }
        if(other.gameObject.tag == "Shield")
        {
            HittingShield = false;
        }

        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = false;
        }
    }

    /// <summary>
    /// Performs one attack: a random punch with a short hitbox window, or a roar with no damage. It
    /// clears IsAttacking at the end, which lets Update start the next one.
    /// </summary>
    IEnumerator InflictDamage()
    {
        if(StatusCheck == 0)
        {
            stepActive = false;
            IsAttacking = true;


            // Stops every clip so that the chosen clip does not blend with a leftover walk, idle
            // or hit animation.
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle1");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle2");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle3");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle4");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Roar1");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Roar2");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Get-damage1");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Get-damage2");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch1");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch2");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch3");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle3-GetUp");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle4-GetUp");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk1");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk2");
            TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk3");

            // After a roar (4 or 5) the next roll is a punch only (1 to 3); otherwise it covers 1
            // to 5, so two roars never come in a row.
            if (AttackGen >= 4)
            {
                AttackGen = UnityEngine.Random.Range(1, 4);
            }
            else
            {
                AttackGen = UnityEngine.Random.Range(1, 6);
            }




            if (AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("Mummy_Punch1");
            }
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Mummy_Punch2");
            }
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Mummy_Punch3");
            }

            if (AttackGen == 4)
            {
                TheEnemy.GetComponent<Animation>().Play("Mummy_Roar1");
            }
            if (AttackGen == 5)
            {
                TheEnemy.GetComponent<Animation>().Play("Mummy_Roar2");
            }

            // Wind-up delay before the swipe sound and the hitbox.
            yield return new WaitForSeconds(.3f);
            if (AttackGen <= 3)
            {
                SkSwordSwipe.pitch = UnityEngine.Random.Range(0.6f, 1f);
                SkSwordSwipe.Play();

                if (!GlobalHealth.PlayerDied)
                {

                    // Rechecks StatusCheck after the yield, because a stagger or death could have
                    // started during the wind-up.
                    if(StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(.1f);
                        // While the shield blocks, the hitbox never opens and ShieldManager is
                        // told a block happened; otherwise SwingBox's collider is live for 0.1
                        // seconds.
                        if (HittingShield)
                        {
                            ShieldManager.ShieldBlock = true;
                        }
                        else
                        {
                            SwingBox.GetComponent<BoxCollider>().enabled = true;
                            yield return new WaitForSeconds(.1f);
                           
                            SwingBox.GetComponent<BoxCollider>().enabled = false;
                        }
                    }
                    

              
                
            
                    // Recovery time: a landed punch takes 0.3 + 0.1 + 0.1 + 0.7 = 1.2 seconds, a
                    // blocked one 1.1 seconds; the enemy then turns to face the target again
                    // before it can act.
                    yield return new WaitForSeconds(.7f);
                    transform.LookAt(TheDest.transform);
                    stepActive = true;
                    IsAttacking = false;
                    
                }

                
            }
            else
            {
                if (AttackGen == 4)
                {
                    MummyRoar1.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    MummyRoar1.Play();
                }
                if (AttackGen == 5)
                {
                    MummyRoar2.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    MummyRoar2.Play();
                }

                // A roar takes 0.3 + 0.9 = 1.2 seconds, the same as a landed punch.
                yield return new WaitForSeconds(.9f);
                transform.LookAt(TheDest.transform);
                stepActive = true;
                IsAttacking = false;
            }

        }
        

        

        
    }



    /// <summary>
    /// Staggers the enemy for half a second. Its callers have just stopped every coroutine, so it
    /// also undoes the side effects those coroutines would have finished.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        // Closes the hitbox in case the cancelled attack was between enabling and disabling it.
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        // Clears the footstep guard, because the cancelled AmbientSoundEvent can no longer clear
        // it and footsteps would otherwise stop for good.
        doingStep = false;
        // The cancelled SlowDownEnemyOnce can no longer restore speed, so this does it at once: 4
        // for a fast mummy, 2 otherwise.
        if (iceEffect)
        {
            IceSlowEffect.SetActive(false);
            iceEffect = false;
            GetComponent<NavMeshAgent>().speed = FastMummy ? 4 : 2;
        }
        stepActive = false;
        // Value 5 blocks movement, attacks and the death check in Update until the stagger ends.
        StatusCheck = 5;

        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle3");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle4");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Roar1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Roar2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Get-damage1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Get-damage2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch3");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle3-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle4-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk3");

        // Range(1,3) gives 1 or 2, one of the two hit reactions.
        KnockBackGen = UnityEngine.Random.Range(1, 3);

        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Mummy_Get-damage1");
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Mummy_Get-damage2");
        }




        yield return new WaitForSeconds(.5f);
        stepActive = true;
        // Returns to 0 only if DeathofEnemy has not set 9 during the wait.
        if(StatusCheck != 9)
        {
            StatusCheck = 0;
        }
        
        
    }

    /// <summary>
    /// Slows the agent for 10 seconds and then sets it to the fixed speeds 4 or 2, not to whatever
    /// speed the agent had before.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        iceEffect = true;
        IceSlowEffect.SetActive(true);

        if (FastMummy)
        {
            GetComponent<NavMeshAgent>().speed = 1;
        }
        else
        {
            GetComponent<NavMeshAgent>().speed = .5f;
        }
        yield return new WaitForSeconds(10);
        IceSlowEffect.SetActive(false);
        iceEffect = false;
        if (FastMummy)
        {
            GetComponent<NavMeshAgent>().speed = 4;
        }
        else
        {

            GetComponent<NavMeshAgent>().speed = 2;
        }
    }

    /// <summary>
    /// Plays the get-up animation for idle poses 3 and 4, then alerts the enemy after 2.3 seconds,
    /// which roughly matches the clip length.
    /// </summary>
    IEnumerator EnemyGetUpIdle()
    {
        if (idleGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("Mummy_Idle3-GetUp");

        }
        if (idleGen == 4)
        {
            TheEnemy.GetComponent<Animation>().Play("Mummy_Idle4-GetUp");

        }

        yield return new WaitForSeconds(2.3f);
        IsAlert = true;
    }

    /// <summary>
    /// Clears the shield flag after one second, so the block covers a window rather than staying
    /// set until the shield leaves the trigger.
    /// </summary>
    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1);

        HittingShield = false;
    }

    /// <summary>
    /// Plays one of six impact sounds, chosen from 1 to 6; all the work happens before the single
    /// yield, so the sound starts in the frame of the hit.
    /// </summary>
    IEnumerator ImpactHitPlay()
    {
        DamSoundGen = UnityEngine.Random.Range(1, 7);

        if (DamSoundGen == 1)
        {
            ImpactEnemy1.Play();
        }
        if (DamSoundGen == 2)
        {
            ImpactEnemy2.Play();
        }
        if (DamSoundGen == 3)
        {
            ImpactEnemy3.Play();
        }

        if (DamSoundGen == 4)
        {
            ImpactEnemy4.Play();
        }

        if (DamSoundGen == 5)
        {
            ImpactEnemy5.Play();
        }

        if (DamSoundGen == 6)
        {
            ImpactEnemy6.Play();
        }

        yield return null;
    }


    /// <summary>
    /// Same pattern as ImpactHitPlay, using the six slash sounds for melee weapon hits.
    /// </summary>
    IEnumerator SlashHitPlay()
    {
        DamSoundGen = UnityEngine.Random.Range(1, 7);

        if (DamSoundGen == 1)
        {
            SlashEnemy1.Play();
        }
        if (DamSoundGen == 2)
        {
            SlashEnemy2.Play();
        }
        if (DamSoundGen == 3)
        {
            SlashEnemy3.Play();
        }

        if (DamSoundGen == 4)
        {
            SlashEnemy4.Play();
        }

        if (DamSoundGen == 5)
        {
            SlashEnemy5.Play();
        }

        if (DamSoundGen == 6)
        {
            SlashEnemy6.Play();
        }

        yield return null;
    }

    /// <summary>
    /// Plays one footstep, using a water sound while inside a WaterWalk trigger and a ground sound
    /// otherwise, chosen from 1 to 5. It then waits 0.75 seconds, or 1.5 while slowed, before
    /// letting Update schedule the next one.
    /// </summary>
    IEnumerator AmbientSoundEvent()
    {
        stepGen = UnityEngine.Random.Range(1, 6);

        if (inWater)
        {
            if (stepGen == 1)
            {
                WaterStep1.Play();
            }
            if (stepGen == 2)
            {
                WaterStep2.Play();
            }
            if (stepGen == 3)
            {
                WaterStep3.Play();
            }
            if (stepGen == 4)
            {
                WaterStep4.Play();
            }
            if (stepGen == 5)
            {
                WaterStep5.Play();
            }
        }
        else
        {

            if (stepGen == 1)
            {
                EnemyStep1.Play();
            }
            if (stepGen == 2)
            {
                EnemyStep2.Play();
            }
            if (stepGen == 3)
            {
                EnemyStep3.Play();
            }

            if (stepGen == 4)
            {
                EnemyStep4.Play();
            }

            if (stepGen == 5)
            {
                EnemyStep5.Play();
            }
        }



        if (iceEffect)
        {
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            yield return new WaitForSeconds(.75f);
        }

        doingStep = false;

    }

    /// <summary>
    /// Kills the enemy once. Setting StatusCheck to 9 first blocks further staggers and stops
    /// Update from calling this again, and the colliders and agent are disabled so the body no
    /// longer moves or takes hits.
    /// </summary>
    IEnumerator DeathofEnemy()
    {
        IsAlert = true;
        StatusCheck = 9;
        stepActive = false;
        StopAllCoroutines();


        TheAgent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;


        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle3");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle4");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Roar1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Roar2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Get-damage1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Get-damage2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Punch3");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle3-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Idle4-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk1");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk2");
        TheEnemy.GetComponent<Animation>().Stop("Mummy_Walk3");

        

        // Swaps to the death visuals: the hitbox and hit collider are hidden, BonePart is shown,
        // BoneHold is hidden, and ItemSpawn is activated further down.
        IceSlowEffect.SetActive(false);
        SwingBox.SetActive(false);
        SkCollider.SetActive(false);
        BonePart.SetActive(true);
        BoneHold.SetActive(false);

        // Rewards run exactly once per death: 15 spirit, 15 experience, one kill, and
        // RuinsMummyWKill added to the ruins count.
        SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + 15f;
        GlobalStats.Experience += 15;
        GlobalStats.KillCount++;

        RuinsManager.EnemyCountMummyW = RuinsManager.EnemyCountMummyW + RuinsMummyWKill;

        ItemSpawn.SetActive(true);

        // Range(1,3) gives 1 or 2, which picks a matching pair of death sound and animation; the
        // pitch varies between 0.95 and 1.05.
        DeathGen = UnityEngine.Random.Range(1, 3);

        if (DeathGen == 1)
        {
            MummyDie1.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
            MummyDie1.Play();
            TheEnemy.GetComponent<Animation>().Play("Mummy_Death1");
            
        }
        if (DeathGen == 2)
        {
            MummyDie2.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
            MummyDie2.Play();
            TheEnemy.GetComponent<Animation>().Play("Mummy_Death2");
        }

        yield return null;
    }

}
