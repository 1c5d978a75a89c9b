/*
 * Runs one melee enemy using Unity's NavMeshAgent and the legacy Animation component. Update
 * drives a small state machine: StatusCheck 0 means free to act, 5 means reeling from a knockback
 * and 9 means dead, while IsAlert separates an idle phase from a chase phase. Trigger callbacks
 * lower EnemyHealth by amounts read from static player and weapon classes, start knockbacks or
 * slows, and set AttackTrigger while a PlayerArea-tagged trigger overlaps; Update turns that flag
 * into an InflictDamage coroutine. Every timed effect is a coroutine sharing the same flags, and
 * the StopAllCoroutines calls before knockback and death cancel them together, so each restarted
 * path resets the flags the cancelled ones would have reset. Death is detected in Update, pays
 * rewards into static counters once and leaves StatusCheck at 9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PirateAI : MonoBehaviour
{
    /// <summary>
    /// Object the enemy faces on spawn, measures distance to every frame and walks toward once
    /// alert.
    /// </summary>
    public GameObject TheDest;
    /// <summary>
    /// When set, the second held object is hidden at start and its dropped copy is not shown on
    /// death.
    /// </summary>
    public bool NoHat;

    /// <summary>
    /// Base health before the difficulty scaling in Start; below 40 the walk clip changes, and at
    /// zero or less Update starts the death sequence.
    /// </summary>
    public int EnemyHealth = 200;
    public int EnemyExp = 20;

    /// <summary>
    /// Per-instance amounts added to the matching NorthPlainsManager, NorthRoadManager and
    /// BeachCaveManager counters on death; left at zero, the enemy adds nothing to that counter.
    /// </summary>
    public int NorthPlainsKillGroup1;
    public int NorthPlainsKillGroup2;
    public int NorthPlainsKillGroup3;

    public int NorthPlainsKillH1;
    public int NorthPlainsKillH2;
    public int NorthPlainsKillH3;
    public int NorthPlainsKillH4;
    public int NorthPlainsKillH5;
    public int NorthPlainsKillH6;

    public int NorthRoadKillGroup1;
    public int NorthRoadKillH;

    public int BeachCaveGroup;

    [SerializeField] private ParticleSystem HitParticle;
    [SerializeField] private ParticleSystem MSParticle;
    [SerializeField] private ParticleSystem FFParticle;

    float TheDistance;
    /// <summary>
    /// Health as scaled in Start; any difference from EnemyHealth while idle means the enemy was
    /// hit and wakes it.
    /// </summary>
    int HealthCheck;
    /// <summary>
    /// Behaviour state: 0 free to move and attack, 5 during KnockBackDelay, 9 after DeathofEnemy.
    /// Most Update branches and the PlayerArea trigger act only at 0.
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
    public GameObject ObjectHolding;
    public GameObject ObjectHoldingDrop;
    public GameObject ObjectHolding2;
    public GameObject ObjectHoldingDrop2;
    public GameObject SkCollider;
    public GameObject SwingBox;

    /// <summary>
    /// False while idling; set by proximity or damage, either directly or after the get-up
    /// coroutine, and never cleared again in this class.
    /// </summary>
    bool IsAlert;

    NavMeshAgent TheAgent;
    /// <summary>
    /// Set while the PlayerArea trigger overlaps; it is not cleared when an attack ends, so it
    /// re-arms the next attack.
    /// </summary>
    bool AttackTrigger;
    /// <summary>
    /// True for the whole of one InflictDamage run; it blocks both chasing and starting another
    /// attack.
    /// </summary>
    bool IsAttacking;
    /// <summary>
    /// Last attack chosen; kept between attacks so that a roar (4 or 5) is always followed by a
    /// punch.
    /// </summary>
    int AttackGen;

    /// <summary>
    /// Becomes true after the first idle pick and is never reset, so the idle clip and idleGen are
    /// chosen only once per enemy.
    /// </summary>
    bool doIdle;
    int idleGen;

    float TargetDistance;

    int KnockBackGen;

    /// <summary>
    /// True while a Shield trigger overlaps; a punch checks it to decide between signalling a block
    /// and opening its hit window.
    /// </summary>
    bool HittingShield;

    public GameObject ItemSpawn;

    // Start is called before the first frame update
    void Start()
    {
        if (NoHat)
        {
            ObjectHolding2.SetActive(false);
        }
        TheAgent = GetComponent<NavMeshAgent>();
        // Faces the target once at spawn; after this the transform is turned only at the end of
        // each attack.
        transform.LookAt(TheDest.transform);
        // Difficulty 1 halves, 2 doubles and 3 quadruples the base health, and any other level
        // keeps it. With the default 200 that gives 100, 400 or 800; halving an odd value rounds
        // down.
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
        // Snapshot taken after scaling, so the idle wake-up test does not fire on the scaling
        // itself.
        HealthCheck = EnemyHealth;
    }

    // Update is called once per frame
    void Update()
    {
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        if (!IsAlert)
        {
            // Pinning the destination to the current position keeps the agent still while idling.
            // It is skipped outside state 0, which also avoids calling it on the agent that death
            // disables.
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
            if (!doIdle)
            {
                // Random.Range with ints excludes the upper bound, so idleGen is 1 to 4. Poses 1
                // and 2 wake instantly, while 3 and 4 first play a get-up clip and wait 2.3 s in
                // EnemyGetUpIdle.
                idleGen = Random.Range(1, 5);

                if (idleGen == 1)
                {
                    TheEnemy.GetComponent<Animation>().Play("Pirate_Idle1");
                }
                if (idleGen == 2)
                {
                    TheEnemy.GetComponent<Animation>().Play("Pirate_Idle2");
                }
                if (idleGen == 3)
                {
                    TheEnemy.GetComponent<Animation>().Play("Pirate_Idle3");
                }
                if (idleGen == 4)
                {
                    TheEnemy.GetComponent<Animation>().Play("Pirate_Idle4");
                }

                doIdle = true;
            }
            // The wake distance is half the global detect range, using integer division: a range
            // of 15 gives 7.
            int NearRange = GlobalStats.EnemyDetectRange / 2;

            if (TheDistance < NearRange)
            {
                if (idleGen <= 2)
                {
                    IsAlert = true;
                    stepActive = true;
                }
                else
                {
                    StartCoroutine(EnemyGetUpIdle());
                }
            }
            // Any health change since spawn counts as a hit and wakes the enemy the same way
            // proximity does.
            if (HealthCheck != EnemyHealth)
            {
                if (idleGen <= 2)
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

        // Chasing and attacking run only when the game is unpaused and the enemy is awake;
        // otherwise the agent is held in place.
        if (PauseMenu1.PauseMenuActive == false && IsAlert == true)
        {
            // doingStep stays true until AmbientSoundEvent finishes, so only one footstep loop
            // runs at a time. The stop-all-coroutine paths cut a step short, so KnockBackDelay
            // clears the flag itself.
            if (stepActive == true && doingStep == false && StatusCheck == 0)
            {
                StartCoroutine(AmbientSoundEvent());
                doingStep = true;
            }

            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {
                // Within one unit, the previous destination is kept rather than updated.
                if (TheDistance > 1)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }

                // Together, the two health checks cover every value, so exactly one walk clip is
                // chosen.
                if (EnemyHealth >= 40)
                {
                    TheEnemy.GetComponent<Animation>().Play("Pirate_Walk1");
                }

                if (EnemyHealth < 40)
                {
                    TheEnemy.GetComponent<Animation>().Play("Pirate_Walk2");
                }
            }
            // InflictDamage sets IsAttacking before its first yield, so this branch starts only
            // one attack at a time.
            if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
                StartCoroutine(InflictDamage());
            }
        }
        else
        {
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
        }

        // Enemy is Dead!
        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            // Death waits for StatusCheck 0, so health lost during a knockback is acted on only
            // after KnockBackDelay resets the state. DeathofEnemy sets 9 before it yields, so this
            // fires once, and StopAllCoroutines first halts attacks, slows and footsteps.
            StopAllCoroutines();
            StartCoroutine(DeathofEnemy());
        }
    }

    /// <summary>
    /// Applies a bash hit of the given size and, unless the enemy is dead, cancels every running
    /// coroutine and starts a knockback; it also raises the static Swing1HSword.BashImpactCk flag.
    /// Unlike the trigger hits it clears AttackTrigger, so the next attack waits for a PlayerArea
    /// enter or stay.
    /// </summary>
    private void BashEnemy(int KnockBackDamage)
    {
        EnemyHealth -= KnockBackDamage;

        if (StatusCheck != 9)
        {
            StopAllCoroutines();
            IsAttacking = false;
            AttackTrigger = false;

            HitParticle.Play();

            Swing1HSword.BashImpactCk = true;

            StartCoroutine(KnockBackDelay());
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Dispatches on the other collider's tag; a GameObject has one tag, so at most one branch
        // runs per call. Hits only subtract from EnemyHealth, and Update handles the death.
        if (other.gameObject.tag == "PlayerArea")
        {
            if (IsAttacking == false && StatusCheck == 0)
            {
                AttackTrigger = true;
            }
        }
        if (other.gameObject.tag == "WaterWalk")
        {
            // Selects the water footstep set until the WaterWalk trigger is left.
            inWater = true;
        }
        // Knockback Damage - Moved to Ontrigger to prevent endless spam
        if (other.gameObject.tag == "KnockbackArea")
        {
            // Picks one of four parry sounds, 1 to 4, because the upper bound is excluded.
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

            // Knockback areas and dashes both deal GlobalStats.KnockbackBonus and, unless the
            // enemy is dead, restart it into KnockBackDelay; AttackTrigger is left as it is.
            EnemyHealth -= GlobalStats.KnockbackBonus;

            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                IsAttacking = false;

                StartCoroutine(KnockBackDelay());
            }
        }
        // Knockback Damage - Moved to Ontrigger to prevent endless spam
        if (other.gameObject.tag == "Dash")
        {
            // Reuses parryGen, so only the first four of the six impact sounds can play here.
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
                IsAttacking = false;

                StartCoroutine(KnockBackDelay());
            }
        }

        // Player Weapon Collided
        if (other.gameObject.tag == "PlayerWeaponDamage")
        {

            // With character 6 and weapon 1, a one-in-four roll heals the player by MagicDamage on
            // each weapon hit.
            if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
                int Chance = Random.Range(1, 5);
                if (Chance == 1)
                {
                    GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                }
            }

            // The sound coroutines do all their work before their single yield, so playback starts
            // at once.
            StartCoroutine(SlashHitPlay());
            HitParticle.Play();

            EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
        }
        // Arrows & Bolts
        if (other.gameObject.tag == "BoltDamage")
        {
            StartCoroutine(ImpactHitPlay());
            HitParticle.Play();
            EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
        }
        if (other.gameObject.tag == "MagicBall")
        {
            SkMagicHit.Play();
            // These hits use a fixed 20 damage rather than a player stat.
            EnemyHealth -= 20;
        }
        // Player Spell Casted
        if (other.gameObject.tag == "MagicBallP")
        {
            SkMagicHit.Play();
            // With weapon 4 equipped, player spell orbs use the weapon base damage instead of
            // MagicDamage.
            if (WeaponSwap.WeaponEquip == 4)
            {
                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
            }
            else
            {
                EnemyHealth -= GlobalStats.MagicDamage;
            }
        }
        // Player Ghost Spell Casted
        if (other.gameObject.tag == "GhostMagicBall")
        {
            SkMagicHit.Play();
            EnemyHealth -= GhostMagic.GhostMagicDmg;
        }
        if (other.gameObject.tag == "Explosion")
        {
            // Explosions while weapon 3 is equipped use the crossbow's explosion damage.
            if (WeaponSwap.WeaponEquip == 3)
            {
                StartCoroutine(ImpactHitPlay());
                EnemyHealth -= FireCrossbow.ExplosionDamage;
            }
            else
            {
                // Explosions from anything but weapon 3 deal MagicDamage plus 10. For example,
                // MagicDamage 15 gives 25.
                int ExplosionDmg = GlobalStats.MagicDamage + 10;
                EnemyHealth -= ExplosionDmg;
            }
        }
        // Fire Staff Collided
        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = Random.Range(0.95f, 1.0f);
            FireDamage.Play();

            FFParticle.Play();
            StartCoroutine(ImpactHitPlay());

            // With weapon 5, fireballs use the sword's fireball damage; otherwise they use
            // MagicDamage.
            if (WeaponSwap.WeaponEquip == 5)
            {
                EnemyHealth -= SwingSword.FireballDamage;
            }
            else
            {
                EnemyHealth -= GlobalStats.MagicDamage;
            }
        }
        // Thrown Axe Collided
        if (other.gameObject.tag == "Axe")
        {
            HitParticle.Play();
            StartCoroutine(ImpactHitPlay());
            EnemyHealth -= ThrowAxe.BaseDamage;
        }
        // Ice Staff Collided
        if (other.gameObject.tag == "IceMagic")
        {
            HitParticle.Play();
            StartCoroutine(ImpactHitPlay());

            IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();

            // Ice deals MagicDamage plus 5, so 15 gives 20, and starts a ten-second slow. Each hit
            // starts its own slow coroutine, so the first one to finish restores normal speed.
            int IceDam = GlobalStats.MagicDamage + 5;
            EnemyHealth -= IceDam;

            StartCoroutine(SlowDownEnemyOnce());

        }
        // Magic Longsword Player Hit
        if (other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = Random.Range(0.95f, 1.0f);
            SkMagicSwordHit.Play();

            MSParticle.Play();
            EnemyHealth -= GhostWeapons.GhostMeleeDmg;

        }
        if (other.gameObject.tag == "TobiasWeapon")
        {
            // The roll is 1 to 100, so values up to 25 give a 25 percent chance of a slow; this
            // tag deals no damage here.
            int StaminaGen = Random.Range(1, 101);

            if (StaminaGen <= 25)
            {
                IceDamage.pitch = Random.Range(0.95f, 1.0f);
                IceDamage.Play();

                StartCoroutine(SlowDownEnemyOnce());
            }

        }
    }

    private void OnTriggerStay(Collider other)
    {
        // Stay keeps re-arming AttackTrigger while the player area overlaps, so after an attack or
        // knockback the enemy can strike again without the player leaving and re-entering.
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
                // HitShieldCheck clears the flag after one second, and the next Stay call sets it
                // again, so it stays set while the shield keeps overlapping. OnTriggerExit clears
                // it at once.
                StartCoroutine(HitShieldCheck());
                HittingShield = true;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Clearing AttackTrigger stops new attacks but lets a running one finish.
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
    /// Runs one attack: it stops footsteps and the listed clips, picks a punch or a roar, and after
    /// a wind-up either opens the SwingBox hit window or signals a shield block. A punch takes 0.3
    /// + 0.1 + 0.1 + 0.7 = 1.2 s, or 1.1 s when blocked. A roar takes 0.3 + 0.9 = 1.2 s and never
    /// enables the SwingBox.
    /// </summary>
    IEnumerator InflictDamage()
    {
        if (StatusCheck == 0)
        {
            stepActive = false;

            IsAttacking = true;

            // To Prevent Animator Overlay
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Get-damage1");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Get-damage2");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle3-GetUp");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle4-GetUp");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Roar1");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Roar2");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle1");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle2");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle3");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle4");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch1");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch2");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch3");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk1");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk2");
            TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk3");

            // After a roar (4 or 5), only punches 1 to 3 are drawn, so two roars never follow each
            // other; otherwise any of 1 to 5 is drawn. On the first attack AttackGen is 0, which
            // gives the full range.
            if (AttackGen >= 4)
            {
                AttackGen = Random.Range(1, 4);
            }
            else
            {
                AttackGen = Random.Range(1, 6);
            }

            if (AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("Pirate_Punch1");
            }
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Pirate_Punch2");
            }
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Pirate_Punch3");
            }
            if (AttackGen == 4)
            {
                TheEnemy.GetComponent<Animation>().Play("Pirate_Roar1");
            }
            if (AttackGen == 5)
            {
                TheEnemy.GetComponent<Animation>().Play("Pirate_Roar2");
            }

            yield return new WaitForSeconds(0.3f);

            if (AttackGen <= 3)
            {
                SkSwordSwipe.pitch = Random.Range(0.6f, 1.0f);
                SkSwordSwipe.Play();

                // If the player has died, the coroutine ends with IsAttacking still true, so
                // Update starts no further chase or attack.
                if (GlobalHealth.PlayerDied == false)
                {
                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(0.1f);

                        // A blocked punch only raises ShieldManager.ShieldBlock; otherwise the
                        // SwingBox collider is enabled for 0.1 s as the hit window.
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
                    yield return new WaitForSeconds(0.7f);
                    // Re-facing the target only here keeps the enemy's heading fixed during the
                    // swing.
                    transform.LookAt(TheDest.transform);
                    stepActive = true;
                    IsAttacking = false;
                }
            }
            else
            {
                if (AttackGen == 4)
                {
                    MummyRoar1.pitch = Random.Range(0.9f, 1.1f);
                    MummyRoar1.Play();
                }
                if (AttackGen == 5)
                {
                    MummyRoar2.pitch = Random.Range(0.9f, 1.1f);
                    MummyRoar2.Play();
                }

                yield return new WaitForSeconds(0.9f);
                transform.LookAt(TheDest.transform);
                stepActive = true;
                IsAttacking = false;
            }
        }
    }

    /// <summary>
    /// Puts the enemy into state 5 for 0.5 s and plays a random hurt clip. Its callers ran
    /// StopAllCoroutines first, so it undoes what the cancelled coroutines would have undone: it
    /// closes a SwingBox window an interrupted punch may have left open, and ends an ice slow early
    /// by restoring speed 2.0.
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
            gameObject.GetComponent<NavMeshAgent>().speed = 2.0f;
        }

        StatusCheck = 5;

        // To Prevent Animator Overlay
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Get-damage1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Get-damage2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle3-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle4-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Roar1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Roar2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle3");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle4");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch3");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk3");

        // The range 1 to 2 selects one of the two hurt clips.
        KnockBackGen = Random.Range(1, 3);

        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Pirate_Get-damage1");
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Pirate_Get-damage2");
        }

        yield return new WaitForSeconds(0.5f);
        stepActive = true;

        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }

    /// <summary>
    /// Slows the agent to 0.5 for ten seconds and shows the ice effect. Afterwards it writes back
    /// 2.0, whatever the speed was before the slow.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        iceEffect = true;
        IceSlowEffect.SetActive(true);
        gameObject.GetComponent<NavMeshAgent>().speed = 0.5f;

        yield return new WaitForSeconds(10);

        IceSlowEffect.SetActive(false);
        iceEffect = false;
        gameObject.GetComponent<NavMeshAgent>().speed = 2.0f;
    }

    /// <summary>
    /// Plays the get-up clip matching idle pose 3 or 4 and wakes the enemy after 2.3 s; for poses 1
    /// and 2, Update wakes the enemy directly instead.
    /// </summary>
    IEnumerator EnemyGetUpIdle()
    {
        if (idleGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("Pirate_Idle3-GetUp");
        }
        if (idleGen == 4)
        {
            TheEnemy.GetComponent<Animation>().Play("Pirate_Idle4-GetUp");
        }

        yield return new WaitForSeconds(2.3f);
        stepActive = true;
        IsAlert = true;
    }

    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1.0f);
        HittingShield = false;
    }

    IEnumerator ImpactHitPlay()
    {
        // The range 1 to 7 excludes 7, so one of the six impact sounds plays.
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
    IEnumerator SlashHitPlay()
    {
        // Same six-way pick, over the slash sounds.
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
    /// True while a footstep coroutine runs; Update starts a new one only when it is false.
    /// </summary>
    bool doingStep;
    /// <summary>
    /// Allows new footsteps; cleared during attacks, knockback and death.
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
    /// Plays one of five footstep sounds from the water or ground set, then waits before clearing
    /// doingStep so Update can start the next step. The wait doubles from 0.75 s to 1.5 s while an
    /// ice slow is active.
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

    public GameObject IceSlowEffect;
    /// <summary>
    /// Set while an ice slow is active; it lengthens the footstep interval and tells KnockBackDelay
    /// to undo the slow.
    /// </summary>
    bool iceEffect;
    int stepGen;

    /// <summary>
    /// Runs to completion in one frame: it disables movement and the capsule collider, swaps held
    /// objects for their dropped copies, pays rewards, adds this enemy's group amounts to the area
    /// counters, shows ItemSpawn, plays one of two death clips and sets state 9. State 9 stops
    /// Update from calling SetDestination on the disabled agent and from starting death twice.
    /// </summary>
    IEnumerator DeathofEnemy()
    {
        // IsAlert true keeps Update out of the idle branch for the rest of the enemy's life.
        IsAlert = true;
        stepActive = false;

        TheAgent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;

        // To Prevent Animator Overlay
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Get-damage1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Get-damage2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle3-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle4-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Roar1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Roar2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle3");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Idle4");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Punch3");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk1");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk2");
        TheEnemy.GetComponent<Animation>().Stop("Pirate_Walk3");

        IceSlowEffect.SetActive(false);

        SwingBox.SetActive(false);
        SkCollider.SetActive(false);
        ObjectHoldingDrop.SetActive(true);
        ObjectHolding.SetActive(false);
        // The hat drop is shown only when NoHat is false, but ObjectHolding2 is hidden either way.
        if (NoHat == false)
        {
            ObjectHoldingDrop2.SetActive(true);
        }
        ObjectHolding2.SetActive(false);

        // EnemyExp is added to both spirit and experience, so the default 20 adds 20 to each.
        SpiritBarManager.CurrentSpirit += EnemyExp;
        GlobalStats.Experience += EnemyExp;
        GlobalStats.KillCount++;

        // Each counter grows by this instance's inspector value, so counters whose fields are zero
        // are unaffected.
        NorthPlainsManager.EnemyCount1 += NorthPlainsKillGroup1;
        NorthPlainsManager.EnemyCount2 += NorthPlainsKillGroup2;
        NorthPlainsManager.EnemyCount3 += NorthPlainsKillGroup3;
        NorthPlainsManager.EnemyCountH1 += NorthPlainsKillH1;
        NorthPlainsManager.EnemyCountH2 += NorthPlainsKillH2;
        NorthPlainsManager.EnemyCountH3 += NorthPlainsKillH3;
        NorthPlainsManager.EnemyCountH4 += NorthPlainsKillH4;
        NorthPlainsManager.EnemyCountH5 += NorthPlainsKillH5;
        NorthPlainsManager.EnemyCountH6 += NorthPlainsKillH6;

        NorthRoadManager.EnemyCount1 += NorthRoadKillGroup1;
        NorthRoadManager.EnemyCountH1 += NorthRoadKillH;

        BeachCaveManager.EnemyCount += BeachCaveGroup;

        ItemSpawn.SetActive(true);

        // Picks one of two death sound and clip pairs, 1 or 2.
        DeathGen = Random.Range(1, 3);

        if (DeathGen == 1)
        {
            MummyDie1.pitch = Random.Range(0.95f, 1.05f);
            MummyDie1.Play();
            TheEnemy.GetComponent<Animation>().Play("Pirate_Death1");
        }

        if (DeathGen == 2)
        {
            MummyDie2.pitch = Random.Range(0.95f, 1.05f);
            MummyDie2.Play();
            TheEnemy.GetComponent<Animation>().Play("Pirate_Death2");
        }

        StatusCheck = 9;

        yield return null;
    }

}
