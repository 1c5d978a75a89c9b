using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;  //Must remember to include this for death scene and scene changers.

/// <summary>
/// Boss controller for the bone dragon. StatusCheck drives its state: 0 is free to act, 5 is
/// mid-knockback and 9 is dead. Flying marks the airborne breath attack, while TheEnemy is hidden
/// and BoneDragonFlyHolder is shown, and damage is banked through BoneDragonRelayAI instead.
/// </summary>
public class BoneDragonAI : MonoBehaviour
{

    public int EnemyHealth = 3000; //the amount of hits the enemy can take.

    public GameObject TheDest; //for the destination for the enemy to go after.
    public int EnemyExp = 3000; //amount of experience the player will get upon killing.
    public static bool BoneDragonKill;
    private bool Flying;
    private bool isAlert;
    private int EnemyHealthMax;

    [SerializeField] private ParticleSystem HitParticle; //particle hit for the enemy when taking weapon damage.
    [SerializeField] private ParticleSystem MSParticle; //Magic Sword particle hit when taking damage from it.
    [SerializeField] private ParticleSystem FFParticle; //Flareblitz particle hit when taking damage from it.
    private float TheDistance;

    private int HealthCheck; //health check for boss.
    private int StatusCheck;  //a check status for the enemy for knockbacks and dying.

    private float acceleration;
    private int DeathGen;
    private int DamSoundGen;
    private int parryGen;

    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;

    public AudioSource DamageHit; //Hit sound for when the enemy get damaged by weapon.
    public AudioSource EnemyHit1; //sound effect for the damaging effect.
    public AudioSource EnemyHit2;   //sound effect for the damaging effect.
    public AudioSource EnemyHit3;   //sound effect for the damaging effect.
    public AudioSource EnemyHit4;   //sound effect for the damaging effect.
    public AudioSource EnemyHit5;   //sound effect for the damaging effect.
    public AudioSource DragonChomp1;

    public AudioSource MagicHit;  //Magic Hit sound for when hit by Magic.
    public AudioSource MagicSwordHit; //Magic Sword hit sound effect.
    public AudioSource SmashHitL; //a hit sound effect for when player using low damage ranged weapon.
    public AudioSource SmashHitH; //a hit sound effect for when player using high damage ranged weapon.
    public AudioSource DeathCollapse; //plays a collapsing sound effect upon death.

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
    public GameObject EnemyCollider; //main collider to disable on death.
    public GameObject SwingBox; //the box collider that causes damage for player.
    private NavMeshAgent TheAgent; //the agent for enemey navigation.
    private bool AttackTrigger;
    private bool IsAttacking; //check if attack has begun to ensure enemey doesn't attack repeatedly.
    private int AttackGen;
    private float TargetDistance;
    private int KnockBackGen;
    private Coroutine AttackRoutine;
    private Coroutine KnockBackRoutine;
    public bool HittingShield;

    public GameObject ItemSpawn; //the item to spawn when killed.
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
    private float MBRngSpeed = 15;

    private bool doOnce;

    public GameObject BoneDragonHealthBar;
    public Slider HealthSlider;

    // Start is called before the first frame update
        private void Start()
        {

            TheAgent = GetComponent<NavMeshAgent>(); //gets the agent for movement.
            transform.LookAt(TheDest.transform); //looks automatically at the target.
            // Health scales with difficulty before the max is recorded. With the default 3000 this
            // gives 1500 at level 1, 6000 at level 2 and 12000 at level 3, and other levels keep
            // 3000. Integer division rounds odd values down.
            if (GlobalStats.DifficultyLvl == 1)
            {
                EnemyHealth = EnemyHealth / 2;
            }
            if (GlobalStats.DifficultyLvl == 2)
            {
                EnemyHealth = EnemyHealth * 2; //increase enemy health by getting factor of 2
            }
            if (GlobalStats.DifficultyLvl == 3)
            {
                EnemyHealth = EnemyHealth * 4;//increase enemy health by getting factor of 4
            }

        // The slider maximum comes from the scaled value, so the bar starts full at any
        // difficulty.
        EnemyHealthMax = EnemyHealth;
        HealthCheck = EnemyHealth;
        }

        // Update is called once per frame

        void Update()
        {

            TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

            HealthSlider.maxValue = EnemyHealthMax;
            HealthSlider.value = EnemyHealth;

            // The entrance runs once when the linked alert flag first turns true. isAlert is set
            // only after the 3 second DragonEntrance delay, so the dragon cannot act during its
            // intro.
            if (doOnce == false && NecroInf2AI.IsAlert == true)
            {
                BoneDragonSTARTER.GetComponent<Animation>().Play("Bone Dragon Fly Holder Start");
                StartCoroutine(DragonEntrance());
            doOnce = true;
            }
            // This runs every frame while the alert flag is false, even after the entrance, and
            // keeps the agent parked on its own position.
            if (NecroInf2AI.IsAlert == false)
            {
                TheEnemy.GetComponent<Animation>().Play("Idle"); //enemy idle animation.
                TheAgent.SetDestination(transform.position); //stops the agent from following after the player.
            }
          if (PauseMenu1.PauseMenuActive == false && isAlert == true) //if user is not clicking pause menu
            {
                if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
                {
                // Within 1.2 units the agent keeps its last destination, so the dragon stops
                // closing in but the Run animation still plays.
                if (TheDistance > 1.2f && Flying == false)
                { 
                TheAgent.SetDestination(TheDest.transform.position); //starts the agent movement.
                }
                TheEnemy.GetComponent<Animation>().Play("Run"); //player running animation.
                }
                // IsAttacking is set as the first step of InflictDamage, which blocks a second
                // attack from starting on the following frames.
                if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
                {
                if (Flying == true)
                {
                    TheAgent.SetDestination(transform.position); //stops the agent from following after the player.
                }
                AttackRoutine = StartCoroutine(InflictDamage());
                }
              
            }
        else
        {
            if (StatusCheck == 0)
            {
            TheAgent.SetDestination(transform.position); //stops the agent from following after the player.

            }
        }
        
        if (StatusCheck == 0)
            {
                transform.LookAt(TheDest.transform);

            }

        if (EnemyHealth <= 0)
        {
            // Death is only processed on the ground. If health reaches zero while flying, the
            // dragon finishes the breath sequence and dies after landing. StatusCheck 9 stops this
            // block from running again on later frames.
            if (StatusCheck == 0 && Flying == false)
            {
                // This stops any running attack, knockback or slow coroutine so none of them can
                // re-enable colliders or reset StatusCheck after death.
                StopAllCoroutines(); //stop all other coroutines.
                ClearAttackEffects();
                Flying = false;
                BoneDragonFlyHolder.SetActive(false);
                DeathCollapse.Play();
                DragonRoarFx.Play();
                TheAgent.enabled = false;
                BoneDragonKill = true;
                GetComponent<MeshCollider>().enabled = false; //enemey dies and removal of collision.
                GetComponent<NavMeshAgent>().enabled = false;  //disable agent to stop moving.
                TheEnemy.GetComponent<Animation>().Stop("Idle"); //stops animation piece if it has one.
                TheEnemy.GetComponent<Animation>().Stop("Run"); //stops animation piece if it has one.
                IceSlowEffect.SetActive(false);
                SwingBox.SetActive(false);
                EnemyCollider.SetActive(false);
                SpiritBarManager.CurrentSpirit += EnemyExp; //give spirit to the player on kill.
                GlobalStats.Experience += EnemyExp; //give experience on kill.
            GlobalStats.KillCount += 1; //adds to the kill count of global stats
                ItemSpawn.SetActive(true); //item gets spawned in upon kill.
            
            EyeLeft.SetActive(false);
            EyeRight.SetActive(false);
                    
                TheEnemy.GetComponent<Animation>().Play("Collapse"); //plays the collapse animation.
                StartCoroutine(DoDeathScene());
                // StatusCheck is set to 9 last so the knockback and bash paths see the dead state
                // and skip resetting it to 0.
                StatusCheck = 9; //Set status for death for this instance.
            }
        }

        
    }

    /// <summary>
    /// Shield bash damage applies only on the ground. While flying this method ignores the hit, and
    /// the relay object banks it instead.
    /// </summary>
    private void BashEnemy(int KnockBackDamage) //method to take damage when bashed by a shield
    {
        if (Flying == false)
        {
            EnemyHealth -= KnockBackDamage;
            // Damage is taken even when dead, but the knockback and bash reset are skipped so a
            // corpse is never staggered.
            if (StatusCheck != 9)
            {
            // Stopping the attack coroutine cancels any attack in progress. IsAttacking and
            // AttackTrigger are cleared so the next attack must be triggered again after the
            // stagger.
            if (AttackRoutine != null) StopCoroutine(AttackRoutine);
            if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
                ClearAttackEffects();
                IsAttacking = false;
                AttackTrigger = false;
                HitParticle.Play();
                Swing1HSword.BashImpactCk = true;
                KnockBackRoutine = StartCoroutine(KnockBackDelay()); //start knockback
            }
        }

    }

    void OnTriggerEnter(Collider other)
    {

        if (Flying == false)
        {

            if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0) //the players attack area for enemey detection.
            {
                AttackTrigger = true;
            }
            if (other.gameObject.tag == "KnockbackArea") //collides with the player shield for knockback.
            {
                // Random.Range with ints excludes the upper bound, so 1 to 4 maps onto the four
                // parry sounds.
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
                // Unlike BashEnemy, this does not clear AttackTrigger, so the dragon can attack
                // again right after the stagger if the player is still in range.
                EnemyHealth -= GlobalStats.KnockbackBonus;
                if (StatusCheck != 9)
                {
                    if (AttackRoutine != null) StopCoroutine(AttackRoutine);
                    if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
                    ClearAttackEffects();
                    IsAttacking = false;
                    KnockBackRoutine = StartCoroutine(KnockBackDelay()); //start knockback
                }
            }
            if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage") //checks if the player has a weapon in hand for damage input.
            {
                if (CharacterConfig.CharacterInPlay == 6) //if Tobias and weapon in slot 1
                {
                    if (WeaponSwap.WeaponEquip == 1)
                    {
                        // Random.Range(1, 5) gives 1 to 4, so a heal happens on 1 in 4 qualifying
                        // hits.
                        if (Random.Range(1, 5) == 1)
                        {
                            GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                            //Up to 25% chance to recover HP equal to your total Magic Damage when hit with a weapon
                        }
                    }
                }


                DamageHit.Play(); //plays first impact sound.
            // The upper bound is exclusive, giving 1 to 5 for the five hit sounds.
            DamSoundGen = Random.Range(1, 6);
            if (DamSoundGen == 1)
            {
                EnemyHit1.Play(); //plays the hit sound during collision of weapon and enemy.
            }
            if (DamSoundGen == 2)
            {
                EnemyHit2.Play(); //plays the hit sound during collision of weapon and enemy.
            }
            if (DamSoundGen == 3)
            {
                EnemyHit3.Play(); //plays the hit sound during collision of weapon and enemy.
            }
            if (DamSoundGen == 4)
            {
                EnemyHit4.Play(); //plays the hit sound during collision of weapon and enemy.
            }
            if (DamSoundGen == 5)
            {
                EnemyHit5.Play(); //plays the hit sound during collision of weapon and enemy.
            }
            HitParticle.Play();
                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage; //subtract the health of the enemy with the damage of weapon.

            }
            if (other.gameObject.tag == "MagicBall") //checks for a magic ball hit.
            {
                MagicHit.Play();
                EnemyHealth -= 20; //subtract the health of the enemy with the damage of magic.

            }
            if (other.gameObject.tag == "MagicBallP")
            {
                MagicHit.Play();
                if (WeaponSwap.WeaponEquip == 4) //if Echoes Lost
                {
                    EnemyHealth -= GlobalStats.TotalWeaponBaseDamage; //Use weapon's damage
                }
                else //if anything else
                {
                    EnemyHealth -= GlobalStats.MagicDamage; //subtract the health of the enemy with the damage of magic.
                }
        }
            if (other.gameObject.tag == "GhostMagicBall")
            {
                MagicHit.Play();
                EnemyHealth -= GhostMagic.GhostMagicDmg;

            }
            if (other.gameObject.tag == "Explosion")
            {
                if (WeaponSwap.WeaponEquip == 3)
                {
                    SmashHitH.Play();
                    EnemyHealth -= FireCrossbow.ExplosionDamage; //subtract from the health of enemey the amount of damage of spirit ball.
                }
                else
                {
                    int MagVAl1 = GlobalStats.MagicDamage;
                    EnemyHealth -= MagVAl1 + 10; //subtract from the health of enemey the amount of damage of spirit ball.
            }
        }
            if (other.gameObject.tag == "Fireball")
            {
                FireDamage.pitch = Random.Range(0.95f, 1.00f);
                FireDamage.Play();
                FFParticle.Play();
                SmashHitH.Play();
            if (WeaponSwap.WeaponEquip == 5) //if flareblitz
            {
                EnemyHealth -= SwingSword.FireballDamage; //subtract from the health of enemey the amount of damage fireball.
            }
            else
                {
                EnemyHealth -= GlobalStats.MagicDamage; //subtract from the health of enemey the amount of damage fireball.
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
                IceDamage.pitch = Random.Range(0.95f, 1.00f);
                IceDamage.Play();
                int MagVal1 = GlobalStats.MagicDamage;
                EnemyHealth -= MagVal1 + 5;
                // Each ice hit starts another slow coroutine. An earlier one can end first and set
                // speed back to 2 while a newer slow is still counting.
                StartCoroutine(SlowDownEnemyOnce());
            }

            if (other.gameObject.tag == "MagicSwordP")
            {
                MagicSwordHit.pitch = Random.Range(0.95f, 1.00f);
                MagicSwordHit.Play();
                MSParticle.Play();
                EnemyHealth -= GhostWeapons.GhostMeleeDmg;
            }
            if (other.gameObject.tag == "TobiasWeapon")
            {
            // The range 1 to 100 inclusive makes values up to 25 a 25 percent chance.
            if (Random.Range(1, 101) <= 25) //25% chance to freeze
            {
                IceDamage.pitch = Random.Range(0.95f, 1.00f);
                IceDamage.Play();
                StartCoroutine(SlowDownEnemyOnce());
            } //25% chance to freeze.
            }
        }

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0) //the players attack area for enemey detection.
        {
            AttackTrigger = true;
        }
        // HittingShield stays true while the shield overlaps and clears after 0.5 seconds or on
        // exit. Bite attacks then set ShieldManager.ShieldBlock instead of enabling SwingBox.
        if (other.gameObject.tag == "Shield" && HittingShield == false) //for the players shield being ready to use.
        {
            StartCoroutine(HitShieldCheck()); //special timer for player to recover shield use.
            HittingShield = true;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea") //the players attack area for enemey detection.
        {
            AttackTrigger = false;
        }
        if (other.gameObject.tag == "Shield") //for the players shield being ready to use.
        {
            HittingShield = false;
        }
    }

    IEnumerator InflictDamage() // method for enemey attack begins here. Minion will trigger to produce attack of your choice.
    {
        if (StatusCheck == 0)
        {
        IsAttacking = true;
        TheEnemy.GetComponent<Animation>().Stop("Idle");
        TheEnemy.GetComponent<Animation>().Stop("Run");
        // This picks one of five attacks with equal odds: 1 is flight and breath, 2 is a double
        // bite, 3 is a single bite, 4 is a five-fireball volley and 5 is head breath.
        AttackGen = Random.Range(1, 6);
        if (AttackGen == 1)
        {
            Flying = true;
                // The bank is cleared before takeoff so that hits from an earlier flight, or from
                // other relay objects, are not applied twice.
                BoneDragonRelayAI.HealthRelay = 0;
                TheEnemy.SetActive(false);
            BoneDragonFlyHolder.SetActive(true);
            BoneDragonFlyer.GetComponent<Animation>().Play("Bone Dragon Fly Holder Anim");

                // The flight sequence lasts about 5.5 seconds in total: 1 second before the
                // breath, a 1 second wind-up, 2 seconds of active damage, then 1.5 seconds of
                // trailing effect.
                yield return new WaitForSeconds(1f);

            DragonBreath.SetActive(true);
            DragonBreathFx.Play();
                    yield return new WaitForSeconds(1f);
            DragonBreathDamager.GetComponent<BoxCollider>().enabled = true;
                    yield return new WaitForSeconds(2f);
            DragonBreathDamager.GetComponent<BoxCollider>().enabled = false;
                    yield return new WaitForSeconds(1.5f);
            DragonBreath.SetActive(false);

                    TheEnemy.SetActive(true);
            BoneDragonFlyHolder.SetActive(false);
                    transform.LookAt(TheDest.transform);
            // Banked airborne damage lands all at once on landing, so health can cross zero here.
            // The death check in Update then runs on the next frame, because Flying is false
            // again.
            EnemyHealth -= BoneDragonRelayAI.HealthRelay;
            BoneDragonRelayAI.HealthRelay = 0;
            Flying = false;
            IsAttacking = false;
        }
        if (AttackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Attack2");
                yield return new WaitForSeconds(0.75f);
                // Each bite re-checks player death and StatusCheck after its delay, so a stagger
                // or death partway through skips the hit.
                if (GlobalHealth.PlayerDied == false && StatusCheck == 0)
                {
                    yield return new WaitForSeconds(0.2f);
                    DragonChomp1.pitch = Random.Range(0.8f, 1.2f);
                    DragonChomp1.Play();
                    if (HittingShield == true)
                    {
                        ShieldManager.ShieldBlock = true;
                    }
                    else
                    {
                        // SwingBox is enabled for only 0.1 seconds, so each bite can register one
                        // brief hit window.
                        SwingBox.GetComponent<BoxCollider>().enabled = true;
                        yield return new WaitForSeconds(0.1f);
                        SwingBox.GetComponent<BoxCollider>().enabled = false;
                    }
            }
                yield return new WaitForSeconds(0.21f);
                if (GlobalHealth.PlayerDied == false && StatusCheck == 0)
                {
                    yield return new WaitForSeconds(0.2f);
                    DragonChomp1.pitch = Random.Range(0.8f, 1.2f);
                    DragonChomp1.Play();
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
                    yield return new WaitForSeconds(1f);
                    transform.LookAt(TheDest.transform);
                    IsAttacking = false;
        }

        if (AttackGen == 3)
        {
            
                TheEnemy.GetComponent<Animation>().Play("Attack1");
            yield return new WaitForSeconds(0.4f);
            if (GlobalHealth.PlayerDied == false && StatusCheck == 0)
            {
                yield return new WaitForSeconds(0.2f);
                DragonChomp1.pitch = Random.Range(0.8f, 1.2f);
                DragonChomp1.Play();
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
            yield return new WaitForSeconds(0.5f);
            transform.LookAt(TheDest.transform);
            IsAttacking = false;

        }
        if (AttackGen == 4)
        {
            TheEnemy.GetComponent<Animation>().Play("Fire Head 1");
                yield return new WaitForSeconds(1.5f);
            DragonFireball.pitch = Random.Range(0.8f, 1.2f);
            DragonFireball.Play();
                if (GlobalHealth.PlayerDied == false && StatusCheck == 0)
                {
                    GameObject ThePBall = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation); //Fireball Charge spawner within
                    // Each fireball leaves along its own spawn point's forward direction at
                    // MBRngSpeed, 15 units per second, so the spread comes from how the five
                    // points are aimed.
                    ThePBall.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed; //fireball speed 
                    GameObject ThePBall2 = Instantiate(PlayerMBPrefab, MBSpawnPoint2.position, MBSpawnPoint2.rotation); //Fireball Charge spawner within
                    ThePBall2.GetComponent<Rigidbody>().velocity = MBSpawnPoint2.forward * MBRngSpeed; //fireball speed 
                    GameObject ThePBall3 = Instantiate(PlayerMBPrefab, MBSpawnPoint3.position, MBSpawnPoint3.rotation); //Fireball Charge spawner within
                    ThePBall3.GetComponent<Rigidbody>().velocity = MBSpawnPoint3.forward * MBRngSpeed; //fireball speed 
                    GameObject ThePBall4 = Instantiate(PlayerMBPrefab, MBSpawnPoint4.position, MBSpawnPoint4.rotation); //Fireball Charge spawner within
                    ThePBall4.GetComponent<Rigidbody>().velocity = MBSpawnPoint4.forward * MBRngSpeed; //fireball speed 
                    GameObject ThePBall5 = Instantiate(PlayerMBPrefab, MBSpawnPoint5.position, MBSpawnPoint5.rotation); //Fireball Charge spawner within
                    ThePBall5.GetComponent<Rigidbody>().velocity = MBSpawnPoint5.forward * MBRngSpeed; //fireball speed 
                    
                }
            yield return new WaitForSeconds(1.2f);
                transform.LookAt(TheDest.transform);
                IsAttacking = false;

            }
        if (AttackGen == 5)
        {
            TheEnemy.GetComponent<Animation>().Play("Fire Head 2");
                yield return new WaitForSeconds(0.5f);
            DragonBreath2Fx.pitch = Random.Range(0.8f, 1.2f);
            DragonBreath2Fx.Play();
                if (GlobalHealth.PlayerDied == false && StatusCheck == 0)
                {
                DragonBreath2.SetActive(true);
                DragonBreathFx.Play();
                    yield return new WaitForSeconds(0.5f);
                    DragonBreathDamager2.GetComponent<BoxCollider>().enabled = true;
                    yield return new WaitForSeconds(3f);
                    DragonBreathDamager2.GetComponent<BoxCollider>().enabled = false;
                    yield return new WaitForSeconds(1f);
                    DragonBreath2.SetActive(false);

                    transform.LookAt(TheDest.transform);
            }
                // The Idle animation and the IsAttacking reset still run if the breath was skipped
                // because the player died.
                TheEnemy.GetComponent<Animation>().Play("Idle");
                yield return new WaitForSeconds(0.6f);
                transform.LookAt(TheDest.transform);
                IsAttacking = false;

            }


        }
    }

    IEnumerator KnockBackDelay() //method for when enemey gets hit with a knockback.
    {
        // StatusCheck 5 blocks movement, attacks and look-at in Update until the 0.5 second
        // stagger ends.
        StatusCheck = 5;
        TheEnemy.GetComponent<Animation>().Stop("Idle"); //stops animation piece if it has one.
        TheEnemy.GetComponent<Animation>().Stop("Run"); //stops animation piece if it has one.
        KnockBackGen = Random.Range(1, 3); //random knockback.
        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Got Hit 1");
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Got Hit 2");
        }
                yield return new WaitForSeconds(0.5f);
                // If death happened during the 0.5 second stagger, StatusCheck stays 9. Otherwise
                // the dragon could return to the active state after dying.
                if (StatusCheck != 9)
                {
                StatusCheck = 0;
            }
        
    }

    IEnumerator SlowDownEnemyOnce() //method for slowing down enemy.
    {
            IceSlowEffect.SetActive(true);
            // The slow lasts 10 seconds, then speed is restored to a fixed 2 rather than to the
            // speed the agent had before.
            GetComponent<NavMeshAgent>().speed = 0.5f;
            yield return new WaitForSeconds(10);
            IceSlowEffect.SetActive(false);
            GetComponent<NavMeshAgent>().speed = 2;
    }

    private void ClearAttackEffects() //undoes what a cancelled attack coroutine left on.
    {
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        DragonBreathDamager2.GetComponent<BoxCollider>().enabled = false;
        DragonBreath2.SetActive(false);
    }

    IEnumerator HitShieldCheck() //for when enemy hits a shield.
    {
            yield return new WaitForSeconds(0.5f);
            HittingShield = false;
    }

    /// <summary>
    /// The model and health bar are hidden 1 second into the collapse. The death fire then shows
    /// for 6 seconds.
    /// </summary>
    IEnumerator DoDeathScene() //method for when the enemy dies, engages in full death.
    {
        yield return new WaitForSeconds(1f);
        BoneDragonHealthBar.SetActive(false);
        TheEnemy.SetActive(false);
        DeathFire.SetActive(true);
        yield return new WaitForSeconds(6f);
        DeathFire.SetActive(false);
    }

    IEnumerator DragonEntrance() //for when the minion is defeated.
    {
        yield return new WaitForSeconds(3f);
        BoneDragonHealthBar.SetActive(true);
        BoneDragonSTARTHolder.SetActive(false);
        TheEnemy.SetActive(true);
        isAlert = true;
    }
} //main enemy end.
