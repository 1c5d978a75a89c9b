/*
 * Drives a NavMesh-based spellcasting enemy. Start scales its health by GlobalStats.DifficultyLvl.
 * Each Update measures the distance to TheDest and wakes the enemy when the player is near or it
 * has been damaged. It then turns the enemy toward one of two targets, starts attack coroutines
 * and, once health reaches zero, runs the death sequence a single time. OnTriggerEnter reads the
 * tag of whatever touches the enemy and subtracts damage taken from static fields on other
 * classes, with randomized sounds and particles. The shared StatusCheck field coordinates all of
 * this: 0 lets attacks start, 5 marks a half-second knockback, and 9 marks death and shuts out
 * further hits, turning and attacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class UndeadMageSHAI : MonoBehaviour
{
    /// <summary>
    /// TheDest is the object whose distance drives detection and close-range facing; TheWizard is
    /// the other facing target, chosen when targetGen is 1.
    /// </summary>
    public GameObject TheDest;
    public GameObject TheWizard;
    /// <summary>
    /// Selects which object the enemy faces: 1 picks TheWizard, 2 or 3 pick TheDest. It starts at 1
    /// and is rerolled to 1..3 after each attack, so TheWizard has a one-in-three chance.
    /// </summary>
    int targetGen;
    public Transform TheDestTr;
    public Transform TheWizardTr;

    /// <summary>
    /// Half of the difficulty-scaled health; dropping below it plays one mid-fight voice line.
    /// </summary>
    private int MidHealth;
    [SerializeField]
    private ParticleSystem HitParticle;
    [SerializeField]
    private ParticleSystem MSParticle;
    [SerializeField]
    private ParticleSystem FFParticle;
    /// <summary>
    /// Recomputed every frame; serialized so it can be watched in the Inspector.
    /// </summary>
    [SerializeField]
    private float TheDistance;

    /// <summary>
    /// Snapshot of health taken in Start; any later difference means the enemy was hit before it
    /// noticed the player, which also alerts it.
    /// </summary>
    int HealthCheck;
    /// <summary>
    /// State gate shared by Update, OnTriggerEnter and the coroutines: 0 is free to act, 5 is in
    /// knockback, 9 is dead.
    /// </summary>
    int StatusCheck;
    private float acceleration;
    int deathGen;
    int deathSoundGen;
    bool movingLocations;

    int parryGen;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;

    int hitSoundGen;
    public AudioSource EnemyHit1;
    public AudioSource EnemyHit2;
    public AudioSource EnemyHit3;
    public AudioSource EnemyHit4;
    public AudioSource EnemyHit5;
    public AudioSource EnemyHit6;
    public AudioSource EnemyHit7;
    public AudioSource EnemyDie1;
    public AudioSource EnemyDie2;
    public AudioSource EnemyDie3;
    int introSoundGen;
    public AudioSource EnemyIntro1;
    public AudioSource EnemyIntro2;
    public AudioSource EnemyIntro3;
    public AudioSource EnemyIntro4;
    public AudioSource EnemyIntro5;
    public AudioSource EnemyIntro6;
    public AudioSource EnemyIntro7;
    public AudioSource EnemyIntro8;
    int midSoundGen;
    /// <summary>
    /// Latches after the mid-health line has played so that it plays only once.
    /// </summary>
    bool midSoundCk;
    public AudioSource EnemyMid1;
    public AudioSource EnemyMid2;
    public AudioSource EnemyMid3;
    public AudioSource EnemyMid4;
    public AudioSource EnemyMid5;
    public AudioSource EnemyMid6;
    public AudioSource EnemyMid7;
    public AudioSource EnemyMid8;
    public AudioSource EnemyMid9;
    public AudioSource EnemyMid10;
    public AudioSource EnemyMid11;
    int endSoundGen;
    public AudioSource EnemyEnd1;
    public AudioSource EnemyEnd2;
    public AudioSource EnemyEnd3;
    public AudioSource EnemyEnd4;
    public AudioSource EnemyEnd5;
    public AudioSource EnemyEnd6;
    public AudioSource EnemyEnd7;
    public AudioSource EnemyEnd8;
    public AudioSource EnemyMagicHit;
    public AudioSource EnemyMagicSwordHit;
    int DamSoundGen;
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
    public AudioSource FireDamage;
    public AudioSource IceDamage;

    public GameObject TheEnemy;
    public GameObject EnemyCollider;
    public GameObject TheLight;
    public GameObject TheActiveStaff;
    public GameObject TheDropStaff;
    public GameObject MagicOnDeath;
    public Transform EnemyRngSpawnPoint;
    public GameObject EnemyRngPrefab;
    public Transform TheSpinSpawnPoint;
    public Transform TheSpinSpawnPointX;
    public GameObject EnemySpinShootPrefab;

    /// <summary>
    /// Base value before difficulty scaling in Start.
    /// </summary>
    public int EnemyHealth = 2000;
    public int EnemyExp = 1000;
    /// <summary>
    /// Speed in units per second given to the ranged projectile's Rigidbody.
    /// </summary>
    public float EnemyRngSpeed = 7;
    /// <summary>
    /// Set once the player comes within range or the enemy is hurt; nothing here sets it back to
    /// false.
    /// </summary>
    private bool IsAlert;
    NavMeshAgent TheAgent;
    /// <summary>
    /// True while an InflictDamage run is mid-attack, so Update does not start a second one.
    /// </summary>
    bool IsAttacking;
    /// <summary>
    /// Holds the previous attack roll so InflictDamage can avoid two area attacks in a row.
    /// </summary>
    int AttackGen;
    int KnockBackGen;
    /// <summary>
    /// Handles are kept so StopAttackAndKnockBack can cancel a running attack or knockback when a
    /// new hit lands.
    /// </summary>
    Coroutine attackRoutine;
    Coroutine knockRoutine;

    public GameObject ItemSpawn;
    public GameObject ItemSpawn2;
    public GameObject IceSlowEffect;

    public GameObject EnemyKillSwitch;
    // Start is called before the first frame update
    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();

        // Worked values for the default 2000: level 1 gives 1000 (integer division), level 2 gives
        // 4000, level 3 gives 8000, and any other level keeps 2000.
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
        // Both values are taken after scaling, so they follow difficulty; at level 3, MidHealth is
        // 4000 and HealthCheck is 8000.
        MidHealth = EnemyHealth / 2;
        HealthCheck = EnemyHealth;
        targetGen = 1;

    }

    // Update is called once per frame
    void Update()
    {
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        if (IsAlert == false)
        {

            // Random.Range with int arguments excludes the upper bound, so 1..8 maps to one of the
            // eight intro clips.
            if (TheDistance < GlobalStats.EnemyDetectRange)
            {
                introSoundGen = Random.Range(1, 9);
                if (introSoundGen == 1)
                {
                    EnemyIntro1.Play();
                }
                if (introSoundGen == 2)
                {
                    EnemyIntro2.Play();
                }
                if (introSoundGen == 3)
                {
                    EnemyIntro3.Play();
                }
                if (introSoundGen == 4)
                {
                    EnemyIntro4.Play();
                }
                if (introSoundGen == 5)
                {
                    EnemyIntro5.Play();
                }
                if (introSoundGen == 6)
                {
                    EnemyIntro6.Play();
                }
                if (introSoundGen == 7)
                {
                    EnemyIntro7.Play();
                }
                if (introSoundGen == 8)
                {
                    EnemyIntro8.Play();
                }
                IsAlert = true;
            }
            // Second wake-up path: the enemy was damaged while still outside detection range.
            if (HealthCheck != EnemyHealth)
            {
                introSoundGen = Random.Range(1, 9);
                if (introSoundGen == 1)
                {
                    EnemyIntro1.Play();
                }
                if (introSoundGen == 2)
                {
                    EnemyIntro2.Play();
                }
                if (introSoundGen == 3)
                {
                    EnemyIntro3.Play();
                }
                if (introSoundGen == 4)
                {
                    EnemyIntro4.Play();
                }
                if (introSoundGen == 5)
                {
                    EnemyIntro5.Play();
                }
                if (introSoundGen == 6)
                {
                    EnemyIntro6.Play();
                }
                if (introSoundGen == 7)
                {
                    EnemyIntro7.Play();
                }
                if (introSoundGen == 8)
                {
                    EnemyIntro8.Play();
                }
                IsAlert = true;
            }
        }


        // The health > 0 guard skips the line when a hit takes the enemy straight to death. With
        // MidHealth 1000, a drop from 1200 to 900 plays a line, but a drop from 1200 to -50 does
        // not.
        if (EnemyHealth < MidHealth && midSoundCk == false && EnemyHealth > 0)
        {
            midSoundGen = Random.Range(1, 12);
            if (midSoundGen == 1)
            {
                EnemyMid1.Play();
            }
            if (midSoundGen == 2)
            {
                EnemyMid2.Play();
            }
            if (midSoundGen == 3)
            {
                EnemyMid3.Play();
            }
            if (midSoundGen == 4)
            {
                EnemyMid4.Play();
            }
            if (midSoundGen == 5)
            {
                EnemyMid5.Play();
            }
            if (midSoundGen == 6)
            {
                EnemyMid6.Play();
            }
            if (midSoundGen == 7)
            {
                EnemyMid7.Play();
            }
            if (midSoundGen == 8)
            {
                EnemyMid8.Play();
            }
            if (midSoundGen == 9)
            {
                EnemyMid9.Play();
            }
            if (midSoundGen == 10)
            {
                EnemyMid10.Play();
            }
            if (midSoundGen == 11)
            {
                EnemyMid11.Play();
            }

            midSoundCk = true;
        }

        // A StatusCheck below 8 keeps the enemy turning during knockback (5) but stops it after
        // death (9).
        if (StatusCheck < 8 && IsAlert == true)
        {

            // Within 10 units the look point is moved to the enemy's own height, so it only yaws;
            // farther away, the plain LookAt can also pitch toward the target.
            if (TheDistance < 10)
            {
                if(targetGen == 1)
                {
                    transform.LookAt(new Vector3(TheWizardTr.position.x, transform.position.y, TheWizardTr.position.z));
                }
                if (targetGen >= 2)
                {
                    transform.LookAt(new Vector3(TheDestTr.position.x, transform.position.y, TheDestTr.position.z));
                }

            }
            else
            {
                if (targetGen == 1)
                {
                    transform.LookAt(TheWizard.transform);
                }
                if (targetGen >= 2)
                {
                    transform.LookAt(TheDest.transform);
                }
            }
        }
        

        if (IsAlert == false)
        {
            TheEnemy.GetComponent<Animation>().Play("Idle");
            // Setting the destination to its own position keeps the agent in place while it is
            // unaware.
            TheAgent.SetDestination(transform.position);

        }else if(IsAttacking == false && StatusCheck == 0)
        {
            // A new attack starts only when none is running and the enemy is not in knockback; the
            // handle is stored so a hit can cancel it.
            attackRoutine = StartCoroutine(InflictDamage());
        }

        // Death handling requires StatusCheck 0, so a lethal hit during knockback waits until
        // KnockBackDelay resets it half a second later. Setting 9 at the end makes this block run
        // once, so rewards are granted once.
        if (EnemyHealth <= 0 && StatusCheck == 0)
        {


            // This cancels attack, knockback and ice-slow coroutines, which is why IceSlowEffect
            // is hidden by hand below. DeathofNecro is started afterwards, so it is not cancelled.
            StopAllCoroutines();

            TheLight.SetActive(false);
            TheActiveStaff.SetActive(false);
            TheDropStaff.SetActive(true);
            TheAgent.enabled = false;
            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            // Range 1..3 picks one of three death animations; the sound roll below is independent.
            deathGen = Random.Range(1, 4);
            if (deathGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("Die1");

            }
            if (deathGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Die2");
            }
            if (deathGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Die3");
            }

            deathSoundGen = Random.Range(1, 4);

            if(deathSoundGen == 1)
            {
                EnemyDie1.Play();
                
            }
            if(deathSoundGen == 2)
            {
                EnemyDie2.Play();
                
            }
            if(deathSoundGen == 3)
            {
                EnemyDie3.Play();
                
            }
            IceSlowEffect.SetActive(false);
            EnemyCollider.SetActive(false);   
            // Kill rewards: EnemyExp is added to both spirit and experience, and the kill count
            // goes up by one.
            SpiritBarManager.CurrentSpirit += EnemyExp;
            GlobalStats.Experience += EnemyExp;
            GlobalStats.KillCount++;
            EnemyKillSwitch.SetActive(false);
            StatusCheck = 9;
            StartCoroutine(DeathofNecro());

        }
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Hits are ignored once the enemy is dead. Tags are compared one by one, and a collider
        // carries one tag, so at most one branch runs per contact.
        if(EnemyHealth > 0 && StatusCheck < 9)
        {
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

                // Applies knockback damage, cancels any attack, and clears IsAttacking so Update
                // can start a fresh attack once KnockBackDelay returns StatusCheck to 0.
                EnemyHealth -= GlobalStats.KnockbackBonus;
                if (StatusCheck != 9)
                {
                    StopAttackAndKnockBack();
                    IsAttacking = false;
                    knockRoutine = StartCoroutine(KnockBackDelay());


                }

            }
            // Same effect as KnockbackArea, but the sound uses the first four impact clips.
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

                EnemyHealth -= GlobalStats.KnockbackBonus;
                if (StatusCheck != 9)
                {
                    StopAttackAndKnockBack();
                    IsAttacking = false;
                    knockRoutine = StartCoroutine(KnockBackDelay());


                }

            }



            if (other.gameObject.tag == "PlayerWeaponDamage")
            {

                // For character 6 with weapon 1, Range(1, 5) yields 1..4, so each hit has a 25%
                // chance to add MagicDamage to the player's health.
                if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
                {
                    int atkRngFocus = Random.Range(1, 5);

                    if (atkRngFocus == 1)
                    {
                        GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                    }


                }


                // Picks one of seven hit voices; SlashHitPlay layers a second slash sound on top.
                hitSoundGen = Random.Range(1, 8);

                if (hitSoundGen == 1)
                {
                    EnemyHit1.Play();
                }
                if (hitSoundGen == 2)
                {
                    EnemyHit2.Play();

                }
                if (hitSoundGen == 3)
                {
                    EnemyHit3.Play();
                }
                if (hitSoundGen == 4)
                {
                    EnemyHit4.Play();
                }
                if (hitSoundGen == 5)
                {
                    EnemyHit5.Play();
                }
                if (hitSoundGen == 6)
                {
                    EnemyHit6.Play();
                }
                if (hitSoundGen == 7)
                {
                    EnemyHit7.Play();
                }
                StartCoroutine(SlashHitPlay());
                HitParticle.Play();
                
                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
                


            }
            // Deals the same damage as a melee hit but plays an impact sound instead of a slash.
            if (other.gameObject.tag == "BoltDamage")
            {


                hitSoundGen = Random.Range(1, 8);

                if (hitSoundGen == 1)
                {
                    EnemyHit1.Play();
                }
                if (hitSoundGen == 2)
                {
                    EnemyHit2.Play();

                }
                if (hitSoundGen == 3)
                {
                    EnemyHit3.Play();
                }
                if (hitSoundGen == 4)
                {
                    EnemyHit4.Play();
                }
                if (hitSoundGen == 5)
                {
                    EnemyHit5.Play();
                }
                if (hitSoundGen == 6)
                {
                    EnemyHit6.Play();
                }
                if (hitSoundGen == 7)
                {
                    EnemyHit7.Play();
                }
                StartCoroutine(ImpactHitPlay());
                HitParticle.Play();

                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;



            }
            // These two tags do a fixed 10 damage, independent of player stats.
            if (other.gameObject.tag == "MagicBall")
            {
                EnemyMagicHit.Play();
                EnemyHealth -= 10;
            }
            if (other.gameObject.tag == "MagicBall Ghilt")
            {
                EnemyMagicHit.Play();
                EnemyHealth -= 10;
            }
            if (other.gameObject.tag == "MagicBallP")
            {
                EnemyMagicHit.Play();

                // With weapon 4 equipped this projectile uses weapon damage instead of magic
                // damage.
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
                EnemyMagicHit.Play();
                EnemyHealth -= GhostMagic.GhostMagicDmg;
            }
            if (other.gameObject.tag == "Explosion")
            {
                // With weapon 3 the explosion does the crossbow's damage. Otherwise it does
                // MagicDamage plus 10.
                if (WeaponSwap.WeaponEquip == 3)
                {
                    // Only this branch plays an impact sound; the magic branch plays none.
                    StartCoroutine(ImpactHitPlay());
                    EnemyHealth -= FireCrossbow.ExplosionDamage;
                }
                else
                {   
                    // For example, MagicDamage 20 gives 30 damage.
                    int expMagicDmg = GlobalStats.MagicDamage + 10;
                    EnemyHealth -= expMagicDmg;
                }
                
            }
            if (other.gameObject.tag == "Fireball")
            {
                // Float Range includes both ends, so pitch varies between 0.95 and 1 to keep
                // repeated hits from sounding identical.
                FireDamage.pitch = Random.Range(.95f, 1f);
                FireDamage.Play();
                FFParticle.Play();
                StartCoroutine(ImpactHitPlay());
                if (WeaponSwap.WeaponEquip == 5)
                {
                    // With weapon 5 the fireball's damage comes from SwingSword.FireballDamage.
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
            if (other.gameObject.tag == "IceMagic")
            {
                HitParticle.Play();
                StartCoroutine(ImpactHitPlay());
                IceDamage.pitch = Random.Range(.95f, 1f);
                IceDamage.Play();
                // Ice deals MagicDamage plus 5 (20 becomes 25) and also starts a 10-second slow.
                int MagicIceDamage = GlobalStats.MagicDamage + 5;
                EnemyHealth -= MagicIceDamage;
                StartCoroutine(SlowDownEnemyOnce());

            }
            if (other.gameObject.tag == "MagicSwordP")
            {
                EnemyMagicSwordHit.pitch = Random.Range(.95f, 1f);
                EnemyMagicSwordHit.Play();
                MSParticle.Play();
                EnemyHealth -= GhostWeapons.GhostMeleeDmg;
            }

            if (other.gameObject.tag == "TobiasWeapon")
            {
                // Range 1..100 with a threshold of 25 gives a 25% chance to slow; this tag deals
                // no damage.
                int IceRngCur = Random.Range(1, 101);
    

                if (IceRngCur <= 25)
                {
                    IceDamage.pitch = Random.Range(.95f, 1f);
                    IceDamage.Play();
                    StartCoroutine(SlowDownEnemyOnce());
                }



            }




        }
        

    }

    /// <summary>
    /// Applies the given damage and the same interrupt as a knockback hit, and sets
    /// Swing1HSword.BashImpactCk. Damage is subtracted even when StatusCheck is 9; only the
    /// interrupt is skipped.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {

        EnemyHealth -= KnockBackDamage;
        if (StatusCheck != 9)
        {
            StopAttackAndKnockBack();
            IsAttacking = false;
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            knockRoutine = StartCoroutine(KnockBackDelay());


        }
    }

    /// <summary>
    /// The null checks cover calls made before either coroutine has ever been started, when both
    /// handles are still null.
    /// </summary>
    private void StopAttackAndKnockBack()
    {
        if (attackRoutine != null) StopCoroutine(attackRoutine);
        if (knockRoutine != null) StopCoroutine(knockRoutine);
    }


    /// <summary>
    /// One attack cycle: a 1.2 s windup, the projectile spawn, then a 2.2 s recovery, for 3.4 s in
    /// total before IsAttacking clears.
    /// </summary>
    IEnumerator InflictDamage()
    {
        
        // After an area attack (4) the roll is 1..3, so two area attacks never come back to back;
        // otherwise it is 1..4, a one-in-four chance of area.
        if (AttackGen == 4)
        {
            AttackGen = Random.Range(1, 4);
        }
        else
        {
            AttackGen = Random.Range(1, 5);

        }
        
        if (AttackGen <= 3 && StatusCheck == 0)
        {
            IsAttacking = true;
            TheEnemy.GetComponent<Animation>().Play("MagicAttack");

            yield return new WaitForSeconds(1.2f);
            // The projectile is skipped if the enemy is no longer in state 0 when the windup ends.
            if (StatusCheck == 0)
            {
                var rangedAttack = Instantiate(EnemyRngPrefab, EnemyRngSpawnPoint.position, EnemyRngSpawnPoint.rotation);
                // Launches along the spawn point's forward axis; with the default EnemyRngSpeed
                // that is 7 units per second.
                rangedAttack.GetComponent<Rigidbody>().velocity = EnemyRngSpawnPoint.forward * EnemyRngSpeed;
            }

            yield return new WaitForSeconds(2.2f);
            // Rerolls which target to face for the next attack.
            targetGen = Random.Range(1, 4);
            IsAttacking = false;
        }
        // The first block leaves AttackGen unchanged, so at most one of the two blocks runs per
        // call.
        if (AttackGen == 4 && StatusCheck == 0)
        {
            IsAttacking = true;
            TheEnemy.GetComponent<Animation>().Play("MagicArea");

            yield return new WaitForSeconds(1.2f);
            if (StatusCheck == 0)
            {
                // The area projectile takes the spawn point's position and rotation; no velocity
                // is set here.
                var spinshot = Instantiate(EnemySpinShootPrefab, TheSpinSpawnPoint.position, TheSpinSpawnPoint.rotation);
            }

            yield return new WaitForSeconds(2.2f);
            targetGen = Random.Range(1, 4);
            IsAttacking = false;
        }




    }

    /// <summary>
    /// State 5 blocks new attacks and delays death handling while one of three knock animations
    /// plays. After 0.5 s the state returns to 0 unless death has set 9 meanwhile.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        StatusCheck = 5;
        KnockBackGen = Random.Range(1, 4);
        if(KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Knock1");
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Knock2");
        }
        if (KnockBackGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("Knock3");
        }

        yield return new WaitForSeconds(.5f);
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }

    /// <summary>
    /// Shows the ice effect and drops the agent speed to 0.5 for 10 seconds, then hides the effect
    /// and sets the speed to 2.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = .5f;
        yield return new WaitForSeconds(10);
        IceSlowEffect.SetActive(false);
        GetComponent<NavMeshAgent>().speed = 2;




    }


    /// <summary>
    /// Runs 2 seconds after death: it flags SHKeepManager.NecroDeath, plays one of eight closing
    /// lines, hides TheEnemy, and activates the death effect and both item spawns.
    /// </summary>
    IEnumerator DeathofNecro()
    {
        yield return new WaitForSeconds(2);
        SHKeepManager.NecroDeath = true;
        endSoundGen = Random.Range(1, 9);
        if (endSoundGen == 1)
        {
            EnemyEnd1.Play();
        }
        if (endSoundGen == 2)
        {
            EnemyEnd2.Play();
        }
        if (endSoundGen == 3)
        {
            EnemyEnd3.Play();
        }
        if (endSoundGen == 4)
        {
            EnemyEnd4.Play();
        }
        if (endSoundGen == 5)
        {
            EnemyEnd5.Play();
        }
        if (endSoundGen == 6)
        {
            EnemyEnd6.Play();
        }
        if (endSoundGen == 7)
        {
            EnemyEnd7.Play();
        }
        if (endSoundGen == 8)
        {
            EnemyEnd8.Play();
        }
        MagicOnDeath.SetActive(true);
        TheEnemy.SetActive(false);
        ItemSpawn.SetActive(true);
        ItemSpawn2.SetActive(true);
        // The increment happens only when the count is 0, so this raises it to 1 at most.
        if (CharacterConfig.CharacterInPlay == 1 && GlobalStats.WeaponRerollCurrent == 0)
        {
            GlobalStats.WeaponRerollCurrent++;
        }

        WeaponFindRoll.WeaponFind = true;
    }
    /// <summary>
    /// Plays one of six impact clips (roll 1..6). The code before the first yield runs inside
    /// StartCoroutine, so the sound starts at once; the coroutine then ends after one frame. It
    /// shares DamSoundGen with SlashHitPlay.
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
    /// Same pattern as ImpactHitPlay, choosing among six slash clips for melee hits.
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





}
