/*
 * Drives one undead mage enemy as a Unity component. It scales its health by difficulty at start.
 * Each frame it then measures the distance to a target and becomes alert when the target is near
 * or it has been hurt. Once alert it faces the target and starts attack coroutines that fire
 * projectiles. Player attacks arrive through OnTriggerEnter, where the collider's tag picks the
 * damage, sounds and effects, and some hits start a knockback or an ice slow. The integer
 * StatusCheck is the shared state: 0 lets it attack or die, 5 marks a knockback and 9 marks death.
 * When health reaches zero, Update runs the death sequence once and sets the flagged quest
 * managers and global stats, and a delayed coroutine then hides the body and enables the loot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class UndeadMage1AI : MonoBehaviour
{
    /// <summary>
    /// Base health before difficulty scaling in Start. Every hit subtracts from it and it can go
    /// below zero, which is why death is tested with &lt;= 0.
    /// </summary>
    public int EnemyHealth = 500;
    /// <summary>
    /// Added to both the spirit bar and global experience on death.
    /// </summary>
    public int EnemyExp = 250;

    public GameObject TheDest;
    public Transform TheDestTr;
    public bool RuinsNecroKill;
    public bool RedMagicCaveKill;
    public bool NekroKill;
    /// <summary>
    /// Half of the scaled health; dropping below it plays one mid-fight voice line.
    /// </summary>
    private int MidHealth;
    public int GraveyardKill;
    public int OldRoadKill;
    public bool UndeadMageAbandonedCity;


    [SerializeField] private ParticleSystem HitParticle;
    [SerializeField] private ParticleSystem MSParticle;
    [SerializeField] private ParticleSystem FFParticle;
    /// <summary>
    /// Serialized so the value shows in the Inspector; Update overwrites it every frame with the
    /// distance to TheDest.
    /// </summary>
    [SerializeField] private float TheDistance;
    /// <summary>
    /// Snapshot of the scaled health taken in Start. Any difference from EnemyHealth means the
    /// enemy was hit, which makes it alert even outside detection range.
    /// </summary>
    private int HealthCheck;
    /// <summary>
    /// State shared by Update and the coroutines: 0 means free to attack or die, 5 means knocked
    /// back, 9 means dead. Update turns toward the target only below 8 and starts attacks or the
    /// death sequence only at 0.
    /// </summary>
    private int StatusCheck;
    private float acceleration;

    private int deathGen;
    private int deathSoundGen;
    private bool movingLocations;

    private int parryGen;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;

    private int hitSoundGen;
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

    private int introSoundGen;
    public AudioSource EnemyIntro1;
    public AudioSource EnemyIntro2;
    public AudioSource EnemyIntro3;
    public AudioSource EnemyIntro4;
    public AudioSource EnemyIntro5;
    public AudioSource EnemyIntro6;
    public AudioSource EnemyIntro7;
    public AudioSource EnemyIntro8;

    private int midSoundGen;
    private bool midSoundCk;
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

    private int endSoundGen;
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

    private int DamSoundGen;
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

    /// <summary>
    /// Spawn point for the bolt; its forward axis sets the bolt's direction of travel.
    /// </summary>
    public Transform EnemyRngSpawnPoint;
    public GameObject EnemyRngPrefab;
    public float EnemyRngSpeed = 12.0f;

    public Transform TheSpinSpawnPoint;
    public Transform TheSpinSpawnPointX;
    public GameObject EnemySpinShootPrefab;

    /// <summary>
    /// Latches to true; no path here sets it back to false.
    /// </summary>
    private bool IsAlert;
    private NavMeshAgent TheAgent;
    /// <summary>
    /// Set by InflictDamage for the length of an attack so Update does not start a second one. A
    /// knockback clears it early when it stops all coroutines.
    /// </summary>
    private bool IsAttacking;
    /// <summary>
    /// Last attack roll, kept between attacks so InflictDamage can avoid repeating attack 4.
    /// </summary>
    private int AttackGen;
    private int KnockBackGen;

    public GameObject ItemSpawn;
    public GameObject ItemSpawn2;
    /// <summary>
    /// Visible while the ice slow is active; KnockBackDelay reads its active state to tell whether
    /// a slow must be undone.
    /// </summary>
    public GameObject IceSlowEffect;
    public GameObject MysanaRelic;


    // Start is called before the first frame update
    void Start()
    {
        // The agent is cached here, while KnockBackDelay and SlowDownEnemyOnce fetch the component
        // again with GetComponent.
        TheAgent = GetComponent<NavMeshAgent>();

        // Difficulty levels other than 1, 2 or 3 keep the base value. With the default 500, level
        // 1 gives 250, level 2 gives 1000 and level 3 gives 2000.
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

        // Both derived values must come after scaling; with 2000 health, MidHealth is 1000.
        MidHealth = EnemyHealth / 2;
        HealthCheck = EnemyHealth;

    }

    // Update is called once per frame
    void Update()
    {


        // TheDest must be set, because its position is read before any other check in the frame.
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        //Alert
        if (IsAlert == false)
        {
            // Random.Range with integers excludes its upper bound, so (1, 9) yields 1 to 8, one
            // value per intro clip.
            if (TheDistance < GlobalStats.EnemyDetectRange)
            {
                introSoundGen = UnityEngine.Random.Range(1, 9);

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
            // Taking damage while out of range also alerts the enemy, so hits from a distance
            // start the fight.
            if (HealthCheck != EnemyHealth)
            {
                introSoundGen = UnityEngine.Random.Range(1, 9);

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

        //Mid Health Sounds
        if (EnemyHealth < MidHealth && midSoundCk == false && EnemyHealth > 0)
        {
            // The mid clip plays once per life because midSoundCk latches after the first play.
            // The EnemyHealth > 0 test means a blow that drops health from above half straight to
            // zero plays no mid line. (1, 12) yields 1 to 11, matching the eleven mid clips.
            midSoundGen = UnityEngine.Random.Range(1, 12);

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

        //Always looks at player
        if (StatusCheck < 8 && IsAlert == true)
        {

            // This also runs during a knockback (StatusCheck 5) but stops after death (9). Within
            // 10 units the target point is flattened to the enemy's own height, so it only turns
            // horizontally; farther away it aims straight at the target, which can also tilt it.
            if (TheDistance < 10)
            {
                transform.LookAt(new Vector3(TheDestTr.position.x, transform.position.y, TheDestTr.position.z));
            }
            else
            {
                transform.LookAt(TheDest.transform);
            }

        }

        //Start attack
        if (IsAlert == false)
        {
            // While not alert, the agent is sent to its own position, which holds the enemy in
            // place.
            TheEnemy.GetComponent<Animation>().Play("Idle");
            TheAgent.SetDestination(transform.position);
        }
        else
        {
            if (IsAttacking == false)
            {

                if (StatusCheck == 0)
                {
                    // InflictDamage sets IsAttacking before its first yield, and StartCoroutine
                    // runs the coroutine that far at once, so the check above blocks a second
                    // start on the next frame.
                    StartCoroutine(InflictDamage());
                }
            }
        }




        //Death
        if (EnemyHealth <= 0)
        {
            // Requiring StatusCheck 0 means death waits until a running knockback resets it, up to
            // 0.5 seconds. Setting it to 9 below makes this block run only once.
            if (StatusCheck == 0)
            {
                // Cancels any attack, knockback or slow coroutine so none of them changes state
                // after death.
                StopAllCoroutines();
                TheLight.SetActive(false);
                TheActiveStaff.SetActive(false);
                TheDropStaff.SetActive(true);
                TheAgent.enabled = false;
                GetComponent<CapsuleCollider>().enabled = false;
                GetComponent<NavMeshAgent>().enabled = false;
                // (1, 4) yields 1 to 3, one for each of the three death animations; the death
                // sound below uses the same range.
                deathGen = UnityEngine.Random.Range(1, 4);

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

                deathSoundGen = UnityEngine.Random.Range(1, 4);

                if (deathSoundGen == 1)
                {
                    EnemyDie1.Play();
                }
                if (deathSoundGen == 2)
                {
                    EnemyDie2.Play();
                }
                if (deathSoundGen == 3)
                {
                    EnemyDie3.Play();
                }

                // Hidden here because the slow coroutine that would turn it off has just been
                // stopped.
                IceSlowEffect.SetActive(false);
                EnemyCollider.SetActive(false);

                //For Quest
                if (RuinsNecroKill == true)
                {
                    //Update to next quest
                    if (QuestManager.MainQuest < 21)
                        QuestManager.MainQuest = 21;

                    // The main quest is only ever raised to 21 here, so a later quest stage is
                    // left as it is.
                    RuinsManager.NecroDeath = true;
                }
                if (RedMagicCaveKill == true)
                {
                    RedMagicCaveManager.NecroDeath = true;
                }
                if (NekroKill == true)
                {
                    NekroInnerManager.NecroDeath = true;
                }

                SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + EnemyExp;
                if (UndeadMageAbandonedCity == true)
                {
                    // The relic appears only when character 6 is in play, but the city flag below
                    // is set for any character.
                    if (CharacterConfig.CharacterInPlay == 6)
                    {
                        MysanaRelic.SetActive(true);
                    }
                    AbandonedCityManager.UndeadMageX = 1;
                }
                GlobalStats.Experience = GlobalStats.Experience + EnemyExp;
                GlobalStats.KillCount = GlobalStats.KillCount + 1;
                // Set before starting the coroutine so the trigger guard and later Update frames
                // treat the enemy as dead.
                StatusCheck = 9;
                StartCoroutine(DeathofNecro());



            }

        }

    }

    void OnTriggerEnter(Collider other)
    {
        // Each contact is matched by the other object's tag. The branches are separate ifs, but an
        // object has one tag, so one branch applies per contact. This guard ignores hits once
        // health is spent or the enemy is dead, so a corpse takes no damage, plays no sounds and
        // starts no knockback.
        if (EnemyHealth > 0 && StatusCheck < 9)
        {


            //Parry Hit
            if (other.gameObject.tag == "KnockbackArea")
            {
                // (1, 5) yields 1 to 4, one for each of the four parry clips.
                parryGen = UnityEngine.Random.Range(1, 5);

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

                    // Stopping all coroutines ends an attack in progress, so its pending
                    // projectile is never spawned and IsAttacking must be cleared by hand. It also
                    // ends an ice slow, which KnockBackDelay then undoes.
                    StopAllCoroutines();
                    IsAttacking = false;
                    StartCoroutine(KnockBackDelay());
                }
            }
            if (other.gameObject.tag == "Dash")
            {
                // Reuses parryGen for the roll, so only ImpactEnemy1 to 4 can play here.
                parryGen = UnityEngine.Random.Range(1, 5);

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


            //Normal Damage
            if (other.gameObject.tag == "PlayerWeaponDamage")
            {
                // For character 6 with weapon 1, a roll of 1 to 4 that lands on 1 heals the player
                // by MagicDamage, a 25% chance per hit.
                if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
                {
                    if (UnityEngine.Random.Range(1, 5) == 1)
                    {
                        GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;

                    }
                }


                hitSoundGen = UnityEngine.Random.Range(1, 8);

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

                // The coroutine picks and starts a slash clip within this same call, because all
                // its work comes before its only yield.
                StartCoroutine(SlashHitPlay());

                HitParticle.Play();
                // The death check is not made here; Update sees the lowered health on its next
                // run.
                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;

            }
            if (other.gameObject.tag == "BoltDamage")
            {

                hitSoundGen = UnityEngine.Random.Range(1, 8);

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

            //Magic Hit
            if (other.gameObject.tag == "MagicBall")
            {
                EnemyMagicHit.Play();
                // Fixed damage that does not scale with player stats.
                EnemyHealth -= 10;


            }
            if (other.gameObject.tag == "MagicBallP")
            {
                EnemyMagicHit.Play();
                //Save staff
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
                EnemyMagicHit.Play();

                EnemyHealth -= GhostMagic.GhostMagicDmg;


            }

            //Fire Cross
            if (other.gameObject.tag == "Explosion")
            {
                // With weapon 3 equipped, the crossbow's explosion damage applies. Otherwise the
                // explosion deals MagicDamage + 10, for example 30 when MagicDamage is 20.
                if (WeaponSwap.WeaponEquip == 3)
                {
                    StartCoroutine(ImpactHitPlay());

                    EnemyHealth -= FireCrossbow.ExplosionDamage;
                }
                else
                {
                    int theExplosionDamage = GlobalStats.MagicDamage + 10;

                    EnemyHealth -= theExplosionDamage;
                }
            }

            //Flame sword
            if (other.gameObject.tag == "Fireball")
            {
                FireDamage.pitch = UnityEngine.Random.Range(0.95f, 1f);
                FireDamage.Play();
                FFParticle.Play();
                StartCoroutine(ImpactHitPlay());

                // With weapon 5 the sword's fireball damage applies; otherwise MagicDamage is
                // used.
                if (WeaponSwap.WeaponEquip == 5)
                {
                    EnemyHealth -= SwingSword.FireballDamage;
                }
                else
                {
                    EnemyHealth -= GlobalStats.MagicDamage;
                }
            }



            //Axe Orb
            if (other.gameObject.tag == "Axe")
            {
                HitParticle.Play();
                StartCoroutine(ImpactHitPlay());

                EnemyHealth -= ThrowAxe.BaseDamage;
            }

            //Ice Magic Staff
            if (other.gameObject.tag == "IceMagic")
            {
                HitParticle.Play();
                StartCoroutine(ImpactHitPlay());
                IceDamage.pitch = UnityEngine.Random.Range(0.95f, 1f);
                IceDamage.Play();
                // MagicDamage plus 5, for example 25 when MagicDamage is 20.
                int theExplosionDamage = GlobalStats.MagicDamage + 5;

                EnemyHealth -= theExplosionDamage;
                // Each ice hit starts its own 10-second timer. The first timer to end restores
                // normal speed and hides the effect, even if a later hit started another timer.
                StartCoroutine(SlowDownEnemyOnce());

            }

            //Magic Sword ghost
            if (other.gameObject.tag == "MagicSwordP")
            {
                EnemyMagicSwordHit.pitch = UnityEngine.Random.Range(0.95f, 1f);
                EnemyMagicSwordHit.Play();
                MSParticle.Play();

                EnemyHealth -= GhostWeapons.GhostMeleeDmg;
            }

            //tobias weapon Ice
            if (other.gameObject.tag == "TobiasWeapon")
            {
                // (1, 101) yields 1 to 100, so values up to 25 give a 25% chance. This tag deals
                // no damage, only the slow.
                int randomchance = UnityEngine.Random.Range(1, 101);
                if (randomchance <= 25)
                {
                    IceDamage.pitch = UnityEngine.Random.Range(0.95f, 1f);
                    IceDamage.Play();
                    StartCoroutine(SlowDownEnemyOnce());
                }
            }

        }
    }

    //For 1h Bash
    private void BashEnemy(int KnockBackDamage)
    {
        // Subtracts the given amount with no health guard, so it still lowers health after death.
        EnemyHealth -= KnockBackDamage;
        // The knockback part is skipped once StatusCheck is 9, so a bash on a dead enemy does not
        // cut short DeathofNecro. When it runs, it also sets Swing1HSword.BashImpactCk to true.
        if (StatusCheck != 9)
        {

            StopAllCoroutines();
            IsAttacking = false;


            HitParticle.Play();

            //for Swing1HSword


            Swing1HSword.BashImpactCk = true;



            StartCoroutine(KnockBackDelay());
        }
    }

    /// <summary>
    /// Picks and runs one attack. Each attack lasts 3.4 seconds (1.2 before the cast and 2.2
    /// after), and IsAttacking stays true for that whole time.
    /// </summary>
    IEnumerator InflictDamage()
    {

        // After the area attack (4) the roll is limited to 1 to 3, so that attack never comes
        // twice in a row. Otherwise 1 to 4 gives the magic bolt three chances in four. The first
        // roll starts from 0 and so uses the 1 to 4 range.
        if (AttackGen == 4)
        {
            AttackGen = UnityEngine.Random.Range(1, 4);
        }
        else
        {
            AttackGen = UnityEngine.Random.Range(1, 5);
        }

        //Attack 1 Magic
        if (AttackGen <= 3)
        {
            if (StatusCheck == 0)
            {
                IsAttacking = true;
                TheEnemy.GetComponent<Animation>().Play("MagicAttack");
                yield return new WaitForSeconds(1.2f);
                // Rechecked after the wait because a knockback or death during the cast changes
                // StatusCheck, and then no projectile is fired.
                if (StatusCheck == 0)
                {
                    GameObject lightning = Instantiate(EnemyRngPrefab, EnemyRngSpawnPoint.position, EnemyRngSpawnPoint.rotation);
                    Rigidbody instanceRigidbody = lightning.GetComponent<Rigidbody>();
                    // The prefab needs a Rigidbody. Speed is in units per second along the spawn
                    // point's forward axis: with the default 12, the bolt travels 12 units each
                    // second.
                    instanceRigidbody.velocity = EnemyRngSpawnPoint.forward * EnemyRngSpeed;
                }
                yield return new WaitForSeconds(2.2f);
                IsAttacking = false;
            }
        }
        //Attack 2 Toxic Thread
        if (AttackGen == 4)
        {
            if (StatusCheck == 0)
            {
                IsAttacking = true;
                TheEnemy.GetComponent<Animation>().Play("MagicArea");
                yield return new WaitForSeconds(1.2f);
                if (StatusCheck == 0)
                {

                    // Unlike the bolt, no velocity is set on this object here.
                    GameObject powerhand = Instantiate(EnemySpinShootPrefab, TheSpinSpawnPoint.position, TheSpinSpawnPoint.rotation);


                }
                yield return new WaitForSeconds(2.2f);
                IsAttacking = false;
            }
        }
    }

    /// <summary>
    /// Plays one of three knock animations and holds StatusCheck at 5 for 0.5 seconds. That value
    /// blocks new attacks and defers the death sequence, but still lets the enemy turn toward the
    /// target.
    /// </summary>
    IEnumerator KnockBackDelay()
    {

        StatusCheck = 5;
        // The StopAllCoroutines call before this coroutine ends any running SlowDownEnemyOnce, so
        // the slow is undone here. The value 2.0 matches the speed that coroutine restores.
        if (IceSlowEffect.activeSelf)
        {
            IceSlowEffect.SetActive(false);
            GetComponent<NavMeshAgent>().speed = 2.0f;
        }
        KnockBackGen = UnityEngine.Random.Range(1, 4);

        if (KnockBackGen == 1)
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

        yield return new WaitForSeconds(0.5f);

        //Back to normal
        if (StatusCheck != 9)
        {
            // Returning to 0 lets Update start the next attack, or run the death sequence if
            // health reached zero during the knockback.
            StatusCheck = 0;
        }



    }

    /// <summary>
    /// Shows the ice effect and sets the agent speed to 0.5 for 10 seconds, then restores it. The
    /// restored speed is always 2.0, not whatever the agent had before.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {

        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 0.5f;
        yield return new WaitForSeconds(10);
        IceSlowEffect.SetActive(false);
        GetComponent<NavMeshAgent>().speed = 2.0f;


    }
    /// <summary>
    /// Runs 2 seconds after death. It plays a closing voice line, swaps the body for the death
    /// effect, enables both item spawns and flags a weapon find.
    /// </summary>
    IEnumerator DeathofNecro()
    {
        yield return new WaitForSeconds(2.0f);

        // (1, 9) yields 1 to 8, one for each of the eight closing clips.
        endSoundGen = UnityEngine.Random.Range(1, 9);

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

        if (CharacterConfig.CharacterInPlay == 1)
        {
            // For character 1 the reroll count goes from 0 to 1; any other value is left
            // unchanged, so each death grants at most one reroll.
            if (GlobalStats.WeaponRerollCurrent == 0)
            {
                GlobalStats.WeaponRerollCurrent = GlobalStats.WeaponRerollCurrent + 1;
            }

        }

        WeaponFindRoll.WeaponFind = true;

    }
    /// <summary>
    /// All work happens before the single yield, so the chosen clip starts on the frame the
    /// coroutine is started. (1, 7) picks one of six clips.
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
    /// Works like ImpactHitPlay but with the six slash clips, and shares DamSoundGen with it.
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

}
