/*
 * Drives one skeleton enemy. It idles until its target comes within detection range or it takes
 * damage. After that it chases the target on the NavMesh and rolls random melee swings or
 * sidesteps, and the ice and fire variants can also roll spell attacks. Update reads shared flags
 * each frame and starts the InflictDamage coroutine, while the trigger callbacks lower EnemyHealth
 * and may interrupt it through KnockBackDelay. StatusCheck gates everything: 0 lets the enemy move
 * and attack, 5 holds it during a hit reaction, and 9 marks it dead. Update starts DeathofEnemy
 * once health reaches zero while StatusCheck is 0, and DeathofEnemy pays out experience and
 * per-area kill counts to static managers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

using UnityEngine.Animations.Rigging;

public class SkeletonAI : MonoBehaviour {

    /// <summary>
    /// Base health before Start scales it by difficulty. Every damage source subtracts from it and
    /// nothing clamps it, so it can go below zero before Update sees it.
    /// </summary>
    public int EnemyHealth = 100;
    public int EnemyExp = 10;
    /// <summary>
    /// The target the enemy faces, measures its distance to and chases. Start and Update both read
    /// it, so it must be assigned.
    /// </summary>
    public GameObject TheDest;
    /// <summary>
    /// Walk targets for the sidestep rolls 5 and 6.
    /// </summary>
    public GameObject GoLeft;
    public GameObject GoRight;
    /// <summary>
    /// A quarter of the scaled health, using integer division. Once EnemyHealth drops below it, the
    /// walk cycle switches to the damaged clip.
    /// </summary>
    int getQuarterHealth;
    public bool IceEnemy;
    public bool FireEnemy;
    
    /// <summary>
    /// True during a sidestep. Update then turns the enemy toward TheDest every frame and stops
    /// overriding the agent's destination.
    /// </summary>
    bool turningEnemy;

    /// <summary>
    /// Per-area kill contributions that are added to static manager counters on death. They default
    /// to 0, so only the counters given a value in the Inspector for this instance change.
    /// </summary>
    public int GraveyardKill;
    public int GYDungeonKill;
    public int OldRoadKill;
    public int NorthPlainsKillGroupP;
    public int NorthPlainsXLHorde;
    public int NorthRoadKillGroup2;
    public int NorthRoadKillGroup3;
    public int NorthRoadKillGroupP;
    public int StormholdKill;
    public int HinterlandsKillGroup2;
    public int HinterlandsKillGroup4;
    public int SkyRuinsKill;
    public int ForestSkMeleeKill;
    public int RedMagicCaveKill;
    public int AshlandsKill;
    public int AbandonedCityKill;
    public int NekroGateKill;
    public int NekroInnerKill;
    public int NekroInnerInKill;
    public int PortalKill;
    public int StonewoodPassKill;
    public int SnowSpireKill;
    public int SnowSpireHKill;
    public int GrayrockKill;
    public int OldMineKill;
    public int FrozenNorthKill;
    public int SunderedKill;
    public int SunderedHKill;

    [SerializeField] ParticleSystem HitParticle;
    [SerializeField] ParticleSystem MSParticle;   
    [SerializeField] ParticleSystem FFParticle;

    /// <summary>
    /// Distance to TheDest, recomputed each Update. It drives detection and the 1-unit chase
    /// cutoff.
    /// </summary>
    float TheDistance;
    /// <summary>
    /// Health as it stood at the end of Start. Any later difference means the enemy was hit, and
    /// that wakes it.
    /// </summary>
    int HealthCheck;
    /// <summary>
    /// Enemy state: 0 is free to move and attack, 5 is playing a knockback reaction, 9 is dead.
    /// Most Update branches and the interrupt paths test it.
    /// </summary>
    int StatusCheck;
    float acceleration;
    int DeathGen;
    int DamSoundGen;
    int magicSoundGen;
    int parryGen;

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
    public AudioSource ImpactMagicEnemy1;
    public AudioSource ImpactMagicEnemy2;
    public AudioSource ImpactMagicEnemy3;
    public AudioSource ImpactMagicEnemy4;
    public AudioSource ImpactMagicEnemy5;
    public AudioSource SkSwordSwipe;
    public AudioSource SkMagicHit;
    public AudioSource SkMagicSwordHit;
    public AudioSource SkDeath;
    public AudioSource FireDamage;
    public AudioSource IceDamage;

    public GameObject TheEnemy;
    public GameObject DeadSkeletonParts;
    public GameObject SkCollider;
    /// <summary>
    /// Holds the enemy's damage BoxCollider. Attacks enable it for 0.1 s at a time, and knockback
    /// and death disable it.
    /// </summary>
    public GameObject SwingBox;

    bool IsAlert;

    NavMeshAgent TheAgent;
    /// <summary>
    /// Set while the player's PlayerArea trigger overlaps this enemy. Update turns it into an
    /// attack when no attack is running.
    /// </summary>
    bool AttackTrigger;   
    bool IsAttacking;
    /// <summary>
    /// Counts hitbox openings within the current attack (0, 1, 2) so each swing opens the hitbox
    /// once. It is reset to 0 whenever an attack ends or is interrupted.
    /// </summary>
    int AttackNumber;
    /// <summary>
    /// Last attack roll: 1 to 4 are melee, 5 and 6 sidestep left or right, 7 is a projectile cast
    /// and 8 a storm cast. It also steers the next roll and decides whether Update halts the agent
    /// before attacking.
    /// </summary>
    int AttackGen;
    float TargetDistance;

    int KnockBackGen;
    /// <summary>
    /// True while the player's Shield collider overlaps. A swing that lands then sets
    /// ShieldManager.ShieldBlock instead of opening the hitbox.
    /// </summary>
    public bool HittingShield;

    public GameObject ItemSpawn;

    public GameObject IceSlowEffect;
    /// <summary>
    /// True while the slow from SlowDownEnemyOnce is active. It doubles the footstep interval and
    /// tells KnockBackDelay to restore speed.
    /// </summary>
    bool iceEffect;
    [SerializeField] ParticleSystem MagicCastParticle;
    [SerializeField] ParticleSystem MagicStormParticle;
    public GameObject MagicStormBox;
    /// <summary>
    /// Launch speed given to the MagicPrefab clone along SkRngSpawnPoint.forward in attack 7.
    /// </summary>
    public float SkRngSpeed = 12.0f;

    public AudioSource MagicCastFx;
    public AudioSource MagicStormFx;
    public AudioSource MagicFallFx;

    public Transform SkRngSpawnPoint;
    public GameObject MagicPrefab;

    /// <summary>
    /// stepActive allows footsteps and is off during attacks, knockback and death. doingStep is
    /// true while an AmbientSoundEvent is waiting, so only one runs at a time.
    /// </summary>
    int stepGen;
    bool doingStep;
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
    /// Caches the agent, faces TheDest, scales health by GlobalStats.DifficultyLvl and records the
    /// reference values the rest of the script compares against.
    /// </summary>
    void Start () {
        
        TheAgent = GetComponent <NavMeshAgent> ();
        transform.LookAt(TheDest.transform);

        // Difficulty 1 halves health, 2 doubles it and 3 quadruples it; any other level keeps the
        // base. With the default 100 that gives 50, 200 or 400, and getQuarterHealth becomes 12,
        // 50 or 100.
        if (GlobalStats.DifficultyLvl == 1)
        {
            EnemyHealth /= 2;
        }

        if (GlobalStats.DifficultyLvl == 2)
        {
            EnemyHealth *= 2;
        }

        if (GlobalStats.DifficultyLvl == 3)
        {
            EnemyHealth *= 4;
        }

        // Taken after scaling, so the alert check in Update fires only on real damage.
        HealthCheck = EnemyHealth;

        getQuarterHealth = EnemyHealth;
        getQuarterHealth /= 4;
        
    }

    /// <summary>
    /// Runs the per-frame state machine: the wake-up check, chasing or attacking while unpaused and
    /// alert, facing during sidesteps, and the death trigger. Alerting is one-way, since nothing
    /// sets IsAlert back to false.
    /// </summary>
    void Update()
    {


        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);
        if(IsAlert == false)
        {
            // While unalerted, the enemy holds its position and replays the idle clip every frame.
            TheEnemy.GetComponent<Animation>().Play("SkIdle");
            TheAgent.SetDestination(transform.position);
            if (TheDistance < GlobalStats.EnemyDetectRange)
            {
                stepActive = true;
                IsAlert = true;
            }
            
            // Damage taken before detection also wakes the enemy, because HealthCheck still holds
            // the starting value.
            if (HealthCheck != EnemyHealth)
            {
                stepActive = true;
                IsAlert = true;
            }
        }

        

        // When the game is paused or the enemy is not yet alert, the else branch below holds the
        // agent in place.
        if (PauseMenu1.PauseMenuActive == false && IsAlert == true)
        {
           

            // Starts one footstep coroutine. doingStep stays true until that coroutine finishes,
            // which paces the steps.
            if (stepActive == true && doingStep == false && StatusCheck == 0)
            {
                StartCoroutine(AmbientSoundEvent());
                doingStep = true;
            }


            // Chase branch: no attack is pending or running and the enemy is not knocked back.
            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {

                // Within 1 unit of the target, the last destination is left as it is.
                if (TheDistance > 1.0f)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }
                
                // Health at or above a quarter uses the normal walk. For example, with 200 health
                // the enemy switches to the damaged walk at 49.
                if (EnemyHealth >= getQuarterHealth)
                {
                    TheEnemy.GetComponent<Animation>().Play("SkWalking");
                }

                if (EnemyHealth < getQuarterHealth)
                {
                    TheEnemy.GetComponent<Animation>().Play("SkWalkingDamaged");
                }
            }

            // InflictDamage sets IsAttacking before its first yield, so this branch starts only
            // one coroutine per attack even though Update runs every frame.
            if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
            {
                // AttackGen still holds the previous roll here. The agent is halted only when that
                // roll was melee, or when no attack has run yet (0).
                if (AttackGen <= 4)
                {
                    TheAgent.SetDestination(transform.position);
                }

                StartCoroutine(InflictDamage());


            }

            // Holds the enemy still during melee attacks and casts. Sidesteps are left out so the
            // agent can walk to GoLeft or GoRight.
            if (IsAttacking == true && turningEnemy == false && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }


        }

        else
        {
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
        }

        // During a sidestep, the enemy keeps facing the target while it moves sideways.
        if (StatusCheck == 0)
        {
            if (turningEnemy == true)
            {
                transform.LookAt(TheDest.transform);
            }
        }

        // Death starts only while StatusCheck is 0, so a killing blow during knockback takes
        // effect once KnockBackDelay resets it. StopAllCoroutines first drops any running attack,
        // slow or sound coroutine.
        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            StopAllCoroutines();
            StartCoroutine(DeathofEnemy());
        }

        

    }

    /// <summary>
    /// Applies bash damage and, unless the enemy is dead, cancels the current attack, plays the hit
    /// particle, sets Swing1HSword.BashImpactCk and starts a knockback. Unlike the trigger
    /// knockbacks it also clears AttackTrigger, which OnTriggerStay sets again while the player
    /// stays in range.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {

        EnemyHealth = EnemyHealth - KnockBackDamage;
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

    /// <summary>
    /// Dispatches on the tag of whatever entered. The player area arms attacks, water switches the
    /// footstep sounds, and the remaining tags are player attacks that subtract health. Only
    /// KnockbackArea and Dash interrupt the enemy; the other damage tags just lower health and play
    /// effects, and several of them check IceEnemy and FireEnemy to skip or double elemental
    /// damage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            if (IsAttacking == false && StatusCheck == 0)
            {
                AttackTrigger = true;
            }
             
            
        }


        // Water triggers select the water footsteps until OnTriggerExit clears the flag.
        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = true;
        }

        if (other.gameObject.tag == "KnockbackArea")
        {
            // With integers, Random.Range excludes the upper bound, so this picks 1 to 4, one
            // value per parry clip.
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
            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
            // The guard keeps a dead enemy out of KnockBackDelay. That coroutine would set
            // StatusCheck to 5 and then back to 0, letting Update start DeathofEnemy again.
            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                AttackNumber = 0;
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }

        }

        if (other.gameObject.tag == "Dash")
        {
            parryGen = Random.Range(1, 5);

            if (parryGen == 1)
            {
                ImpactEnemy1.Play();
            }
            if (parryGen == 2)
            {
                ImpactEnemy2.Play();
            }
            if (parryGen == 3)
            {
                ImpactEnemy3.Play();
            }
            if (parryGen == 4)
            {
                ImpactEnemy4.Play();
            }
            // A dash hit uses the same knockback damage and interruption as KnockbackArea, but
            // plays impact clips instead of parry clips.
            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                AttackNumber = 0;
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }

        }
        
        if (other.gameObject.tag == "PlayerWeaponDamage")
        {

            

            // Character 6 with weapon 1 has a one-in-four chance (a roll of 1 to 4 equal to 1) of
            // healing the player by MagicDamage on each hit.
            if (CharacterConfig.CharacterInPlay == 6)
            {
                if (WeaponSwap.WeaponEquip == 1)
                {
                    if (Random.Range(1, 5) == 1)
                    {
                        GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;
                    }
                }

            }
            
            


            // The extra magic impact clip plays only on elemental variants. Every weapon hit also
            // plays a slash clip and the hit particle.
            if (FireEnemy == true || IceEnemy == true)
            {
                StartCoroutine(MagicHitPlay());
            }
            StartCoroutine(SlashHitPlay());
            HitParticle.Play();
            
            EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
            
        }

        if (other.gameObject.tag == "BoltDamage")
        {

            if (FireEnemy == true || IceEnemy == true)
            {
                StartCoroutine(MagicHitPlay());
            }
            StartCoroutine(ImpactHitPlay());
            HitParticle.Play();
            
            EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
            
        }

        if (other.gameObject.tag == "MagicBall")
        {
            
            SkMagicHit.Play();
            // Fixed 20 damage, whatever the player's stats.
            EnemyHealth = EnemyHealth - 20;
            
        }

        if (other.gameObject.tag == "MagicBallP")
        {
            
            SkMagicHit.Play();
            // Weapon 4 scales this projectile with weapon damage; any other weapon uses
            // MagicDamage.
            if (WeaponSwap.WeaponEquip == 4)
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

            // With weapon 3 the explosion uses the crossbow's explosion damage. Otherwise it deals
            // MagicDamage plus 10; with MagicDamage 15 that is 25.
            if (WeaponSwap.WeaponEquip == 3)
            {
                if (FireEnemy == true || IceEnemy == true)
                {
                    StartCoroutine(MagicHitPlay());
                }
                StartCoroutine(ImpactHitPlay());
                EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
            } else
            {
                int TempMD = GlobalStats.MagicDamage + 10;
                EnemyHealth = EnemyHealth - TempMD;
            }
            
                        
        }

        // Fire enemies ignore fireballs entirely.
        if (other.gameObject.tag == "Fireball" && FireEnemy == false)
        {

            FireDamage.pitch = Random.Range(0.95f, 1f);
            FireDamage.Play();
            FFParticle.Play();

            if (FireEnemy == true || IceEnemy == true)
            {
                StartCoroutine(MagicHitPlay());
            }
            StartCoroutine(ImpactHitPlay());
            // Ice enemies take double damage. With weapon 5, a FireballDamage of 30 costs them 60;
            // otherwise a MagicDamage of 15 costs them 30.
            if (WeaponSwap.WeaponEquip == 5)
            {
                if (IceEnemy == true)
                {
                    int TempBD = SwingSword.FireballDamage * 2;
                    EnemyHealth = EnemyHealth - TempBD;
                }
                else
                {
                    EnemyHealth = EnemyHealth - SwingSword.FireballDamage;
                }
                
            }
            else
            {
                if (IceEnemy == true)
                {
                    int TempMD = GlobalStats.MagicDamage * 2;
                    EnemyHealth = EnemyHealth - TempMD;
                }

                else
                {
                    EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
                }
            }
            
        }

        if (other.gameObject.tag == "Axe")
        {

            HitParticle.Play();
            if (FireEnemy == true || IceEnemy == true)
            {
                StartCoroutine(MagicHitPlay());
            }
            StartCoroutine(ImpactHitPlay());
            EnemyHealth = EnemyHealth - ThrowAxe.BaseDamage;

            

        }

        if (other.gameObject.tag == "IceMagic")
        {

            HitParticle.Play();
            // Ice enemies ignore ice magic. Others take MagicDamage plus 5, doubled on fire
            // enemies: a MagicDamage of 15 gives 20, or 40 on a fire enemy. The hit also starts
            // the slow.
            if (IceEnemy == false)
            {

                if (FireEnemy == true || IceEnemy == true)
                {
                    StartCoroutine(MagicHitPlay());
                }
                StartCoroutine(ImpactHitPlay());
                IceDamage.pitch = Random.Range(0.95f, 1f);
                IceDamage.Play();

                int TempIM = GlobalStats.MagicDamage + 5;

                if (FireEnemy == true)
                {
                    TempIM = TempIM * 2;
                }

                EnemyHealth = EnemyHealth - TempIM;

                StartCoroutine(SlowDownEnemyOnce());
            }

           

        }
        

        if (other.gameObject.tag == "MagicSwordP")
        {

            SkMagicSwordHit.pitch = Random.Range(0.95f, 1f);
            SkMagicSwordHit.Play();

            MSParticle.Play();
            // Damage here comes from GhostWeapons.GhostMeleeDmg rather than GlobalStats.
            EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;

        }

        // Random.Range(1, 101) gives 1 to 100, so this weapon slows the enemy on about a quarter
        // of its hits and deals no damage here.
        if (other.gameObject.tag == "TobiasWeapon" && Random.Range(1, 101) <= 25)
        {
            IceDamage.pitch = Random.Range(0.95f, 1f);
            IceDamage.Play();

            StartCoroutine(SlowDownEnemyOnce());
        }

        // Fire and ice area damage affect only the opposite element, each for MagicDamage.
        if (other.gameObject.tag == "PlayerFire" && IceEnemy == true)
        {

            EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;


        }

        if (other.gameObject.tag == "PlayerIce" && FireEnemy == true)
        {

            EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
        }
        
    }

    /// <summary>
    /// Keeps AttackTrigger set while the player stays in range, so a new attack starts as soon as
    /// the previous one clears IsAttacking.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            if (IsAttacking == false && StatusCheck == 0)
            {
                AttackTrigger = true;
            }


        }

        if (other.gameObject.tag == "Shield")
        {
            if (HittingShield == false)
            {
                StartCoroutine(HitShieldCheck());
                HittingShield = true;
            }
        }
    }


    /// <summary>
    /// Leaving the area stops new attacks but does not cancel one already running.
    /// </summary>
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

        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = false;

        }

    }

    /// <summary>
    /// Runs one attack from start to finish. It does nothing unless StatusCheck is 0; otherwise it
    /// marks IsAttacking, stops any running clips, rolls AttackGen and runs the timed sequence for
    /// that roll, clearing IsAttacking at the end. Knockback and death cancel it through
    /// StopAllCoroutines and reset its flags themselves.
    /// </summary>
    IEnumerator InflictDamage()
    {

        if (StatusCheck == 0)
        {
            IsAttacking = true;

            if (IceEnemy == true || FireEnemy == true)
            {
                TheEnemy.GetComponent<Animation>().Stop("SwordCast");
                TheEnemy.GetComponent<Animation>().Stop("SwordCast2");
            }

            
            TheEnemy.GetComponent<Animation>().Stop("SkWalking");
            TheEnemy.GetComponent<Animation>().Stop("SkWalkingDamaged");
            TheEnemy.GetComponent<Animation>().Stop("SkAttack1");
            TheEnemy.GetComponent<Animation>().Stop("SkAttack2");
            TheEnemy.GetComponent<Animation>().Stop("SkAttack3");
            TheEnemy.GetComponent<Animation>().Stop("SkAttack4");
            TheEnemy.GetComponent<Animation>().Stop("SkLeftSS");
            TheEnemy.GetComponent<Animation>().Stop("SkRightSS");

            // After a melee roll, or before the first attack (AttackGen 0), the full range is
            // used: 1 to 8 for ice, 1 to 7 for fire and 1 to 6 otherwise. After a sidestep or cast
            // only 1 to 4 is possible, so those are always followed by a melee attack. With both
            // flags set, the fire roll runs last and wins.
            if (AttackGen <= 4)
            {
                if (IceEnemy == true || FireEnemy == true)
                {
                    if (IceEnemy == true)
                    {
                        AttackGen = Random.Range(1, 9);
                    }

                    if (FireEnemy == true)
                    {
                        AttackGen = Random.Range(1, 8);
                    }
                    
                }
                else
                {
                    AttackGen = Random.Range(1, 7);
                }
            }

            else
            {
                AttackGen = Random.Range(1, 5);
            }

            if (AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("SkAttack1");
            }
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("SkAttack2");
            }
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("SkAttack3");
            }
            if (AttackGen == 4)
            {
                TheEnemy.GetComponent<Animation>().Play("SkAttack4");
            }

            // Melee timeline: swing sound at 0.8 s and hitbox open from 1.0 to 1.1 s. Rolls 3 and
            // 4 swing again at 1.8 s with a hitbox from 2.0 to 2.1 s. A 1.2 s recovery follows, so
            // without a shield block rolls 1 and 2 last 3.0 s and rolls 3 and 4 last 3.3 s.
            if (AttackGen <= 4)
            {
                stepActive = false;

                yield return new WaitForSeconds(0.80f);
                SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
                SkSwordSwipe.Play();

                // If the player is already dead, the hitbox steps are skipped, but the recovery
                // wait and reset still run.
                if (GlobalHealth.PlayerDied == false)
                {
                    if (AttackNumber == 0)
                    {
                        if (StatusCheck == 0)
                        {
                            yield return new WaitForSeconds(0.20f);
                            // A shield overlap turns the hit into a block signal for
                            // ShieldManager. Otherwise the SwingBox collider is enabled for 0.1 s
                            // to deliver the hit.
                            if (HittingShield == true)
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


                    yield return new WaitForSeconds(0.70f);

                    // Only rolls 3 and 4 swing a second time.
                    if (AttackGen >= 3)
                    {
                        SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
                        SkSwordSwipe.Play();
                        if (GlobalHealth.PlayerDied == false)
                        {
                            if (AttackNumber == 1)
                            {
                                if (StatusCheck == 0)
                                {
                                    yield return new WaitForSeconds(0.20f);
                                    if (HittingShield == true)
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


                                if (StatusCheck == 0)
                                {
                                    AttackNumber = 2;
                                }
                            }
                        }
                    }
                    



                }

                // Update turns the enemy only during sidesteps, so it is pointed back at the
                // target here before the next attack.
                yield return new WaitForSeconds(1.20f);
                transform.LookAt(TheDest.transform);
                AttackNumber = 0;
                stepActive = true;
                IsAttacking = false;
            }

            // Sidestep: the agent walks toward GoLeft for 1.2 s while Update keeps the enemy
            // facing the target. No damage is dealt.
            if (AttackGen == 5)
            {
                turningEnemy = true;
                TheEnemy.GetComponent<Animation>().Play("SkLeftSS");
                TheAgent.SetDestination(GoLeft.transform.position);



                yield return new WaitForSeconds(1.2f);
                AttackNumber = 0;
                turningEnemy = false;
                IsAttacking = false;
            }

            if (AttackGen == 6)
            {
                turningEnemy = true;
                TheEnemy.GetComponent<Animation>().Play("SkRightSS");
                TheAgent.SetDestination(GoRight.transform.position);



                yield return new WaitForSeconds(1.2f);
                AttackNumber = 0;
                turningEnemy = false;
                IsAttacking = false;
            }



            // Projectile cast: after 0.5 s a MagicPrefab clone is launched from SkRngSpawnPoint at
            // SkRngSpeed. This script deals no damage for it.
            if (AttackGen == 7)
            {
                stepActive = false;
                TheEnemy.GetComponent<Animation>().Play("SwordCast2");
                yield return new WaitForSeconds(0.5f);
                GameObject cloneMagic = Instantiate(MagicPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
                Rigidbody magicPhysics = cloneMagic.GetComponent<Rigidbody>();
                magicPhysics.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
                MagicFallFx.pitch = Random.Range(0.9f, 1.1f);
                MagicFallFx.Play();
                yield return new WaitForSeconds(0.5f);


                AttackNumber = 0;
                stepActive = true;
                IsAttacking = false;
            }


            // Storm cast: 2 s of wind-up, then the SwingBox hitbox pulses for 0.1 s twice,
            // starting 0.5 s apart, each pulse followed by a falling-magic sound.
            if (AttackGen == 8)
            {
                
                
                stepActive = false;
                MagicCastParticle.Play();
                MagicCastFx.Play();
                TheEnemy.GetComponent<Animation>().Play("SwordCast");
                yield return new WaitForSeconds(1.0f);

                MagicStormFx.Play();
                yield return new WaitForSeconds(1.0f);
                MagicStormParticle.Play();


                SwingBox.GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(0.1f);
                SwingBox.GetComponent<BoxCollider>().enabled = false;

                yield return new WaitForSeconds(0.4f);
                MagicFallFx.pitch = Random.Range(0.9f, 1.1f);
                MagicFallFx.Play();

                SwingBox.GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(0.1f);
                SwingBox.GetComponent<BoxCollider>().enabled = false;

                yield return new WaitForSeconds(0.4f);
                MagicFallFx.pitch = Random.Range(0.9f, 1.1f);
                MagicFallFx.Play();

                AttackNumber = 0;
                stepActive = true;
                IsAttacking = false;
            }

        }
    }

    /// <summary>
    /// Plays a 0.5 s hit reaction after an interrupt. Callers stop all coroutines first, so this
    /// resets what those coroutines would have cleaned up: doingStep so footsteps can restart, the
    /// hitbox collider in case a swing was open, and any ice slow whose own restore step was
    /// cancelled.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        stepActive = false;
        doingStep = false;
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        if (iceEffect == true)
        {
            IceSlowEffect.SetActive(false);
            iceEffect = false;
            GetComponent<NavMeshAgent>().speed = 2.0f;
        }
        // StatusCheck 5 blocks movement, attacks, new footsteps and death in Update until it
        // returns to 0.
        StatusCheck = 5;
        if (IceEnemy == true || FireEnemy == true)
        {
            TheEnemy.GetComponent<Animation>().Stop("SwordCast");
            TheEnemy.GetComponent<Animation>().Stop("SwordCast2");
        }

        TheEnemy.GetComponent<Animation>().Stop("SkWalking");
        TheEnemy.GetComponent<Animation>().Stop("SkWalkingDamaged");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack1");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack2");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack3");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack4");
        TheEnemy.GetComponent<Animation>().Stop("SkLeftSS");
        TheEnemy.GetComponent<Animation>().Stop("SkRightSS");

        // Picks one of four reaction clips, 1 to 4.
        KnockBackGen = Random.Range(1, 5);

        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("SkRibHit");
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("SkLightHit");
        }
        if (KnockBackGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("SkHeadHit");
        }
        if (KnockBackGen == 4)
        {
            TheEnemy.GetComponent<Animation>().Play("SkBigHit");
        }

        yield return new WaitForSeconds(0.5f);
        stepActive = true;

        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }

    /// <summary>
    /// Slows the agent to 0.5 for ten seconds with the ice effect shown, then sets the speed to
    /// 2.0, the fixed value used throughout rather than whatever the speed was before.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        

        iceEffect = true;

        IceSlowEffect.SetActive(true);
        // Any StopAllCoroutines from knockback or death cancels the restore step, so
        // KnockBackDelay and DeathofEnemy end the slow themselves.
        GetComponent<NavMeshAgent>().speed = 0.5f;
        yield return new WaitForSeconds(10.0f);
        IceSlowEffect.SetActive(false);
        iceEffect = false;
        GetComponent<NavMeshAgent>().speed = 2.0f;
    }

    /// <summary>
    /// Clears HittingShield 0.5 s after OnTriggerStay set it. While the shield overlap lasts, the
    /// next stay call sets the flag again and starts a new timer.
    /// </summary>
    IEnumerator HitShieldCheck()
    {
        
        yield return new WaitForSeconds(0.5f);
        HittingShield = false;
    }

    /// <summary>
    /// Plays one of six impact clips; Random.Range(1, 7) gives 1 to 6. It yields once only so it
    /// can be started as a coroutine, and the clip is chosen before that yield.
    /// </summary>
    IEnumerator ImpactHitPlay()
    {
        DamSoundGen = Random.Range(1, 7);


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
    /// Same selection as ImpactHitPlay, over the six slash clips and sharing the DamSoundGen field.
    /// </summary>
    IEnumerator SlashHitPlay()
    {
        DamSoundGen = Random.Range(1, 7);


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
    /// Picks one of five elemental impact clips, 1 to 5.
    /// </summary>
    IEnumerator MagicHitPlay()
    {
        magicSoundGen = Random.Range(1, 6);

        

        if (magicSoundGen == 1)
        {
            ImpactMagicEnemy1.Play();
        }
        if (magicSoundGen == 2)
        {
            ImpactMagicEnemy2.Play();
        }
        if (magicSoundGen == 3)
        {
            ImpactMagicEnemy3.Play();
        }
        if (magicSoundGen == 4)
        {
            ImpactMagicEnemy4.Play();
        }

        if (magicSoundGen == 5)
        {
            ImpactMagicEnemy5.Play();
        }

        yield return null;
    }

    /// <summary>
    /// Sets StatusCheck to 9 first, so Update and the trigger interrupts stop acting on the enemy.
    /// The live model, hitbox, extra collider and ice effect are hidden, the agent and capsule are
    /// switched off, and DeadSkeletonParts is shown in their place.
    /// </summary>
    IEnumerator DeathofEnemy()
    {
        StatusCheck = 9;
        SkDeath.Play();
        stepActive = false;
        
        TheAgent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;

        if (IceEnemy == true || FireEnemy == true)
        {
            TheEnemy.GetComponent<Animation>().Stop("SwordCast");
            TheEnemy.GetComponent<Animation>().Stop("SwordCast2");
        }

        TheEnemy.GetComponent<Animation>().Stop("SkWalking");
        TheEnemy.GetComponent<Animation>().Stop("SkWalkingDamaged");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack1");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack2");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack3");
        TheEnemy.GetComponent<Animation>().Stop("SkAttack4");
        TheEnemy.GetComponent<Animation>().Stop("SkLeftSS");
        TheEnemy.GetComponent<Animation>().Stop("SkRightSS");

        TheEnemy.SetActive(false);
        IceSlowEffect.SetActive(false);

        SwingBox.SetActive(false);
        SkCollider.SetActive(false);

        DeadSkeletonParts.SetActive(true);

        

        // EnemyExp goes to both the spirit bar and experience, and the kill count rises by one.
        SpiritBarManager.CurrentSpirit += EnemyExp;
        GlobalStats.Experience += EnemyExp;
        GlobalStats.KillCount += 1;

        // Each area counter grows by this instance's configured value; with all fields at 0, no
        // area counter changes.
        GraveyardManager.EnemyCount += GraveyardKill;
        GYDungeonManager.EnemyCount += GYDungeonKill;
        OldRoadManager.EnemyCount += OldRoadKill;
        NorthPlainsManager.EnemyCountP += NorthPlainsKillGroupP;
        NorthPlainsManager.EnemyCountHXL += NorthPlainsXLHorde;
        NorthRoadManager.EnemyCount2 += NorthRoadKillGroup2;
        NorthRoadManager.EnemyCount3 += NorthRoadKillGroup3;
        NorthRoadManager.EnemyCountP += NorthRoadKillGroupP;
        StormholdManager.EnemyCount += StormholdKill;
        HinterlandsManager.EnemyCount2 += HinterlandsKillGroup2;
        HinterlandsManager.EnemyCount4 += HinterlandsKillGroup4;
        SkyCastleManager.EnemyCount += SkyRuinsKill;
        ForestManager.EnemyCountSkMelee += ForestSkMeleeKill;
        RedMagicCaveManager.EnemyCount += RedMagicCaveKill;
        AshlandsManager.EnemyCountSkeleMelee += AshlandsKill;
        AbandonedCityManager.EnemyCountSkeleMelee += AbandonedCityKill;
        NekroGateManager.EnemyCountSkeleMelee += NekroGateKill;
        NekroInnerManager.EnemyCountSkeleMelee += NekroInnerKill;
        NekroInnerManager.EnemyCountSkeleMeleeIn += NekroInnerInKill;
        PortalManager.EnemyCount += PortalKill;
        StonewoodPassManager.EnemyCount += StonewoodPassKill;
        SnowSpireManager.EnemyCount += SnowSpireKill;
        SnowSpireManager.EnemyCountH += SnowSpireHKill;
        GrayrockManager.EnemyCount += GrayrockKill;
        OldMineManager.EnemyCount += OldMineKill;
        FrozenNorthManager.EnemyCount += FrozenNorthKill;
        SunderedManager.EnemyCount += SunderedKill;
        SunderedManager.EnemyCountH += SunderedHKill;

        // The drop object is shown last, after the rewards are paid.
        ItemSpawn.SetActive(true);
        yield return null;
    }

    /// <summary>
    /// Plays one footstep from five clips, water or ground depending on inWater. It then waits 0.75
    /// s, or 1.5 s while slowed, before clearing doingStep so Update can start the next one. The
    /// wait is chosen when the step plays, so a slow that begins mid-wait takes effect from the
    /// next step.
    /// </summary>
    IEnumerator AmbientSoundEvent()
    {
        stepGen = Random.Range(1, 6);

        if (inWater == true)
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


            

        if (iceEffect == true)
        {
            yield return new WaitForSeconds(1.5f);
        }

        else
        {
            yield return new WaitForSeconds(0.75f);
        }

        doingStep = false;


    }


}
