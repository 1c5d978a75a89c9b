/*
 * Drives an elemental dragon boss that idles until the player comes within 100 units or it takes
 * damage, then plays a one-time entrance, chases TheDest with a NavMeshAgent and runs one of five
 * random attack coroutines whenever the player area trigger is armed. StatusCheck works as a small
 * state: 0 is free to act, 5 is a hit reaction and 9 is dead. Trigger callbacks subtract damage by
 * tag, and Update checks health each frame and runs the death sequence once. During the flying
 * attack this body ignores hits, and EleDragonRelayAI totals them in its static HealthRelay, which
 * the flight zeroes on take-off and subtracts on landing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class EleDragonAI : MonoBehaviour
{
    public GameObject TheDest;
    public bool IceDragon;
    public bool FireDragon;
    public bool ThunderDragon;
    /// <summary>
    /// Set true by the death branch of Update and not reset anywhere in this class; being static,
    /// it reads the same for every instance.
    /// </summary>
    public static bool BoneDragonKill;
    /// <summary>
    /// True only while the flying attack runs. It blocks damage intake, chasing and the death
    /// branch, so damage taken in flight counts only after landing.
    /// </summary>
    bool Flying;
    /// <summary>
    /// Static, so all instances and EleDragonRelayAI share it. The relay sets it on any hit, and
    /// nothing in this class sets it back to false.
    /// </summary>
    public static bool IsAlert;

    public int EnemyHealth = 2000;
    /// <summary>
    /// Health after difficulty and quest scaling, used as the slider maximum.
    /// </summary>
    private int EnemyHealthMax;
    public int EnemyExp = 1000;

    [SerializeField] private ParticleSystem HitParticle;
    [SerializeField] private ParticleSystem MSParticle;
    [SerializeField] private ParticleSystem FFParticle;

    float TheDistance;
    /// <summary>
    /// Snapshot of starting health. While idle, any difference from EnemyHealth means the dragon
    /// was hit and wakes it.
    /// </summary>
    int HealthCheck;
    /// <summary>
    /// 0 lets the dragon move, turn and attack; KnockBackDelay holds 5 for half a second; the death
    /// branch sets 9 for good.
    /// </summary>
    int StatusCheck;
    float acceleration;
    int DeathGen;
    int DamSoundGen;
    int parryGen;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;
    public AudioSource DamageHit;
    public AudioSource EnemyHit1;
    public AudioSource EnemyHit2;
    public AudioSource EnemyHit3;
    public AudioSource EnemyHit4;
    public AudioSource EnemyHit5;
    public AudioSource DragonChomp1;
    public AudioSource MagicHit;
    public AudioSource MagicSwordHit;
    public AudioSource SmashHitL;
    public AudioSource SmashHitH;
    public AudioSource DeathCollapse;
    public AudioSource DragonBreathFx;
    public AudioSource DragonBreath2Fx;
    public AudioSource DragonRoarFx;
    public AudioSource DragonFireball;
    public AudioSource FireDamage;
    public AudioSource IceDamage;

    public GameObject TheEnemy;
    public GameObject BoneDragonSTARTHolder;
    public GameObject BoneDragonSTARTER;
    public GameObject BoneDragonFlyHolder;
    public GameObject BoneDragonFlyer;
    public GameObject EnemyCollider;
    public GameObject SwingBox;
    private NavMeshAgent TheAgent;

    private bool AttackTrigger;
    private bool IsAttacking;
    private int AttackGen;
    private float TargetDistance;
    private int KnockBackGen;
    private Coroutine AttackRoutine;
    private Coroutine KnockBackRoutine;

    /// <summary>
    /// Stays true from the first frame a shield overlaps the trigger until HitShieldCheck clears it
    /// 0.5 s later or the shield leaves; a bite landing in that window counts as blocked.
    /// </summary>
    public bool HittingShield;

    public GameObject ItemSpawn;
    public GameObject IceSlowEffect;
    public GameObject DeathFire;

    public GameObject EyeLeft;
    public GameObject EyeRight;

    public GameObject DragonBreath; 
    public GameObject DragonBreathDamager;
    public GameObject DragonBreath2;
    public GameObject DragonBreathDamager2;

    public GameObject PlayerMBPrefab;
    public Transform MBSpawnPoint;
    public Transform MBSpawnPoint2;
    public Transform MBSpawnPoint3;
    public Transform MBSpawnPoint4;
    public Transform MBSpawnPoint5;
    /// <summary>
    /// Launch speed given to each of the five projectiles in attack 4, along its spawn point's
    /// forward axis.
    /// </summary>
    private float MBRngSpeed = 15.0f;

    /// <summary>
    /// Makes sure the entrance animation and DragonEntrance start only on the first alert frame.
    /// </summary>
    private bool doOnce;
    public GameObject BoneDragonHealthBar;
    public Slider HealthSlider;

    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
        transform.LookAt(TheDest.transform);

        // Integer scaling of the inspector value: level 1 halves it (2000 to 1000), level 2
        // doubles it (4000), level 3 quadruples it (8000), and any other level leaves it
        // unchanged. An odd value rounds down when halved.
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

        // Applied after difficulty scaling, so a fire dragon at level 2 with quest progress of at
        // least 20 starts at 2000 * 2 - 250 = 3750.
        if (FireDragon && QuestManager.DarkElfQuest1 >= 20)
        {
            EnemyHealth -= 250;
        }

        // Both are captured only after every adjustment, so the slider maximum and the wake-up
        // comparison start from the final value rather than the inspector one.
        EnemyHealthMax = EnemyHealth;
        HealthCheck = EnemyHealth;
    }

    void Update()
    {
        // Used both for the 100-unit wake-up radius and for the 1.2-unit stopping distance while
        // chasing.
        TheDistance = Vector3.Distance(this.transform.position, TheDest.transform.position);

        HealthSlider.maxValue = EnemyHealthMax;
        HealthSlider.value = EnemyHealth;

        // While not alert the agent is pinned to its own position. Either closeness or a change in
        // health since Start wakes the dragon.
        if (!IsAlert)
        {
            TheEnemy.GetComponent<Animation>().Play("Idle");
            TheAgent.SetDestination(this.transform.position);
            if (TheDistance < 100.0f)
            {
                IsAlert = true;
            }
            if (HealthCheck != EnemyHealth)
            {
                IsAlert = true;
            }
        }

        // On the first alert frame this starts the entrance, and DragonEntrance reveals the body
        // and health bar 3 s later. The chase code below is not gated on it, so movement starts in
        // the same frame.
        if (!doOnce)
        {
            if (IsAlert)
            {
                BoneDragonSTARTER.GetComponent<Animation>().Play("Bone Dragon Fly Holder Start");
                StartCoroutine(DragonEntrance());
                doOnce = true;
            }
        }

        // Chasing and attacking happen only while the game is not paused. While paused, the else
        // branch pins the agent, but only in state 0.
        if (!PauseMenu1.PauseMenuActive)
        {
            if (IsAlert)
            {
                // With no attack pending or running, the dragon keeps steering toward the target
                // until it is within 1.2 units. Run keeps playing even after it stops.
                if (!AttackTrigger && !IsAttacking)
                {
                    if (StatusCheck == 0)
                    {
                        if (TheDistance > 1.2f && !Flying)
                        {
                            TheAgent.SetDestination(TheDest.transform.position);
                        }
                        TheEnemy.GetComponent<Animation>().Play("Run");
                    }
                }

                // Coroutines run up to their first yield inside StartCoroutine, and InflictDamage
                // sets IsAttacking before yielding. That keeps the next frame from starting a
                // second attack.
                if (AttackTrigger && !IsAttacking)
                {
                    if (StatusCheck == 0)
                    {
                        if (Flying)
                        {
                            TheAgent.SetDestination(this.transform.position);
                        }
                        AttackRoutine = StartCoroutine(InflictDamage());
                    }
                }
            }
        }
        else
        {
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(this.transform.position);
            }
        }

        // Facing is updated only in state 0, so hit reactions and the death collapse are not
        // turned toward the player.
        if (StatusCheck == 0)
        {
            transform.LookAt(TheDest.transform);
        }

        // Runs once because it ends by setting StatusCheck to 9. It waits while flying and while a
        // hit reaction holds StatusCheck at 5. A kill during the 0.5 s reaction is only processed
        // once KnockBackDelay puts the state back to 0.
        if (EnemyHealth <= 0 && StatusCheck == 0 && !Flying)
        {
            // Cancels any running attack, hit reaction, slow or shield timer, so none of them can
            // turn hit boxes on or change state after death. DoDeathScene is started afterwards,
            // so it survives this call.
            StopAllCoroutines();
            if (IceDragon)
            {
                SteamCk.IceDragon = 1;
                FrozenNorthManager.IceDragonDefeated = 1;
            }
            if (FireDragon)
            {
                // The quest moves from 30 to 40 only; any other progress value is left as it is.
                if (QuestManager.DarkElfQuest1 == 30)
                {
                    QuestManager.QuestUpdate = true;
                    QuestManager.DarkElfQuest1 = 40;
                }
                SteamCk.FireDragon = 1;
                SunderedManager.FireDragonDefeated = 1;
                
            }
            Flying = false;
            BoneDragonFlyHolder.SetActive(false);
            DeathCollapse.Play();
            DragonRoarFx.Play();
            TheAgent.enabled = false;
            BoneDragonKill = true;
            GetComponent<MeshCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            TheEnemy.GetComponent<Animation>().Stop("Idle");
            TheEnemy.GetComponent<Animation>().Stop("Run");
            IceSlowEffect.SetActive(false);
            SwingBox.SetActive(false);
            ClearAttackEffects();
            EnemyCollider.SetActive(false);
            // Rewards are granted exactly once, because the StatusCheck guard fails from the next
            // frame on.
            SpiritBarManager.CurrentSpirit += EnemyExp;
            GlobalStats.Experience += EnemyExp;
            GlobalStats.KillCount += 1;
            ItemSpawn.SetActive(true);
            EyeLeft.SetActive(false);
            EyeRight.SetActive(false);
            TheEnemy.GetComponent<Animation>().Play("Collapse");
            StartCoroutine(DoDeathScene());
            // Set last. From here on, knockback reactions, new attacks and this branch itself are
            // all skipped.
            StatusCheck = 9;
        }
    }

    /// <summary>
    /// Takes bash damage unless flying. While flying, EleDragonRelayAI's BashEnemy receives it
    /// instead. Health still drops after death, but the reaction is skipped once StatusCheck is 9.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {
        if (!Flying)
        {
            EnemyHealth -= KnockBackDamage;
            if (StatusCheck != 9)
            {
                // Cancels the current attack halfway, so its hit box and breath are turned off here.
                if (AttackRoutine != null) StopCoroutine(AttackRoutine);
                // Stopping the earlier reaction restarts the 0.5 s timer, so a stale
                // KnockBackDelay cannot return the state to 0 early.
                if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
                ClearAttackEffects();
                IsAttacking = false;
                // Unlike the knockback-area path, a bash disarms the pending attack. The next one
                // starts only after OnTriggerStay re-arms it in state 0.
                AttackTrigger = false;
                HitParticle.Play();
                Swing1HSword.BashImpactCk = true;
                KnockBackRoutine = StartCoroutine(KnockBackDelay());
            }
        }
    }

    /// <summary>
    /// Every tag check below is skipped while flying. The checks are independent ifs, so an object
    /// whose tag matches several would be handled by each.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!Flying)
        {
            if (other.gameObject.tag == "PlayerArea")
            {
                if (!IsAttacking)
                {
                    if (StatusCheck == 0)
                    {
                        AttackTrigger = true;
                    }
                }
            }

            if (other.gameObject.tag == "KnockbackArea")
            {
                // The integer overload excludes the upper bound, so this yields 1 to 4 and picks
                // one of the four parry sounds.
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

                // Knockback damage is taken even after death, but the reaction starts only while
                // alive. Unlike BashEnemy, AttackTrigger stays set, so an attack can resume as
                // soon as the state returns to 0.
                EnemyHealth -= GlobalStats.KnockbackBonus;
                if (StatusCheck != 9)
                {
                    if (AttackRoutine != null) StopCoroutine(AttackRoutine);
                    if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
                    ClearAttackEffects();
                    IsAttacking = false;
                    KnockBackRoutine = StartCoroutine(KnockBackDelay());
                }
            }

            if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage")
            {
                if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
                {
                    // Values 1 to 4, so one hit in four heals the player by the current
                    // MagicDamage when character 6 holds weapon 1.
                    int GenSuckLife = Random.Range(1, 5);
                    if (GenSuckLife == 1)
                    {
                        GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                    }
                }

                DamageHit.Play();

                // 1 to 5, one of the five hit sounds.
                DamSoundGen = Random.Range(1, 6);

                if (DamSoundGen == 1)
                {
                    EnemyHit1.Play();
                }
                if (DamSoundGen == 2)
                {
                    EnemyHit2.Play();
                }
                if (DamSoundGen == 3)
                {
                    EnemyHit3.Play();
                }
                if (DamSoundGen == 4)
                {
                    EnemyHit4.Play();
                }
                if (DamSoundGen == 5)
                {
                    EnemyHit5.Play();
                }

                HitParticle.Play();
                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
            }

            if (other.gameObject.tag == "MagicBall")
            {
                
                MagicHit.Play();
                // A fixed 20 regardless of player stats.
                EnemyHealth -= 20;
            }

            if (other.gameObject.tag == "MagicBallP")
            {
                MagicHit.Play();
                // With weapon 4 equipped this projectile deals weapon base damage instead of magic
                // damage.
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
                MagicHit.Play();
                EnemyHealth -= GhostMagic.GhostMagicDmg;
            }

            if (other.gameObject.tag == "Explosion")
            {
                // Weapon 3 explosions use the crossbow's explosion damage; any other explosion
                // deals MagicDamage + 10.
                if (WeaponSwap.WeaponEquip == 3)
                {
                    SmashHitH.Play();
                    EnemyHealth -= FireCrossbow.ExplosionDamage;
                }
                else
                {

                    int MagicDmgExplosion = GlobalStats.MagicDamage + 10;
                    EnemyHealth -= MagicDmgExplosion;
                }
            }

            if (other.gameObject.tag == "Fireball")
            {
                FireDamage.pitch = Random.Range(0.95f, 1.0f);
                FireDamage.Play();
                FFParticle.Play();
                SmashHitH.Play();
                // A fire dragon takes no fireball damage, though the sound and particles still
                // play. An ice dragon takes double, so MagicDamage 30 removes 60; any other dragon
                // takes 30.
                if (!FireDragon)
                {
                    if (IceDragon)
                    {
                        if (WeaponSwap.WeaponEquip == 5)
                        {
                            EnemyHealth -= (SwingSword.FireballDamage * 2);
                        }
                        else
                        {
                            EnemyHealth -= (GlobalStats.MagicDamage * 2);
                        }
                    }
                    else
                    {
                        if (WeaponSwap.WeaponEquip == 5)
                        {
                            EnemyHealth -= SwingSword.FireballDamage;
                        }
                        else
                        {
                            EnemyHealth -= GlobalStats.MagicDamage;
                        }
                    }
                }
            }


            if (other.gameObject.tag == "Axe")
            {
                HitParticle.Play();
                SmashHitL.Play();
                EnemyHealth -= ThrowAxe.BaseDamage;
            }

            if (other.gameObject.tag == "IceMagic")
            {
                HitParticle.Play();
                SmashHitL.Play();
                IceDamage.pitch = Random.Range(0.95f, 1.0f);
                IceDamage.Play();

                // An ice dragon is immune, with sound still playing. With MagicDamage 30, a fire
                // dragon loses 30 * 2 + 5 = 65 and any other dragon loses 35, and both are slowed.
                if (!IceDragon)
                {
                    if (FireDragon)
                    {
                        int MagicDmgIce = GlobalStats.MagicDamage * 2;
                        MagicDmgIce += 5;
                        EnemyHealth -= MagicDmgIce;

                        // Each hit starts its own 10 s slow timer, and speed returns to 2.0 when
                        // any of the timers finishes.
                        StartCoroutine(SlowDownEnemyOnce());
                    }
                    else
                    {
                        int MagicDmgIce = GlobalStats.MagicDamage + 5;
                        EnemyHealth -= MagicDmgIce;

                        StartCoroutine(SlowDownEnemyOnce());
                    }
                }
            }

            if (other.gameObject.tag == "MagicSwordP")
            {
                MagicSwordHit.pitch = Random.Range(0.95f, 1.0f);
                MagicSwordHit.Play();
                MSParticle.Play();
                EnemyHealth -= GhostWeapons.GhostMeleeDmg;
            }

            if (other.gameObject.tag == "TobiasWeapon")
            {
                // 1 to 100, so values up to 25 give a 25 percent chance of a slow. This tag deals
                // no damage here.
                int IceMagicProcRate = Random.Range(1, 101);
                
                if (IceMagicProcRate <= 25)
                {
                    IceDamage.pitch = Random.Range(0.95f, 1.0f);
                    IceDamage.Play();
                    StartCoroutine(SlowDownEnemyOnce());
                }
            }
        }
    }

    /// <summary>
    /// Re-arms the attack every frame the player area overlaps, so once an attack or hit reaction
    /// ends the next attack starts without the player leaving and re-entering. Unlike
    /// OnTriggerEnter, this is not gated on Flying.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            if (!IsAttacking)
            {
                if (StatusCheck == 0)
                {
                    AttackTrigger = true;
                }
            }
        }

        if (other.gameObject.tag == "Shield")
        {
            // Starts one 0.5 s timer at a time. When it clears the flag, the next Stay frame
            // starts a new one, so the flag stays set almost continuously while the shield
            // overlaps.
            if (!HittingShield)
            {
                StartCoroutine(HitShieldCheck());
                HittingShield = true;
            }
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
    }

    /// <summary>
    /// Picks one of five attacks with equal chance (1 to 5). Every branch ends by clearing
    /// IsAttacking, which lets Update start the next attack. BashEnemy and the knockback area
    /// cancel it through AttackRoutine.
    /// </summary>
    IEnumerator InflictDamage()
    {
        if (StatusCheck == 0)
        {
            IsAttacking = true;
            TheEnemy.GetComponent<Animation>().Stop("Idle");
            TheEnemy.GetComponent<Animation>().Stop("Run");
            AttackGen = Random.Range(1, 6);
            if (AttackGen == 1)
            {
                // Flying attack: the ground body hides and the flyer animates. HealthRelay is
                // zeroed first, so only hits the relay collects during this flight count. The
                // knockback and death paths that stop attacks all require Flying to be false, so
                // this branch runs its full 5.5 s.
                Flying = true;
                EleDragonRelayAI.HealthRelay = 0;
                TheEnemy.SetActive(false);
                BoneDragonFlyHolder.SetActive(true);
                BoneDragonFlyer.GetComponent<Animation>().Play("Bone Dragon Fly Holder Anim");
                yield return new WaitForSeconds(1.0f);
                DragonBreath.SetActive(true);
                DragonBreathFx.Play();
                yield return new WaitForSeconds(1.0f);
                // One second after the breath visual appears, its damage collider is live for 2 s,
                // followed by 1.5 s of trailing visual.
                DragonBreathDamager.GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(2.0f);
                DragonBreathDamager.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(1.5f);
                DragonBreath.SetActive(false);
                TheEnemy.SetActive(true);
                BoneDragonFlyHolder.SetActive(false);
                transform.LookAt(TheDest.transform);
                // Relay damage is applied on landing and Flying cleared. A flight that drops
                // health to 0 triggers the death branch on a following frame.
                EnemyHealth -= EleDragonRelayAI.HealthRelay;
                EleDragonRelayAI.HealthRelay = 0;
                Flying = false;
                IsAttacking = false;
            }
            // Double bite. Each bite only lands if the player is alive and the dragon is in state
            // 0. Against a raised shield it reports a block instead of enabling the hit box for
            // 0.1 s.
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack2");
                yield return new WaitForSeconds(0.75f);
                if (!GlobalHealth.PlayerDied)
                {
                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(0.2f);
                        DragonChomp1.pitch = Random.Range(0.8f, 1.2f);
                        DragonChomp1.Play();
                        if (HittingShield)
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
                }
                yield return new WaitForSeconds(0.21f);
                if (!GlobalHealth.PlayerDied)
                {
                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(0.2f);
                        DragonChomp1.pitch = Random.Range(0.8f, 1.2f);
                        DragonChomp1.Play();
                        if (HittingShield)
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
                }
                yield return new WaitForSeconds(1.0f);
                transform.LookAt(TheDest.transform);
                IsAttacking = false;
            }
            // Single bite: windup of 0.4 + 0.2 s, then the same shield-or-hit-box choice as attack
            // 2, and 0.5 s of recovery.
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Attack1");
                yield return new WaitForSeconds(0.4f);
                if (!GlobalHealth.PlayerDied)
                {
                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(0.2f);
                        DragonChomp1.pitch = Random.Range(0.8f, 1.2f);
                        DragonChomp1.Play();
                        if (HittingShield)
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
                }
                yield return new WaitForSeconds(0.5f);
                transform.LookAt(TheDest.transform);
                IsAttacking = false;
            }
            // After a 1.5 s windup, fires five projectiles, one from each spawn point along its
            // forward axis at MBRngSpeed. The sound plays even when no projectiles are spawned.
            if (AttackGen == 4)
            {
                TheEnemy.GetComponent<Animation>().Play("Fire Head 1");
                yield return new WaitForSeconds(1.5f);
                DragonFireball.pitch = Random.Range(0.8f, 1.2f);
                DragonFireball.Play();

                if (!GlobalHealth.PlayerDied && StatusCheck == 0)
                {
                    GameObject SoulMagicBall = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
                    Rigidbody rb = SoulMagicBall.GetComponent<Rigidbody>();
                    rb.velocity = MBSpawnPoint.forward * MBRngSpeed;

                    GameObject SoulMagicBall2 = Instantiate(PlayerMBPrefab, MBSpawnPoint2.position, MBSpawnPoint2.rotation);
                    Rigidbody rb2 = SoulMagicBall2.GetComponent<Rigidbody>();
                    rb2.velocity = MBSpawnPoint2.forward * MBRngSpeed;

                    GameObject SoulMagicBall3 = Instantiate(PlayerMBPrefab, MBSpawnPoint3.position, MBSpawnPoint3.rotation);
                    Rigidbody rb3 = SoulMagicBall3.GetComponent<Rigidbody>();
                    rb3.velocity = MBSpawnPoint3.forward * MBRngSpeed;

                    GameObject SoulMagicBall4 = Instantiate(PlayerMBPrefab, MBSpawnPoint4.position, MBSpawnPoint4.rotation);
                    Rigidbody rb4 = SoulMagicBall4.GetComponent<Rigidbody>();
                    rb4.velocity = MBSpawnPoint4.forward * MBRngSpeed;

                    GameObject SoulMagicBall5 = Instantiate(PlayerMBPrefab, MBSpawnPoint5.position, MBSpawnPoint5.rotation);
                    Rigidbody rb5 = SoulMagicBall5.GetComponent<Rigidbody>();
                    rb5.velocity = MBSpawnPoint5.forward * MBRngSpeed;
                }


                yield return new WaitForSeconds(1.2f);
                transform.LookAt(TheDest.transform);
                IsAttacking = false;
            }
            // Second breath: its collider is live for 3 s after a 0.5 s lead-in. If the player is
            // dead or the dragon is not in state 0, only the sound plays. ClearAttackEffects turns
            // this breath off when the attack is cancelled.
            if (AttackGen == 5)
            {
                TheEnemy.GetComponent<Animation>().Play("Fire Head 2");
                yield return new WaitForSeconds(0.5f);
                DragonBreath2Fx.pitch = Random.Range(0.8f, 1.2f);
                DragonBreath2Fx.Play();

                if (!GlobalHealth.PlayerDied)
                {
                    if (StatusCheck == 0)
                    {
                        DragonBreath2.SetActive(true);
                        DragonBreathFx.Play();
                        yield return new WaitForSeconds(0.5f);
                        DragonBreathDamager2.GetComponent<BoxCollider>().enabled = true;
                        yield return new WaitForSeconds(3.0f);
                        DragonBreathDamager2.GetComponent<BoxCollider>().enabled = false;
                        yield return new WaitForSeconds(1.0f);
                        DragonBreath2.SetActive(false);
                        transform.LookAt(TheDest.transform);
                    }
                }

                TheEnemy.GetComponent<Animation>().Play("Idle");
                yield return new WaitForSeconds(0.6f);
                transform.LookAt(TheDest.transform);
                IsAttacking = false;
            }
        }
    }

    /// <summary>
    /// Holds state 5 for 0.5 s, which stops chasing, turning, new attacks and the death branch.
    /// Random.Range(1, 3) gives 1 or 2, picking one of two hit animations.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        StatusCheck = 5;
        TheEnemy.GetComponent<Animation>().Stop("Idle");
        TheEnemy.GetComponent<Animation>().Stop("Run");
        KnockBackGen = Random.Range(1, 3);
        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Got Hit 1");
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Got Hit 2");
        }
        yield return new WaitForSeconds(0.5f);
        // Does not overwrite the dead state.
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }

    /// <summary>
    /// Sets agent speed to 0.5 for 10 s, then to a fixed 2.0 rather than the speed it had before.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 0.5f;
        yield return new WaitForSeconds(10.0f);
        IceSlowEffect.SetActive(false);
        GetComponent<NavMeshAgent>().speed = 2.0f;
    }

    /// <summary>
    /// Undoes what a cancelled attack coroutine left on: the bite box and the second breath.
    /// </summary>
    private void ClearAttackEffects()
    {
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        DragonBreathDamager2.GetComponent<BoxCollider>().enabled = false;
        DragonBreath2.SetActive(false);
    }

    /// <summary>
    /// Gives the shield a 0.5 s window; OnTriggerStay restarts it while the shield stays in
    /// contact.
    /// </summary>
    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(0.5f);
        HittingShield = false;
    }

    /// <summary>
    /// One second into the collapse, hides the health bar and body and shows the death fire. After
    /// 6 more seconds it sets MusicMenu's trigger to 2 and hides the fire.
    /// </summary>
    IEnumerator DoDeathScene()
    {
        yield return new WaitForSeconds(1.0f);
        BoneDragonHealthBar.SetActive(false);
        TheEnemy.SetActive(false);
        DeathFire.SetActive(true);
        yield return new WaitForSeconds(6.0f);
        MusicMenu.DoMusicTrigger = 2;
        DeathFire.SetActive(false);
    }

    /// <summary>
    /// After 3 s of the start animation, reveals the health bar and the real body and hides the
    /// starter.
    /// </summary>
    IEnumerator DragonEntrance()
    {
        yield return new WaitForSeconds(3.0f);
        BoneDragonHealthBar.SetActive(true);
        BoneDragonSTARTHolder.SetActive(false);
        TheEnemy.SetActive(true);
        IsAlert = true;
    }
}
