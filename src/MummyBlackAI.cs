/*
 * Drives one mummy enemy: it idles until the player comes near or it takes damage, then chases the
 * player on a NavMeshAgent, punches or roars at close range, reacts to hits from many weapon and
 * spell tags, and dies once. Update reads shared flags and starts coroutines, and trigger
 * callbacks change health and those same flags. StatusCheck is the common gate: 0 lets the mummy
 * act, 5 marks a knockback in progress, and 9 marks death, which stops any further chasing,
 * attacking or knockback. Static game state (difficulty, player stats, weapon in hand, pause) is
 * read directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class MummyBlackAI : MonoBehaviour
{

    /// <summary>
    /// The object the mummy faces, measures distance to and walks toward; it is used as the
    /// player's position throughout.
    /// </summary>
    public GameObject TheDest;
    /// <summary>
    /// Starting health before the difficulty scaling in Start; damage is subtracted from it
    /// directly and it may go below zero.
    /// </summary>
    public int EnemyHealth = 200;
    public int EnemyExp = 20;
    /// <summary>
    /// Amounts added to area kill counters on death; each instance sets its own, so a value of 0
    /// leaves that counter unchanged.
    /// </summary>
    public int RuinsMummyBKill;
    public int SHSewerKill;
    public int PortalKill;
    /// <summary>
    /// Hit feedback effects played from the trigger handlers and knockback paths.
    /// </summary>
    [SerializeField] private ParticleSystem HitParticle;
    [SerializeField] private ParticleSystem MSParticle;
    [SerializeField] private ParticleSystem FFParticle;

    private float TheDistance;
    /// <summary>
    /// Health right after difficulty scaling; while idle, any difference from EnemyHealth means the
    /// mummy was hit and wakes it.
    /// </summary>
    private int HealthCheck;
    /// <summary>
    /// State gate: 0 normal, 5 during KnockBackDelay, 9 after death.
    /// </summary>
    private int StatusCheck;
    private float acceleration;
    private int DeathGen;
    private int parryGen;
    private int DamSoundGen;
    /// <summary>
    /// Four parry sounds, chosen by a random 1 to 4 roll when a knockback area touches the mummy.
    /// </summary>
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

    /// <summary>
    /// False until the player is detected or damage lands; while false, Update runs only the idle
    /// branch.
    /// </summary>
    private bool IsAlert;
    private NavMeshAgent TheAgent;
    /// <summary>
    /// Set by the player's attack area triggers; Update starts an attack only when this is true and
    /// no attack is running.
    /// </summary>
    private bool AttackTrigger;
    private bool IsAttacking;
    /// <summary>
    /// Kept between attacks so a roar (4 or 5) is never followed by another roar.
    /// </summary>
    private int AttackGen;
    /// <summary>
    /// Ensures the idle animation is picked only once; idleGen then also decides how the mummy
    /// wakes.
    /// </summary>
    private bool doIdle;
    private int idleGen;
    private float TargetDistance;
    private int KnockBackGen;
    /// <summary>
    /// Set while a shield is inside the trigger; cleared after one second or when the shield
    /// leaves, and read at the moment a punch lands.
    /// </summary>
    private bool HittingShield;
    public GameObject ItemSpawn;
    public GameObject IceSlowEffect;
    /// <summary>
    /// True while the ice slow is active; doubles the footstep interval and is undone by knockback.
    /// </summary>
    private bool iceEffect;
    private int stepGen;
    /// <summary>
    /// doingStep stops a new footstep coroutine from starting while one is waiting; stepActive
    /// turns footsteps off during attacks, knockback and death.
    /// </summary>
    private bool doingStep;
    private bool stepActive;
    private bool inWater;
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

    // Start is called before the first frame update
    void Start()

    {

        // The agent is kept in a field because Update sets its destination every frame.
        TheAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        transform.LookAt(TheDest.transform);

        // Difficulty scales starting health: with 200, level 1 gives 100, level 2 gives 400 and
        // level 3 gives 800; any other level leaves 200. Integer division rounds down, so 201 at
        // level 1 gives 100.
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

        // Must follow the scaling, or the idle check below would treat the scaled value as damage
        // taken.
        HealthCheck = EnemyHealth;

    }

    // Update is called once per frame
    void Update()
    {

        // Recomputed every frame; used for detection while idle and for the chase check once
        // alert.
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        //Idle

        if (IsAlert == false)
        {

            // Holds the agent in place while idle, but only in the normal state so knockback and
            // death handling are not overridden.
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }

            if (doIdle == false)
            {
                // Random.Range with integers excludes the upper bound, so idleGen is 1 to 4. Idles
                // 1 and 2 are standing poses; 3 and 4 are the ones with a get-up animation.
                idleGen = Random.Range(1, 5);

                if (idleGen == 1)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle1");
                }

                if (idleGen == 2)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle2");
                }

                if (idleGen == 3)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle3");
                }

                if (idleGen == 4)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Idle4");
                }

                doIdle = true;
            }

            // Detection uses half the global range: an EnemyDetectRange of 20 wakes the mummy
            // within 10 units.
            var rangeSet = GlobalStats.EnemyDetectRange / 2;

            if (TheDistance < rangeSet )
            {
                // Standing idles wake at once; the other two play their get-up animation first,
                // and EnemyGetUpIdle sets IsAlert only after 2.3 seconds.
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



            // Damage taken while idle wakes the mummy the same way as seeing the player.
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

        // While the game is paused, control falls to the else branch, which stops movement.
        if (PauseMenu1.PauseMenuActive == false && IsAlert == true)
        {

            if (stepActive == true)
            {
                // doingStep is cleared only when AmbientSoundEvent ends, so steps repeat at that
                // coroutine's interval and not every frame.
                if (doingStep == false)
                {
                    if (StatusCheck == 0)
                    {
                        StartCoroutine(AmbientSoundEvent());
                        doingStep = true;
                    }
                }
            }

            

            // Chasing happens only when the player is out of attack reach, no attack is running
            // and the mummy is not knocked back or dead.
            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {

                // Within one unit the previous destination is kept and no new one is set.
                if (TheDistance > 1)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }

                // Below 40 health the mummy uses a different walk; for example, it switches to
                // Mummy_Walk2 once 200 has dropped to 39.
                if (EnemyHealth >= 40)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Walk3");
                }

                if (EnemyHealth < 40)
                {
                    TheEnemy.GetComponent<Animation>().Play("Mummy_Walk2");
                }
            }

            // InflictDamage sets IsAttacking before its first yield, so this starts only one
            // attack per trigger.
            if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
            {

                TheAgent.SetDestination(transform.position);
                StartCoroutine(InflictDamage());

            }

        }

        else
        {
            // Reached when paused or not yet alert; the agent is held in place unless knocked back
            // or dead.
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
        }

        // Death is detected here and not in the damage handlers. StopAllCoroutines cancels running
        // attacks, knockbacks and slows, and DeathofEnemy sets StatusCheck to 9 at once, so this
        // runs only once.
        if (EnemyHealth <= 0)
        {
            if (StatusCheck == 0)
            {
                StopAllCoroutines();
                StartCoroutine(DeathofEnemy());
            }
        }

    }

    /// <summary>
    /// Takes bash damage and, unless already dead, cancels the current attack and any other
    /// coroutine, plays the hit effect, sets Swing1HSword.BashImpactCk and starts the knockback
    /// reaction.
    /// </summary>
    private void BashEnemy(int KnockBackDamage)
    {
        EnemyHealth = EnemyHealth - KnockBackDamage;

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
        // Entering the player's attack area arms an attack, but only when idle between attacks and
        // not knocked back or dead.
        if (other.gameObject.tag == "PlayerArea")
        {
            if (IsAttacking == false)
            {
                if (StatusCheck == 0)
                {
                    AttackTrigger = true;
                }
            }
        }

        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = true;
        }

        // Parry hits and dashes both deal GlobalStats.KnockbackBonus and interrupt the mummy with
        // a knockback unless it is dead. They differ only in the sound group they roll from.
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

            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;

            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }

        }

        if (other.gameObject.tag == "Dash")
        {
            // This roll is 1 to 4, so only the first four impact sounds are used for dashes.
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

            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;

            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }

        }

        // Plain melee hits deal the weapon's total base damage. They never knock back, so the
        // mummy keeps attacking through them.
        if (other.gameObject.tag == "PlayerWeaponDamage")
        {

            // With character 6 and weapon slot 1, each hit has a 1 in 4 chance of adding
            // MagicDamage to the player's current health.
            if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
               if (Random.Range(1, 5) == 1)
                {
                    GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                }
            }

            StartCoroutine(SlashHitPlay());
            HitParticle.Play();
            EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;

        }

        if (other.gameObject.tag == "BoltDamage")
        {
        StartCoroutine(ImpactHitPlay());
        HitParticle.Play();
        EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;

        }

        if (other.gameObject.tag == "MagicBall")
        {
            SkMagicHit.Play();
            EnemyHealth = EnemyHealth - 20;
        }

        // The player's magic ball deals full weapon damage when weapon slot 4 is equipped, and
        // MagicDamage otherwise.
        if (other.gameObject.tag == "MagicBallP")
        {
            SkMagicHit.Play();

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
            // Explosions from weapon slot 3 use the crossbow's damage. Other explosions deal
            // MagicDamage + 10, so a MagicDamage of 15 deals 25.
            if (WeaponSwap.WeaponEquip == 3)
            {
                StartCoroutine(ImpactHitPlay());
                EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
            }

            else
            {
                var SetDamage = GlobalStats.MagicDamage + 10;
            EnemyHealth = EnemyHealth - SetDamage;
            }

        }

        // The fireball's damage depends on the weapon in hand: slot 5 uses
        // SwingSword.FireballDamage, and any other slot uses MagicDamage.
        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = Random.Range(0.95f, 1f);
            FireDamage.Play();
            FFParticle.Play();
            StartCoroutine(ImpactHitPlay());

            if (WeaponSwap.WeaponEquip == 5)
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

        if (other.gameObject.tag == "IceMagic")
        {
            HitParticle.Play();
            StartCoroutine(ImpactHitPlay());
            IceDamage.pitch = Random.Range(0.95f, 1f);
            IceDamage.Play();
            // Ice deals MagicDamage + 5, so 15 gives 20, and then slows the mummy for ten seconds.
            var SetDamage = GlobalStats.MagicDamage + 5;
            EnemyHealth = EnemyHealth - SetDamage;
            StartCoroutine(SlowDownEnemyOnce());
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = Random.Range(0.95f, 1f);
            SkMagicSwordHit.Play();
            MSParticle.Play();
            EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
        }

        // This weapon deals no damage here; Random.Range(1, 101) gives 1 to 100, so a roll of 25
        // or less (a 25 percent chance) applies the ice slow.
        if (other.gameObject.tag == "TobiasWeapon")
        {
            if (Random.Range(1, 101) <= 25)
            {
                IceDamage.pitch = Random.Range(0.95f, 1f);
                IceDamage.Play();
                StartCoroutine(SlowDownEnemyOnce());
            }
        }

    }

    /// <summary>
    /// Repeats the arm check every physics step, so after an attack ends the mummy attacks again
    /// while the player stays in range, without needing a fresh enter.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {

            if (IsAttacking == false)
            {
                if (StatusCheck == 0)
                {
                    AttackTrigger = true;
                }
            }

        }

        if (other.gameObject.tag == "Shield")
        {
            // A shield check runs at most once at a time; HitShieldCheck clears the flag after one
            // second even if the shield is still inside.
            if (HittingShield == false)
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

        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = false;
        }
    }

    /// <summary>
    /// One attack cycle. It picks a punch or a roar, and for a punch it either signals a shield
    /// block or enables the damage box for 0.1 seconds. It then turns to face the player again.
    /// Both outcomes take about 1.2 seconds before IsAttacking is cleared.
    /// </summary>
    IEnumerator InflictDamage()
    {

        if (StatusCheck == 0)
        {
            // Footsteps are silenced for the attack and turned back on when it ends.
            stepActive = false;

            IsAttacking = true;
            // Every clip is stopped first so the attack animation starts cleanly from any state.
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

            // After a roar (4 or 5), the next roll is limited to 1 to 3, so two roars never come
            // in a row; otherwise any of the five actions can follow.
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

            // Wind-up delay before the swing sound and hit window.
            yield return new WaitForSeconds(0.3f);


            if (AttackGen <= 3)
            {

                SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
                SkSwordSwipe.Play();

                // If the player has already died, nothing below runs and IsAttacking stays true,
                // so Update starts no further chase or attack.
                if (GlobalHealth.PlayerDied == false)
                {
                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(0.1f);

                        // Whether the shield flag is set at this moment decides the result: a
                        // block is reported to ShieldManager and the damage box is not enabled.
                        if (HittingShield == true)
                        {
                            ShieldManager.ShieldBlock = true;
                        }

                        else
                        {
                            // The damage box is live for 0.1 seconds only, which limits a punch to
                            // this short window.
                            SwingBox.GetComponent<BoxCollider>().enabled = true;

                            yield return new WaitForSeconds(0.1f);

                            SwingBox.GetComponent<BoxCollider>().enabled = false;
                        }
                    }
                    // Recovery time: 0.3 + 0.1 + 0.1 + 0.7 gives a 1.2 second punch cycle.
                    yield return new WaitForSeconds(0.7f);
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

                // Roars deal no damage; 0.3 + 0.9 matches the 1.2 second punch cycle.
                yield return new WaitForSeconds(0.9f);
                transform.LookAt(TheDest.transform);
                stepActive = true;
                IsAttacking = false;
            }
        }

    }

    /// <summary>
    /// Stun reaction used by bashes, parries and dashes. It turns off the hit box and any ice slow,
    /// plays one of two hurt animations, and after 0.5 seconds returns StatusCheck to 0 unless the
    /// mummy died meanwhile.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        stepActive = false;
        // Callers stop all coroutines first, so a pending footstep would never clear doingStep;
        // resetting it here lets steps start again.
        doingStep = false;
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        // The slow coroutine was also stopped by the caller, so its visual and speed are restored
        // here or they would stay on.
        if (iceEffect == true)
        {
            IceSlowEffect.SetActive(false);
            iceEffect = false;
            GetComponent<NavMeshAgent>().speed = 4f;
        }
        // Status 5 blocks Update's chase and attack branches for the duration of the stun.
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
        KnockBackGen = Random.Range(1, 3);

        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Mummy_Get-damage1");
        }

        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Mummy_Get-damage2");
        }

        yield return new WaitForSeconds(0.5f);
        stepActive = true;
        // Death may set status 9 during the wait; this keeps it from being turned back to normal.
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }

    /// <summary>
    /// Cuts agent speed from 4 to 1 for ten seconds and shows the ice effect; knockback or death
    /// can end it early.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        iceEffect = true;
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 1f;
        yield return new WaitForSeconds(10f);
        IceSlowEffect.SetActive(false);
        iceEffect = false;
        GetComponent<NavMeshAgent>().speed = 4f;
    }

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

        // Matches the get-up animation length before the mummy starts chasing.
        yield return new WaitForSeconds(2.3f);
        IsAlert = true;
    }

    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1f);
        HittingShield = false;
    }

    IEnumerator ImpactHitPlay()
    {
        // Picks one of six impact sounds; the range 1 to 7 excludes 7.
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
    /// Plays one footstep from the water or ground set, chosen by the WaterWalk trigger flag. It
    /// then waits 0.55 seconds, or 1.1 seconds while slowed, before letting Update queue the next
    /// step.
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
            yield return new WaitForSeconds(1.1f);
        }

        else
        {
            yield return new WaitForSeconds(0.55f);
        }

        doingStep = false;
    }

    /// <summary>
    /// Runs once, after health reaches zero. It locks the state at 9, disables movement and
    /// colliders, swaps the bone parts, and hands out experience, spirit and kill counts. It then
    /// reveals the item spawn and plays one of two death sounds and animations.
    /// </summary>
    IEnumerator DeathofEnemy()
    {

        // Setting IsAlert keeps the idle branch in Update from running on the dead mummy.
        IsAlert = true;
        StatusCheck = 9;
        stepActive = false;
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
        // The slow coroutine may have been stopped mid-effect by StopAllCoroutines, so its visual
        // is hidden here directly.
        IceSlowEffect.SetActive(false);
        SwingBox.SetActive(false);
        SkCollider.SetActive(false);
        BonePart.SetActive(true);
        BoneHold.SetActive(false);
        // The same EnemyExp value feeds both spirit and experience; with the default of 20, each
        // gains 20.
        SpiritBarManager.CurrentSpirit += EnemyExp;
        GlobalStats.Experience += EnemyExp;
        GlobalStats.KillCount += 1;
        // The per-instance kill fields let one script serve several areas; only counters whose
        // field is nonzero change.
        RuinsManager.EnemyCountMummyB += RuinsMummyBKill;
        StormholdManager.EnemyCountSewer += SHSewerKill;
        PortalManager.EnemyCount += PortalKill;
        ItemSpawn.SetActive(true);

        // Gives 1 or 2, choosing between the two death sound and animation pairs.
        DeathGen = Random.Range(1, 3);

        if (DeathGen == 1)
        {
            MummyDie1.pitch = Random.Range(0.95f, 1.05f);
            MummyDie1.Play();
            TheEnemy.GetComponent<Animation>().Play("Mummy_Death1");
        }

        if (DeathGen == 2)
        {
            MummyDie2.pitch = Random.Range(0.95f, 1.05f);
            MummyDie2.Play();
            TheEnemy.GetComponent<Animation>().Play("Mummy_Death2");
        }
        yield return null;
    }
}
