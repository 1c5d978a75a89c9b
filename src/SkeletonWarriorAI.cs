/*
 * Drives one melee skeleton enemy. It idles in place until the target comes within
 * GlobalStats.EnemyDetectRange or it takes damage, then chases over the NavMesh and runs a timed
 * attack coroutine while the player's area trigger overlaps it. Trigger callbacks subtract damage
 * by tag and play randomised sounds, and knockback sources interrupt everything through
 * StopAllCoroutines and a short stun. StatusCheck is the shared state gate: 0 lets Update move and
 * attack, 5 marks the knockback stun, and 9 marks death and blocks further knockback. Death swaps
 * held objects for their dropped versions and adds experience, spirit and per-area kill counts to
 * static managers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class SkeletonWarriorAI : MonoBehaviour
{
    /// <summary>
    /// Base health, before Start scales it by difficulty.
    /// </summary>
    public int EnemyHealth = 500;
    /// <summary>
    /// Added to both SpiritBarManager.CurrentSpirit and GlobalStats.Experience on death.
    /// </summary>
    public int EnemyExp = 50;
    /// <summary>
    /// The object the enemy measures distance to, faces and chases. It must be assigned, since
    /// Start and every Update dereference it.
    /// </summary>
    public GameObject TheDest;
    //EnemyCounter
    public int GraveyardKill;
    /// <summary>
    /// Each counter in this group is added to its manager's count when this enemy dies, so one left
    /// at 0 leaves that area's count unchanged.
    /// </summary>
    public int GYDungeonKill;
    public int OldRoadKill;
    public int NorthPlainsKillGroupP;
    public int NorthRoadKillGroupP;
    public int StormholdKill;
    public int HinterlandsKillGroup1;
    public int PortalKill;
    //ParticleEffects
    [SerializeField]
    private ParticleSystem HitParticle;
    [SerializeField]
    private ParticleSystem MSParticle;
    [SerializeField]
    private ParticleSystem FFParticle;
    //Distance calculation between player position
    private float TheDistance;
    /// <summary>
    /// Health as it stood after the difficulty scaling in Start. Any difference from EnemyHealth
    /// while idle means the enemy was hit, and that wakes it.
    /// </summary>
    private int HealthCheck;
    //Acceleration
    private float acceleration;
    //StatusCondition
    private int StatusCheck;
    //Status Effect
    private int DamSoundGen;
    /// <summary>
    /// Random pick from 1 to 4, shared by the knockback and dash sound choices.
    /// </summary>
    private int parryGen;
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
    //Enemy Gameobject
    public GameObject TheEnemy;
    //Objects Related
    public GameObject ObjectHolding;
    public GameObject ObjectHoldingDrop;
    public GameObject ObjectHolding2;
    public GameObject ObjectHoldingDrop2;
    //Collider Related Gameobject
    public GameObject SkCollider;
    public GameObject SwingBox;
    //Perform Check
    private bool IsAlert;
    //NavChase
    private NavMeshAgent TheAgent;
    /// <summary>
    /// Set while the player's area trigger overlaps, and cleared on exit or bash.
    /// </summary>
    private bool AttackTrigger;
    /// <summary>
    /// Stays true for the whole InflictDamage coroutine, so Update starts only one swing at a time.
    /// </summary>
    private bool IsAttacking;
    //AttackGen 
    private int AttackGen;
    private float TargetDistance;
    //Shield Hit 
    private bool HittingShield;
    public GameObject ItemSpawn;
    public GameObject IceSlowEffect;
    /// <summary>
    /// True while a slow is active. It doubles the footstep interval and tells KnockBackDelay to
    /// undo the slow.
    /// </summary>
    private bool iceEffect;
    private int stepGen;
    /// <summary>
    /// Guards AmbientSoundEvent so only one footstep loop runs, while stepActive mutes steps during
    /// attacks and knockback.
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
    /// <summary>
    /// Scales health by GlobalStats.DifficultyLvl. With the base 500, level 1 gives 250 (integer
    /// division rounds down), level 2 gives 1000, level 3 gives 2000, and any other level leaves
    /// 500. HealthCheck must be taken after the scaling, or the idle check in Update would see a
    /// difference and wake the enemy at once.
    /// </summary>
    void Start()
    {
        //Start Chase
        TheAgent = GetComponent<NavMeshAgent>();
        //FOV on the getgo
        transform.LookAt(TheDest.transform);
        //SetDifficulty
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
    // Update is called once per frame
    void Update()
    {
        //Distance Calculation
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);
        //Surrounding Proximity
        if (IsAlert == false)
        {
            // While idle the agent's destination is its own position, so it stays put. Both wake
            // conditions are checked in the same frame, so the chase block below runs immediately
            // after waking.
            TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Idle");
            TheAgent.SetDestination(transform.position);
            if (TheDistance < GlobalStats.EnemyDetectRange)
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
        //InAction
        if (PauseMenu1.PauseMenuActive == false && IsAlert == true)
        {
            // Footsteps run only while the enemy moves freely. The coroutine clears doingStep
            // after its delay, so the next step starts on a later frame.
            if (stepActive == true && doingStep == false && StatusCheck == 0)
            {
                StartCoroutine(AmbientSoundEvent());
                doingStep = true;
            }
            //Attacktrigger
            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {
                // Within 1 unit the last destination is kept rather than pushing into the target,
                // though the walk animation still plays.
                if (TheDistance >  1.0f)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Walk");

            }
            // InflictDamage sets IsAttacking before its first yield, so this branch cannot start a
            // second attack on the next frame.
            if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
                StartCoroutine(InflictDamage());
            }
        }
        //Suspension
        else
        {
            // Covers pausing and the idle case. During knockback (StatusCheck 5) the agent is left
            // alone.
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }
        }
        //Death
        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            StopAllCoroutines();
            StartCoroutine(DeathofEnemy());
        }
    }
    //Special Event
    //Bash
    void BashEnemy(int KnockBackDamage)
    {EnemyHealth -= KnockBackDamage;
        // Damage is subtracted even after death, but only a living enemy is interrupted.
        // StopAllCoroutines cancels any swing, step or slow in progress, so the attack flags are
        // reset here and KnockBackDelay restores the rest. Unlike the knockback triggers, this
        // also drops AttackTrigger, which the next OnTriggerStay must set again before another
        // swing.
        if(StatusCheck != 9){
            StopAllCoroutines();
            IsAttacking = false;
            AttackTrigger = false;
                     HitParticle.Play();
                     Swing1HSword.BashImpactCk = true;
                     StartCoroutine(KnockBackDelay());
             }
        }
    /// <summary>
    /// Each tag is tested in its own if, and health is only reduced here; death itself is left to
    /// the check in Update. Most damage values are static fields on other classes, read at the
    /// moment of contact.
    /// </summary>
    void OnTriggerEnter (Collider other)
    {
        //CanAttack
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;
        }
        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = true;
        }
        //Impact Related
        if(other.gameObject.tag == "KnockbackArea" )
        {
            // Random.Range with int bounds excludes the upper one, so this picks 1 to 4 and
            // exactly one of the four parry sounds plays.
            parryGen = Random.Range(1,5);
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

            EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
        //KnockBack
        if(StatusCheck != 9){
            // A dead enemy is not knocked back. Otherwise the running attack is cancelled and
            // KnockBackDelay stuns it for 0.5 seconds.
            StopAllCoroutines();
            IsAttacking = false;
            StartCoroutine(KnockBackDelay());
             }
        }
        if (other.gameObject.tag == "Dash")
        {
            // Same as the knockback area but with the first four impact sounds; ImpactEnemy5 and 6
            // are used only by ImpactHitPlay.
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
            //KnockBack
            if (StatusCheck != 9)
            {
                StopAllCoroutines();
                IsAttacking = false;
                StartCoroutine(KnockBackDelay());
            }
        }
        //Weapon Related
        if (other.gameObject.tag == "PlayerWeaponDamage")
        {
            // Only for character 6 holding weapon 1: a 1 in 4 roll (values 1 to 4) adds
            // MagicDamage to the player's current health on each hit.
            if(CharacterConfig.CharacterInPlay == 6){
                if(WeaponSwap.WeaponEquip == 1){
                int GenLeech = Random.Range(1,5);
                if(GenLeech == 1){
                    GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;
                }
            }
            }
            StartCoroutine(SlashHitPlay());
            HitParticle.Play();
            EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
        }
        //Damage Related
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
        if (other.gameObject.tag == "MagicBallP")
        {
            SkMagicHit.Play();
            // Weapon 4 makes this projectile deal weapon damage instead of magic damage.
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
            // With weapon 3 the explosion uses FireCrossbow damage and plays the impact sound.
            // Otherwise it deals MagicDamage + 10, for example 30 when MagicDamage is 20, and
            // plays no sound.
            if(WeaponSwap.WeaponEquip == 3){
            StartCoroutine(ImpactHitPlay());
            EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
            }
            else{
                int MagicExplosion = GlobalStats.MagicDamage + 10;
            EnemyHealth = EnemyHealth - MagicExplosion;
            }
        }
        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = Random.Range(0.95f, 1.0f);
            FireDamage.Play();
            FFParticle.Play();
            StartCoroutine(ImpactHitPlay());
            // Weapon 5 takes the damage from SwingSword.FireballDamage, and any other weapon uses
            // MagicDamage.
            if(WeaponSwap.WeaponEquip == 5){
            EnemyHealth = EnemyHealth - SwingSword.FireballDamage;
            }
            else{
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
            IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();
            // For example, MagicDamage 20 deals 25, and then a 10 second slow starts.
            int IceMagEx = GlobalStats.MagicDamage +5;
            EnemyHealth = EnemyHealth - IceMagEx;
            StartCoroutine (SlowDownEnemyOnce());
        }
        if (other.gameObject.tag == "MagicSwordP")
        {
            SkMagicSwordHit.pitch = Random.Range(0.95f, 1.0f);
            SkMagicSwordHit.Play();
            MSParticle.Play();
            EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
        }
        if(other.gameObject.tag == "TobiasWeapon")
        {
            // A value from 1 to 100, so 25 of the 100 outcomes, a 25% chance, apply the slow. This
            // tag deals no damage here.
            int IceGen = Random.Range(1,101);
            if(IceGen <= 25)
            {IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();
            StartCoroutine (SlowDownEnemyOnce());
            }
            
        }
    }
    /// <summary>
    /// OnTriggerEnter fires only once per overlap, so this re-arms AttackTrigger each physics step
    /// once a swing or stun ends while the player is still in range.
    /// </summary>
    void OnTriggerStay (Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;
        }
        // HittingShield marks the shield as in contact for InflictDamage. HitShieldCheck clears it
        // after one second and the next stay call sets it again, so it stays true only while
        // contact continues.
        if (other.gameObject.tag == "Shield" && HittingShield == false)
        {
            StartCoroutine(HitShieldCheck());
            HittingShield = true;
        }
    }
    void OnTriggerExit (Collider other) 
    {
        //CantAttack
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
/// Runs one swing. It picks one of three animations, plays the swipe at 0.4 s, and 0.2 s later
/// either sets ShieldManager.ShieldBlock when the shield is in contact or enables SwingBox's
/// collider for 0.1 s as the hit window. Attack 1 takes 0.4 + 0.2 + 0.1 + 0.75 = 1.45 s before
/// IsAttacking clears, and the kick recovers in 0.6 s instead. A knockback's StopAllCoroutines can
/// end it at any yield, so KnockBackDelay disables the collider again.
/// </summary>
IEnumerator InflictDamage()
    {
        if(StatusCheck == 0){
            IsAttacking = true;
            stepActive = false;
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Walk");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Idle");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack2");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Kick");
            TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Impact");
            //Random Gen
            AttackGen = Random.Range(1, 4);
            if (AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Attack");
            }
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Attack2");
            }
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Kick");
            }
            yield return new WaitForSeconds(0.4f);
            SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
            SkSwordSwipe.Play();
            //Damage Logic
            if (GlobalHealth.PlayerDied == false && StatusCheck == 0)
            {
                yield return new WaitForSeconds(0.2f);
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
            // Also reached when the player has died or a stun flag is set, so the animation still
            // gets its recovery wait without a hit window.
            if (AttackGen == 1)
            {
                yield return new WaitForSeconds(0.75f);
            }
            if (AttackGen == 2)
            {
                yield return new WaitForSeconds(0.75f);
            }
            if (AttackGen == 3)
            {
                yield return new WaitForSeconds(0.6f);
            }transform.LookAt(TheDest.transform);
            // Steps resume and the next swing may start only after recovery.
            stepActive = true;
            IsAttacking = false;
        }
    }
        /// <summary>
        /// The StopAllCoroutines call before this also ends any running step and slow coroutine.
        /// For that reason doingStep is reset here so steps can restart, and an active slow is
        /// undone with speed back to 4. StatusCheck 5 blocks movement, attacks and new steps for
        /// 0.5 s, then returns to 0 unless it was set to 9.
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
            GetComponent<NavMeshAgent>().speed = 4f;
        }
        StatusCheck = 5;
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Walk");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Idle");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack2");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Kick");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Impact");
        TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Impact");
        yield return new WaitForSeconds(0.5f);
        stepActive = true;
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }
        /// <summary>
        /// Sets agent speed to 1 for 10 seconds, then restores a fixed 4 rather than the speed it
        /// had before. Each ice hit starts its own timer, so the earliest one to end restores full
        /// speed.
        /// </summary>
        IEnumerator SlowDownEnemyOnce()
    {
        iceEffect = true;
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 1;
        yield return new WaitForSeconds(10f);
        IceSlowEffect.SetActive(false);
        iceEffect = false;
        GetComponent<NavMeshAgent>().speed = 4f;   
    }

            IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1f);
        HittingShield = false;
    }

        /// <summary>
        /// Plays one of six impact sounds chosen by a roll of 1 to 6. StartCoroutine runs up to the
        /// first yield at once, so the sound begins in the calling frame.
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
        /// Same six-way pick as ImpactHitPlay, for the weapon slash sounds.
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
        /// Plays one footstep, from the water set while inWater and the ground set otherwise (roll
        /// 1 to 5), then pauses before doingStep clears. A 0.5 s pause gives two steps a second,
        /// and the 1 s pause while slowed gives one.
        /// </summary>
        IEnumerator AmbientSoundEvent()
    {
        stepGen = Random.Range(1,6);
        if(inWater == true){
            if(stepGen == 1){
                WaterStep1.Play();
            }
            if(stepGen == 2){
                WaterStep2.Play();
            }
            if(stepGen == 3){
                WaterStep3.Play();
            }
            if(stepGen == 4){
                WaterStep4.Play();
            }
            if(stepGen == 5){
                WaterStep5.Play();
            }
        }
        else{
            if(stepGen == 1){
                EnemyStep1.Play();
            }
            if(stepGen == 2){
                EnemyStep2.Play();
            }
            if(stepGen == 3){
                EnemyStep3.Play();
            }
            if(stepGen == 4){
                EnemyStep4.Play();
            }
            if(stepGen == 5){
                EnemyStep5.Play();
            }
        }
        
        if(iceEffect == true){
            yield return new WaitForSeconds(1f);
        }
        else{
        yield return new WaitForSeconds(0.5f);}
        doingStep = false;
    }

// Death
    IEnumerator DeathofEnemy()
    {
        // StatusCheck 9 stops Update's chase, attack and death branches and blocks knockback. The
        // agent and capsule collider are turned off, and the carried objects are swapped for their
        // dropped copies.
        StatusCheck = 9;
        SkDeath.Play();
        TheAgent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Walk");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Idle");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Attack2");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Kick");
        TheEnemy.GetComponent<Animation>().Stop("SkeletonArmature_Impact");
        IceSlowEffect.SetActive(false);
        SwingBox.SetActive(false);
        SkCollider.SetActive(false);
        ObjectHolding.SetActive(false);
        ObjectHoldingDrop.SetActive(true);
        ObjectHolding2.SetActive(false);
        ObjectHoldingDrop2.SetActive(true);
         //Charge Bar
         SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + EnemyExp;
         // EnemyExp is added to both spirit and experience, 50 each with the default.
         GlobalStats.Experience = GlobalStats.Experience + EnemyExp;
         GlobalStats.KillCount = GlobalStats.KillCount + 1;
         //Enemy
         GraveyardManager.EnemyCount = GraveyardManager.EnemyCount + GraveyardKill;
         // Every area counter gets its field's value, so only the fields that are nonzero change
         // their counts.
         GYDungeonManager.EnemyCount = GYDungeonManager.EnemyCount + GYDungeonKill;
         OldRoadManager.EnemyCount = OldRoadManager.EnemyCount + OldRoadKill;
         NorthPlainsManager.EnemyCountP = NorthPlainsManager.EnemyCountP + NorthPlainsKillGroupP;
         NorthRoadManager.EnemyCountP = NorthRoadManager.EnemyCountP + NorthRoadKillGroupP;
         StormholdManager.EnemyCount = StormholdManager.EnemyCount + StormholdKill;
         HinterlandsManager.EnemyCount1 = HinterlandsManager.EnemyCount1 + HinterlandsKillGroup1;
         PortalManager.EnemyCount = PortalManager.EnemyCount + PortalKill;
         // The spawned item is shown before the death animation starts.
         ItemSpawn.SetActive(true);
        TheEnemy.GetComponent<Animation>().Play("SkeletonArmature_Death");
         yield return null;
    }
}
