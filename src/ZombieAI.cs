/*
 * Drives a melee enemy that idles until the target comes within GlobalStats.EnemyDetectRange or
 * until it takes damage. It then chases TheDest with its NavMeshAgent and, once the player area is
 * inside its trigger, runs InflictDamage to swing, be blocked by a shield or side-step. Trigger
 * hits from many player attack tags subtract health. Knockback-type hits cancel every coroutine
 * and run KnockBackDelay as a half-second stagger. StatusCheck is the shared state: 0 means
 * normal, 5 staggered and 9 dead, and most branches require 0. When health reaches zero,
 * DeathofEnemy hands out rewards, updates area kill counters and plays a death animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class ZombieAI : MonoBehaviour
{
    /// <summary>
    /// Base value for the difficulty scaling in Start; Update switches to the injured walk once
    /// health drops below 25.
    /// </summary>
    public int EnemyHealth = 500;
    public int EnemyExp = 50;

    public GameObject TheDest;
    public bool Horde;

    public GameObject GoLeft;
    public GameObject GoRight;
    bool turningEnemy;

    /// <summary>
    /// Added on death to the matching area manager's static counters, so a kill counts in an area
    /// only by the amount set here.
    /// </summary>
    public int AshlandsKill;
    public int AshlandsKillH;
    public int AbandonedCityKill;
    public int AbandonedCityKillH;
    public int NekroGateKill;
    public int NekroInnerKill;
    public int NekroInnerInKill;

    [SerializeField] private ParticleSystem HitParticle;
    [SerializeField] private ParticleSystem MSParticle;
    [SerializeField] private ParticleSystem FFParticle;

    private float TheDistance;
    /// <summary>
    /// Health after difficulty scaling; any drop below it while idle makes the enemy alert.
    /// </summary>
    int HealthCheck;
    int StatusCheck;

    float acceleration;

    int DeathGen;
    int DamSoundGen;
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

    public AudioSource SkSwordSwipe;
    public AudioSource SkMagicHit;
    public AudioSource SkMagicSwordHit;
    public AudioSource SkDeath;
    public AudioSource FireDamage;
    public AudioSource IceDamage;

    public GameObject TheEnemy;
    public GameObject TheSword;
    public GameObject TheShield;
    public GameObject HeldSword;
    public GameObject HeldShield;
    public GameObject SkCollider;

    public GameObject SwingBox;

    bool IsAlert;
    NavMeshAgent TheAgent;
    bool AttackTrigger;
    bool IsAttacking;
    /// <summary>
    /// AttackNumber marks that the current swing has already tried to land. AttackGen keeps the
    /// last roll, which also decides the range of the next roll.
    /// </summary>
    int AttackNumber;
    int AttackGen;
    float TargetDistance;

    int KnockBackGen;

    public bool HittingShield;
    public GameObject ItemSpawn;

    public GameObject IceSlowEffect;
    bool iceEffect;

    public GameObject MagicSwords1;
    public GameObject MagicSwords2;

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

    void Start()
    {
        if (Horde == false)
        {
            // Magic swords depend on difficulty: level 0 shows set 1, level 1 shows none, level 2
            // shows both, and level 3 and above show only set 2.
            if (GlobalStats.DifficultyLvl == 0 || GlobalStats.DifficultyLvl == 2)
            {
                MagicSwords1.SetActive(true);
            }

            if (GlobalStats.DifficultyLvl >= 2)
            {
                MagicSwords2.SetActive(true);
            }
        }

        TheAgent = GetComponent<NavMeshAgent>();
        transform.LookAt(TheDest.transform);

        // Health scales by difficulty, with integer division on level 1: 500 becomes 250 on level
        // 1, 1000 on level 2 and 2000 on level 3, and level 0 keeps 500.
        if(GlobalStats.DifficultyLvl == 1)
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

        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        // While idle the agent is pinned to its own position. Being within detect range, or having
        // lost any health, turns on alertness and footsteps.
        if (IsAlert == false)
        {
            TheEnemy.GetComponent<Animation>().Play("Idle");
            TheAgent.SetDestination(transform.position);

            if(TheDistance < GlobalStats.EnemyDetectRange)
            {
                stepActive = true;
                IsAlert = true;
            }

            if (HealthCheck != EnemyHealth)
            {
                stepActive = true;
                IsAlert = true;
            }

        }

        if (PauseMenu1.PauseMenuActive == false && IsAlert == true)
        {
            // doingStep keeps one AmbientSoundEvent running at a time; that coroutine clears the
            // flag after the step interval so the next step starts here.
            if(stepActive == true && doingStep == false && StatusCheck == 0)
            {
                StartCoroutine(AmbientSoundEvent());
                doingStep = true;
            }

            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {

                // Within 1 unit the agent keeps its last destination instead of being retargeted.
                if (TheDistance > 1.0f)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }

                if (EnemyHealth >= 25)
                {
                    TheEnemy.GetComponent<Animation>().Play("Walking");
                }


                if (EnemyHealth < 25)
                {
                    TheEnemy.GetComponent<Animation>().Play("WalkInjured");
                }
            }
            
            // InflictDamage sets IsAttacking before its first yield, so this starts it only once
            // per attack. The agent stops unless the previous roll was a right side-step.
            if(AttackTrigger == true  && IsAttacking == false && StatusCheck == 0)
            {
                if(AttackGen <= 4)
                {
                    TheAgent.SetDestination(transform.position);
                }

                StartCoroutine(InflictDamage());
            }

        }

        else
        {
            // Reached while paused or idle; the agent is held in place only in the normal state.
            if(StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }

        }

        if(StatusCheck == 0)
        {
            // During side-steps the enemy keeps facing TheDest while the agent moves it sideways.
            if(turningEnemy == true)
            {
                transform.LookAt(TheDest.transform);
            }
        }

        // Death waits for StatusCheck to return to 0, so a lethal hit during a stagger takes
        // effect after KnockBackDelay ends. DeathofEnemy sets 9 before its first yield, so this
        // runs once.
        if(EnemyHealth <= 0 && StatusCheck == 0)
        {
            StopAllCoroutines();
            StartCoroutine(DeathofEnemy());
        }

    }

    /// <summary>
    /// Applies bash damage and, unless dead, cancels the current attack, stagger, slow and footstep
    /// coroutines and clears the attack state. It then tells Swing1HSword the bash landed before
    /// restarting the stagger. Health is reduced even after death.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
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

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0 )
        {
            AttackTrigger = true;
        }

        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = true;
        }

        // Dash and knockback hits share a pattern: one of four sounds, GlobalStats.KnockbackBonus
        // damage and, unless dead, a fresh stagger. Unlike BashEnemy they leave AttackTrigger as
        // it is.
        if (other.gameObject.tag == "Dash")
        {
            // Range(1, 5) picks 1 to 4, one value per sound.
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

            EnemyHealth -= GlobalStats.KnockbackBonus;

            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                AttackNumber = 0;
                IsAttacking = false;

                StartCoroutine(KnockBackDelay());
            }

        }


        if (other.gameObject.tag == "KnockbackArea")
        {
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

            EnemyHealth -= GlobalStats.KnockbackBonus;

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

            // With character 6 and weapon 1, each slash has a one in four chance to add
            // MagicDamage to the player's health.
            if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
                if (Random.Range(1, 5) == 1)
                {
                    GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                }

            }


            // The sound coroutines finish in the frame they start, so the sound plays immediately.
            StartCoroutine(SlashHitPlay());

            HitParticle.Play();
            EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
        }

        if (other.gameObject.tag == "BoltDamage")
        {

            StartCoroutine(ImpactHitPlay());

            HitParticle.Play();
            EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
        }


        // Plain magic balls always deal a flat 20.
        if (other.gameObject.tag == "MagicBall")
        {

            SkMagicHit.Play();

            EnemyHealth -= 20;
        }

        if (other.gameObject.tag == "MagicBallP")
        {

            SkMagicHit.Play();

            // Weapon 4 uses weapon base damage for these balls; anything else uses MagicDamage.
            if(WeaponSwap.WeaponEquip == 4)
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

            if (WeaponSwap.WeaponEquip == 3)
            {

                StartCoroutine(ImpactHitPlay());

                EnemyHealth -= FireCrossbow.ExplosionDamage;
            }
            else
            {
                // Explosions from anything but weapon 3 deal MagicDamage plus 10.
                int ExpBonus = GlobalStats.MagicDamage + 10;

                EnemyHealth -= ExpBonus;
            }

            
        }

        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = Random.Range(0.95f, 1.0f);
            FireDamage.Play();

            FFParticle.Play();

            StartCoroutine(ImpactHitPlay());

            // Weapon 5 fireballs use SwingSword.FireballDamage, and other fireballs use
            // MagicDamage; the burn sound gets a random pitch from 0.95 to 1.0.
            if (WeaponSwap.WeaponEquip == 5)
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

            StartCoroutine(ImpactHitPlay());


            EnemyHealth -= ThrowAxe.BaseDamage;
        }

        // Adds 5 to MagicDamage, so 20 magic damage removes 25 health, then slows the enemy for
        // ten seconds.
        if (other.gameObject.tag == "IceMagic")
        {

            HitParticle.Play();

            StartCoroutine(ImpactHitPlay());

            IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();

            int BonusIce = GlobalStats.MagicDamage + 5;

            EnemyHealth -= BonusIce;

            StartCoroutine(SlowDownEnemyOnce());
        }

        if (other.gameObject.tag == "MagicSwordP")
        {

            SkMagicSwordHit.pitch = Random.Range(0.95f, 1.0f);
            SkMagicSwordHit.Play();

            MSParticle.Play();

            EnemyHealth -= GhostWeapons.GhostMeleeDmg;
        }

        if(other.gameObject.tag == "TobiasWeapon")
        {
            // Range(1, 101) gives 1 to 100, so values up to 25 slow the enemy on a quarter of
            // hits; this tag deals no damage here.
            int picker = Random.Range(1, 101);

            if (picker <= 25)
            {
                IceDamage.pitch = Random.Range(0.95f, 1.0f);
                IceDamage.Play();

                StartCoroutine(SlowDownEnemyOnce());
            }
        }

    }

    /// <summary>
    /// Enter fires once, so Stay re-arms AttackTrigger after each attack while the player is still
    /// close.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;
        }

        // HittingShield stays true for at most 0.5 seconds per check: HitShieldCheck clears it,
        // and the next Stay sets it again while the shield still overlaps.
        if (other.gameObject.tag == "Shield" && HittingShield == false)
        {
            StartCoroutine(HitShieldCheck());

            HittingShield = true;
        }
    }

    void OnTriggerExit(Collider other)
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
    /// One attack cycle. Everything sits inside the StatusCheck test, so a call while staggered or
    /// dead does nothing and leaves IsAttacking false.
    /// </summary>
    IEnumerator InflictDamage()
    {
        if(StatusCheck == 0) 
        { 

        IsAttacking = true;
        stepActive = false;

        // All clips are stopped first so only the chosen clip plays.
        TheEnemy.GetComponent<Animation>().Stop("Idle");
        TheEnemy.GetComponent<Animation>().Stop("Walking");
        TheEnemy.GetComponent<Animation>().Stop("WalkInjured");
        TheEnemy.GetComponent<Animation>().Stop("Attack1");
        TheEnemy.GetComponent<Animation>().Stop("Attack2");
        TheEnemy.GetComponent<Animation>().Stop("Attack3");
        TheEnemy.GetComponent<Animation>().Stop("LeftSS");
        TheEnemy.GetComponent<Animation>().Stop("RightSS");
        TheEnemy.GetComponent<Animation>().Stop("Hit1");
        TheEnemy.GetComponent<Animation>().Stop("Hit2");
        TheEnemy.GetComponent<Animation>().Stop("Hit3");

            // After a roll of 1 to 4 the next roll is 1 to 5, which allows side-steps 4 and 5.
            // After a right side-step (5) the next roll is 1 to 3, so an attack follows.
            if(AttackGen <= 4)
            {
                AttackGen = Random.Range(1, 6);
            }

            else
            {
                AttackGen = Random.Range(1, 4);
            }
            

            if(AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack1");
            }

            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack2");
            }

            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack3");
            }

            // A swing takes 0.8 seconds of wind-up, 0.2 more before the hit, 0.1 with the swing
            // box on and 1.2 of recovery. That is 2.3 seconds in all, or 2.2 when the shield
            // blocks.
            if(AttackGen <= 3)
            {

                yield return new WaitForSeconds(0.8f);

                SkSwordSwipe.pitch = Random.Range(0.6f, 1.0f);
                SkSwordSwipe.Play();


                if (GlobalHealth.PlayerDied == false && AttackNumber == 0)
                {
                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(0.2f);

                        // A shield touching the enemy turns the hit into a block reported to
                        // ShieldManager instead of enabling the damage box.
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

                    // Marks the swing as used; it is cleared with the other flags after recovery.
                    AttackNumber = 1;
                }

                yield return new WaitForSeconds(1.2f);
                // Re-faces the target before the cleared flags let Update start the next attack.
                transform.LookAt(TheDest.transform);
                AttackNumber = 0;
                stepActive = true;
                IsAttacking = false;

            }

            // Side-steps send the agent to GoLeft or GoRight for 1.2 seconds while Update keeps
            // the body facing TheDest.
            if(AttackGen == 4)
            {
                turningEnemy = true;
                TheEnemy.GetComponent<Animation>().Play("LeftSS");
                TheAgent.SetDestination(GoLeft.transform.position);

                yield return new WaitForSeconds(1.2f);

                AttackNumber = 0;
                turningEnemy = false;
                stepActive = true;
                IsAttacking = false;
            }

            if (AttackGen == 5)
            {
                turningEnemy = true;
                TheEnemy.GetComponent<Animation>().Play("RightSS");
                TheAgent.SetDestination(GoRight.transform.position);

                yield return new WaitForSeconds(1.2f);

                AttackNumber = 0;
                turningEnemy = false;
                stepActive = true;
                IsAttacking = false;
            }


        }
    }

    /// <summary>
    /// Half-second stagger that runs after StopAllCoroutines. That call also stops InflictDamage,
    /// SlowDownEnemyOnce and AmbientSoundEvent part way through, so this closes the swing box,
    /// clears the ice slow back to speed 3.0 and resets doingStep so footsteps can restart.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
    
        StatusCheck = 5;

        stepActive = false;
        doingStep = false;
        SwingBox.GetComponent<BoxCollider>().enabled = false;

        if (iceEffect == true)
        {
            IceSlowEffect.SetActive(false);
            iceEffect = false;
            GetComponent<NavMeshAgent>().speed = 3.0f;
        }

        TheEnemy.GetComponent<Animation>().Stop("Idle");
        TheEnemy.GetComponent<Animation>().Stop("Walking");
        TheEnemy.GetComponent<Animation>().Stop("WalkInjured");
        TheEnemy.GetComponent<Animation>().Stop("Attack1");
        TheEnemy.GetComponent<Animation>().Stop("Attack2");
        TheEnemy.GetComponent<Animation>().Stop("Attack3");
        TheEnemy.GetComponent<Animation>().Stop("LeftSS");
        TheEnemy.GetComponent<Animation>().Stop("RightSS");
        TheEnemy.GetComponent<Animation>().Stop("Hit1");
        TheEnemy.GetComponent<Animation>().Stop("Hit2");
        TheEnemy.GetComponent<Animation>().Stop("Hit3");

        // Random.Range(1, 4) gives 1 to 3, one value per hit clip.
        KnockBackGen = Random.Range(1, 4);

        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Hit1");
        }

        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Hit2");
        }

        if (KnockBackGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("Hit3");
        }

        yield return new WaitForSeconds(0.5f);

        stepActive = true;

        // Leaves the dead state in place; otherwise it returns to normal so Update can chase,
        // attack or die.
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }

    }

    /// <summary>
    /// Slows the agent to 0.5 for ten seconds, then sets a fixed 3.0 rather than the speed it had
    /// before.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {

        iceEffect = true;

        IceSlowEffect.SetActive(true);

        GetComponent<NavMeshAgent>().speed = 0.5f;

        yield return new WaitForSeconds(10);

        IceSlowEffect.SetActive(false);

        iceEffect = false;

        GetComponent<NavMeshAgent>().speed = 3.0f;

    }

    IEnumerator HitShieldCheck()
    {

        yield return new WaitForSeconds(0.5f);
        HittingShield = false;

    }

    /// <summary>
    /// Plays one of six impact sounds; Range(1, 7) yields 1 to 6.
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
    /// Same pick as ImpactHitPlay, but from the six slash sounds.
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
    /// Runs once, because Update starts it only at StatusCheck 0 and this sets 9 before yielding.
    /// It disables the agent and body collider, swaps the held sword and shield for loose ones, and
    /// turns off the swing box, magic swords and ice effect.
    /// </summary>
    IEnumerator DeathofEnemy()
    {

        SkDeath.Play();

        if(Horde == false)
        {
            MagicSwords1.SetActive(false);
            MagicSwords2.SetActive(false);
        }

        TheAgent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;

        GetComponent<NavMeshAgent>().enabled = false;

        TheEnemy.GetComponent<Animation>().Stop("Idle");
        TheEnemy.GetComponent<Animation>().Stop("Walking");
        TheEnemy.GetComponent<Animation>().Stop("WalkInjured");
        TheEnemy.GetComponent<Animation>().Stop("Attack1");
        TheEnemy.GetComponent<Animation>().Stop("Attack2");
        TheEnemy.GetComponent<Animation>().Stop("Attack3");
        TheEnemy.GetComponent<Animation>().Stop("LeftSS");
        TheEnemy.GetComponent<Animation>().Stop("RightSS");
        TheEnemy.GetComponent<Animation>().Stop("Hit1");
        TheEnemy.GetComponent<Animation>().Stop("Hit2");
        TheEnemy.GetComponent<Animation>().Stop("Hit3");

        IceSlowEffect.SetActive(false);

        SwingBox.SetActive(false);

        SkCollider.SetActive(false);

        TheSword.SetActive(true);
        TheShield.SetActive(true);

        HeldSword.SetActive(false);
        HeldShield.SetActive(false);

        // Rewards go to both the spirit bar and experience, each by EnemyExp.
        SpiritBarManager.CurrentSpirit += EnemyExp;
        GlobalStats.Experience += EnemyExp;
        GlobalStats.KillCount += 1;

        // Each area manager's counters grow by this enemy's inspector values, so only areas given
        // a nonzero amount register the kill.
        AshlandsManager.EnemyCountZombie += AshlandsKill;
        AshlandsManager.EnemyCountH += AshlandsKillH;
        AbandonedCityManager.EnemyCountZombie += AbandonedCityKill;
        AbandonedCityManager.EnemyCountH += AbandonedCityKillH;
        NekroGateManager.EnemyCountZombie += NekroGateKill;
        NekroInnerManager.EnemyCountZombie += NekroInnerKill;
        NekroInnerManager.EnemyCountZombieIn += NekroInnerInKill;

        ItemSpawn.SetActive(true);

        DeathGen = Random.Range(1, 4);

        if(DeathGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Death1");
        }

        if (DeathGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Death2");
        }

        if (DeathGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("Death3");
        }



        // From here Update skips the movement, attack and death branches, and hits no longer start
        // staggers, though damage still lowers health.
        StatusCheck = 9;
        

        yield return null;
    }

    /// <summary>
    /// One footstep: a random sound out of five from the water or ground set, then a wait of 0.65
    /// seconds, doubled to 1.3 while iced, before doingStep clears and Update starts the next.
    /// </summary>
    IEnumerator AmbientSoundEvent()
    {

        stepGen = Random.Range(1, 6);

        if(inWater == true)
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

        if(iceEffect == true)
        {
            yield return new WaitForSeconds(1.3f);
        }
        else
        {
            yield return new WaitForSeconds(0.65f);
        }
        

        doingStep = false;

    }


}
