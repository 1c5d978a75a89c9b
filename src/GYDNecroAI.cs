/*
 * Drives a NavMesh enemy that idles until the target comes within detection range or it takes
 * damage. After that it chases, and when the player area overlaps it, it either casts a projectile
 * or swings a melee hitbox. It takes damage and knockback from tagged trigger colliders, and on
 * death it plays a roar and explosion and updates global quest, kill and experience statics.
 * Update, the trigger callbacks and the coroutines coordinate through StatusCheck, IsAttacking and
 * AttackTrigger. Start must run first so that HealthCheck holds the scaled starting health.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;


/// <summary>
/// Expects a NavMeshAgent and CapsuleCollider on the same object, and an Animation component on
/// TheEnemy with the clips named below.
/// </summary>
public class GYDNecroAI : MonoBehaviour
{

    /// <summary>
    /// Target that is chased and faced; its distance is measured every frame.
    /// </summary>
    public GameObject TheDest;

    [SerializeField]
    private ParticleSystem HitParticle;

    [SerializeField]
    private ParticleSystem MSParticle;

    [SerializeField]
    private ParticleSystem FFParticle;

    /// <summary>
    /// Public, but Update overwrites it each frame.
    /// </summary>
    public float TheDistance;

    /// <summary>
    /// When true, death sets GYDungeonManager.NecroDeath and raises QuestManager.MainQuest to at
    /// least 10.
    /// </summary>
    public bool GYDNecroKill;

    /// <summary>
    /// Added to PortalManager.EnemyCount on death, so 0 leaves the count unchanged.
    /// </summary>
    public int PortalKill;

    /// <summary>
    /// Health right after difficulty scaling; while idle, any difference from EnemyHealth counts as
    /// having been hit and alerts the enemy.
    /// </summary>
    private int HealthCheck;

    /// <summary>
    /// 0 means free to move and attack, KnockBackDelay sets 5 for half a second, and the death
    /// branch sets 9. Death needs 0, so a kill during knockback waits until KnockBackDelay sets it
    /// back to 0.
    /// </summary>
    private int StatusCheck;

    private float acceleration;

    private int DeathGen;

    private int DamSoundGen;

    private int parryGen;

    /// <summary>
    /// Scaled in Start with integer math: 200 becomes 100 at level 1, 400 at level 2 and 800 at
    /// level 3; other levels keep 200.
    /// </summary>
    public int EnemyHealth = 200;

    public int EnemyExp = 100;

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

    public AudioSource SkMagicHit;

    public AudioSource SkMagicSwordHit;

    public AudioSource NcRoar;

    public AudioSource MagicExplode;

    public AudioSource ScytheSwipe;

    public AudioSource MagicBallShoot;

    public AudioSource FireDamage;

    public AudioSource IceDamage;

    public GameObject TheEnemy;

    public GameObject DeadNecroParts;

    public GameObject SkCollider;

    public GameObject TheMagicBurst;

    public Transform SkRngSpawnPoint;

    public GameObject SkRngPrefab;

    /// <summary>
    /// Projectile speed along the spawn point's forward axis, in units per second.
    /// </summary>
    public float SkRngSpeed = 8f;

    /// <summary>
    /// Its BoxCollider is enabled for 0.1 seconds during a melee swing as the damage window.
    /// </summary>
    public GameObject SwingBox;

    private bool IsAlert;

    private NavMeshAgent TheAgent;

    /// <summary>
    /// Set while the "PlayerArea" trigger overlaps and the enemy is free; cleared on exit and by
    /// BashEnemy.
    /// </summary>
    private bool AttackTrigger;

    private bool IsAttacking;

    /// <summary>
    /// Set to 1 after the melee hit window so one swing hits at most once; reset to 0 when the
    /// attack ends or is interrupted.
    /// </summary>
    private int AttackNumber;

    private int AttackGen;

    private float TargetDistance;

    private int KnockBackGen;

    /// <summary>
    /// True while a "Shield" collider overlaps; a swing then sets ShieldManager.ShieldBlock instead
    /// of opening the hitbox.
    /// </summary>
    private bool HittingShield;

    public GameObject ItemSpawn;

    public GameObject ExplodeBig;

    public GameObject IceSlowEffect;

    private bool weaponTrig;

    private void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();

        if (GlobalStats.DifficultyLvl == 1)
            EnemyHealth /= 2;

        if (GlobalStats.DifficultyLvl == 2)
            EnemyHealth *= 2;

        if (GlobalStats.DifficultyLvl == 3)
            EnemyHealth *= 4;

        // Taken after scaling, otherwise an idle enemy would see a difference at once and alert.
        HealthCheck = EnemyHealth;
    }

    void Update()
    {

        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        if (!IsAlert)
        {

            // While idle, the idle clip is replayed and the agent is held at its own position
            // every frame.
            TheEnemy.GetComponent<Animation>().Play("idle1");
            TheAgent.SetDestination(transform.position);
            // Once IsAlert is set nothing clears it, so the enemy never returns to idle.
            if (TheDistance < GlobalStats.EnemyDetectRange)
            {
                TheMagicBurst.SetActive(true);
                IsAlert = true;
            }


            if (HealthCheck != EnemyHealth)
            {
                TheMagicBurst.SetActive(true);
                IsAlert = true;
            }
        }

        // When paused, only a free enemy is held in place; knockback and death leave the agent
        // alone.
        if (!PauseMenu1.PauseMenuActive && IsAlert)
        {
            if (!AttackTrigger && !IsAttacking && StatusCheck == 0)
            {
                // Stops steering within 1 unit of the target but keeps the walk clip playing.
                if (TheDistance > 1)
                    TheAgent.SetDestination(TheDest.transform.position);

                TheEnemy.GetComponent<Animation>().Play("walk");
            }

            // IsAttacking is set inside InflictDamage before its first yield, so the next frame
            // does not start a second attack. If the spell is rolled while the player is dead, the
            // coroutine ends at once and a new one starts next frame.
            if (AttackTrigger && !IsAttacking && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
                StartCoroutine(InflictDamage());
            }

            // Keeps facing the target while free or in knockback; the death value 9 stops turning.
            if (StatusCheck < 8)
                transform.LookAt(TheDest.transform);
        }
        else
        {
            if (StatusCheck == 0)
                TheAgent.SetDestination(transform.position);
        }

        // Runs once, because it needs StatusCheck 0 and then sets 9.
        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            // Cancels any running attack, knockback or slow coroutine so none of them reopens the
            // hitbox or changes speed after death.
            StopAllCoroutines();

            TheMagicBurst.SetActive(false);
            SwingBox.SetActive(false);
            TheAgent.enabled = false;

            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;

            TheEnemy.GetComponent<Animation>().Stop("atack1");
            TheEnemy.GetComponent<Animation>().Stop("atack2");
            TheEnemy.GetComponent<Animation>().Stop("spellcast1");
            TheEnemy.GetComponent<Animation>().Stop("gethit");

            SkCollider.SetActive(false);

            IceSlowEffect.SetActive(false);

            TheEnemy.GetComponent<Animation>().Play("roar");

            if (GYDNecroKill)
            {
                GYDungeonManager.NecroDeath = true;

                if (QuestManager.MainQuest < 10)
                    QuestManager.MainQuest = 10;
            }

            // Increment kill count
            PortalManager.EnemyCount = PortalManager.EnemyCount + PortalKill;
            SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + EnemyExp;
            GlobalStats.Experience = GlobalStats.Experience + EnemyExp;
            GlobalStats.KillCount++;

            // Started after StopAllCoroutines so it is not cancelled by it; later interrupts check
            // for 9 and leave it running.
            StartCoroutine(KillNecroExplode());

            // Blocks the chase, new attacks, knockback and this branch from running again.
            StatusCheck = 9;

        }
    }

    /// <summary>
    /// Each tag is checked on its own. Damage is subtracted with no lower bound, and Update handles
    /// the death check.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "PlayerArea")
        {
            if (!IsAttacking && StatusCheck == 0)
                AttackTrigger = true;
        }

        if (other.gameObject.tag == "KnockbackArea")
        {
            // The integer Random.Range excludes its upper bound, so this picks 1 to 4, one of four
            // parry sounds.
            parryGen = Random.Range(1, 5);
            if (parryGen == 1)
                ParryImpact1.Play();
            if (parryGen == 2)
                ParryImpact2.Play();
            if (parryGen == 3)
                ParryImpact3.Play();
            if (parryGen == 4)
                ParryImpact4.Play();

            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;

            if (StatusCheck != 9)
            {
                // Stopping every coroutine also ends SlowDownEnemyOnce, which is why
                // KnockBackDelay clears the ice effect and restores speed.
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
                ImpactEnemy1.Play();
            if (parryGen == 2)
                ImpactEnemy2.Play();
            if (parryGen == 3)
                ImpactEnemy3.Play();
            if (parryGen == 4)
                ImpactEnemy4.Play();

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
            // For character 6 holding weapon 1, a 1-in-4 roll heals the player by MagicDamage on
            // each hit.
            if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
                if (Random.Range(1, 5) == 1)
                    GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;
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
            // Fixed damage of 10, regardless of stats.
            EnemyHealth = EnemyHealth - 10;
        }

        if (other.gameObject.tag == "MagicBallP")
        {
            SkMagicHit.Play();
            // Weapon 4 uses the weapon base damage; anything else uses MagicDamage.
            if (WeaponSwap.WeaponEquip == 4)
                EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
            else
                EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
        }

        if (other.gameObject.tag == "GhostMagicBall")
        {
            SkMagicHit.Play();
            EnemyHealth = EnemyHealth - GhostMagic.GhostMagicDmg;
        }

        if (other.gameObject.tag == "Explosion")
        {
            // With weapon 3 the crossbow explosion damage applies and an impact sound plays;
            // otherwise the damage is MagicDamage + 10 with no sound, so MagicDamage 20 deals 30.
            if (WeaponSwap.WeaponEquip == 3)
            {
                StartCoroutine(ImpactHitPlay());

                EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
            }
            else
            {
                int MagicDmgAddExplosion = GlobalStats.MagicDamage + 10;
                EnemyHealth = EnemyHealth - MagicDmgAddExplosion;
            }
        }

        if (other.gameObject.tag == "Fireball")
        {
            // A small random pitch from 0.95 to 1 varies repeated hits.
            FireDamage.pitch = Random.Range(0.95f, 1f);
            FireDamage.Play();
            FFParticle.Play();
            StartCoroutine(ImpactHitPlay());
            if (WeaponSwap.WeaponEquip == 5)
                EnemyHealth = EnemyHealth - SwingSword.FireballDamage;
            else
                EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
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

            // Ice deals MagicDamage + 5 and also starts a 10 second slow.
            int MagicIceDamage = GlobalStats.MagicDamage + 5;

            EnemyHealth = EnemyHealth - MagicIceDamage;
            StartCoroutine(SlowDownEnemyOnce());
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = Random.Range(0.95f, 1f);
            SkMagicSwordHit.Play();
            MSParticle.Play();

            EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
        }

        // Random.Range(1, 101) gives 1 to 100, so values up to 25 give a 25% chance to slow; this
        // hit deals no damage.
        if (other.gameObject.tag == "TobiasWeapon" && Random.Range(1, 101) <= 25)
        {
            IceDamage.pitch = Random.Range(0.95f, 1f);
            IceDamage.Play();
            StartCoroutine(SlowDownEnemyOnce());
        }
    }

    /// <summary>
    /// Re-arms AttackTrigger on every physics step of overlap, so the enemy attacks again after an
    /// attack or knockback without the player leaving and re-entering.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            if (!IsAttacking && StatusCheck == 0)
                AttackTrigger = true;
        }

        if (other.gameObject.tag == "Shield")
            HittingShield = true;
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
    }

    /// <summary>
    /// This is called by name, for example by a message, with damage that comes from the caller.
    /// Unlike the triggers, it also clears AttackTrigger so the next attack starts from scratch.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {
        // Damage applies even after death; the interrupt and the BashImpactCk flag only happen
        // while StatusCheck is not 9.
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
    /// Rolls 1 to 3, so a 1-in-3 chance casts the projectile spell and a roll of 2 or 3 swings the
    /// scythe.
    /// </summary>
    IEnumerator InflictDamage()
    {
        AttackGen = Random.Range(1, 4);

        if (AttackGen <= 1)
        {
            if (StatusCheck == 0 && AttackTrigger && !GlobalHealth.PlayerDied)
            {
                IsAttacking = true;
                TheEnemy.GetComponent<Animation>().Stop("spellcast1");
                // Stopping before playing restarts the clip from its beginning.
                TheEnemy.GetComponent<Animation>().Play("spellcast1");
                yield return new WaitForSeconds(3.0f);

                // Checked again after the 3 second wind-up, so no projectile is spawned unless the
                // enemy is free.
                if (StatusCheck == 0)
                {
                    MagicBallShoot.Play();
                    GameObject SkRng = Instantiate(SkRngPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
                    SkRng.GetComponent<Rigidbody>().velocity = SkRngSpawnPoint.forward * SkRngSpeed;
                }
                yield return new WaitForSeconds(1.0f);
                transform.LookAt(TheDest.transform);
                // A cast takes about 4 seconds in total before the next attack can start.
                AttackNumber = 0;
                IsAttacking = false;
            }
        }
        else
        {
            // Melee timeline: 0.8 s wind-up, swipe sound, 0.2 s, a 0.1 s hit window, 0.6 s and 1.2
            // s recovery, about 2.9 s in all. A shield block takes 2.8 s, and a dead player 2.0 s.
            IsAttacking = true;


            TheEnemy.GetComponent<Animation>().Stop("atack1");
            TheEnemy.GetComponent<Animation>().Stop("atack2");
            TheEnemy.GetComponent<Animation>().Stop("spellcast1");
            TheEnemy.GetComponent<Animation>().Stop("gethit");
            TheEnemy.GetComponent<Animation>().Play("atack1");
            yield return new WaitForSeconds(0.8f);
            // A wide pitch range from 0.6 to 1 makes each swipe sound different.
            ScytheSwipe.pitch = Random.Range(0.6f, 1f);
            ScytheSwipe.Play();
            if (!GlobalHealth.PlayerDied)
            {
                if (AttackNumber == 0)
                {
                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(0.2f);

                        // The shield state is sampled only at this moment, just before the hit
                        // window.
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
                    // Set even when the hit was skipped because StatusCheck was not 0.
                    AttackNumber = 1;
                }
                yield return new WaitForSeconds(0.6f);
            }
            yield return new WaitForSeconds(1.2f);
            transform.LookAt(TheDest.transform);
            AttackNumber = 0;
            IsAttacking = false;
        }
    }

    /// <summary>
    /// Holds StatusCheck at 5 for 0.5 seconds, which stops chasing and attacks. It closes the
    /// hitbox in case a swing was cut off mid-window.
    /// </summary>
    IEnumerator KnockBackDelay()
    {
        StatusCheck = 5;
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        if (IceSlowEffect.activeSelf)
        {
            IceSlowEffect.SetActive(false);
            // Restores normal speed because the interrupt that started this coroutine also stopped
            // any running slow timer.
            GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1.5f;
        }
        TheEnemy.GetComponent<Animation>().Stop("atack1");
        TheEnemy.GetComponent<Animation>().Stop("atack2");
        TheEnemy.GetComponent<Animation>().Stop("spellcast1");
        TheEnemy.GetComponent<Animation>().Play("gethit");
        yield return new WaitForSeconds(0.5f);
        TheEnemy.GetComponent<Animation>().Stop("gethit");
        // Leaves a death value of 9 untouched instead of making the enemy free again.
        if (StatusCheck != 9)
            StatusCheck = 0;
    }

    /// <summary>
    /// Roars, then after 2 seconds swaps the model for the broken parts, plays the explosion and
    /// activates the item spawn.
    /// </summary>
    IEnumerator KillNecroExplode()
    {
        NcRoar.Play();
        yield return new WaitForSeconds(2.0f);
        DeadNecroParts.SetActive(true);
        MagicExplode.Play();
        ExplodeBig.SetActive(true);
        TheEnemy.SetActive(false);
        ItemSpawn.SetActive(true);

        // Character 1 gets one weapon reroll only when it has none; this never raises the count
        // above 1.
        if (CharacterConfig.CharacterInPlay == 1 && GlobalStats.WeaponRerollCurrent == 0)
            GlobalStats.WeaponRerollCurrent += 1;

        // Sets the static flag WeaponFindRoll.WeaponFind on every death.
        WeaponFindRoll.WeaponFind = true;
    }

    /// <summary>
    /// Slows the agent to 0.5 for 10 seconds, then sets it to 1.5. Overlapping ice hits each start
    /// their own timer, and the first to finish restores speed.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        IceSlowEffect.SetActive(true);
        GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0.5f;
        yield return new WaitForSeconds(10.0f);
        IceSlowEffect.SetActive(false);
        GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1.5f;
    }

    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1.0f);
        HittingShield = false;
    }

    IEnumerator ImpactHitPlay()
    {
        // Picks 1 to 6, one of six impact sounds; the coroutine ends after a single frame.
        DamSoundGen = Random.Range(1, 7);
        if (DamSoundGen == 1)
            ImpactEnemy1.Play();

        if (DamSoundGen == 2)
            ImpactEnemy2.Play();

        if (DamSoundGen == 3)
            ImpactEnemy3.Play();

        if (DamSoundGen == 4)
            ImpactEnemy4.Play();

        if (DamSoundGen == 5)
            ImpactEnemy5.Play();

        if (DamSoundGen == 6)
            ImpactEnemy6.Play();

        yield return null;
    }

    IEnumerator SlashHitPlay()
    {
        // Same one-in-six choice as ImpactHitPlay, using the slash sounds for weapon hits.
        DamSoundGen = Random.Range(1, 7);
        if (DamSoundGen == 1)
            SlashEnemy1.Play();

        if (DamSoundGen == 2)
            SlashEnemy2.Play();

        if (DamSoundGen == 3)
            SlashEnemy3.Play();

        if (DamSoundGen == 4)
            SlashEnemy4.Play();

        if (DamSoundGen == 5)
            SlashEnemy5.Play();

        if (DamSoundGen == 6)
            SlashEnemy6.Play();

        yield return null;
    }
}
