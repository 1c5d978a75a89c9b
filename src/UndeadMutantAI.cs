/*
 * Drives one melee enemy that stands idle until the target comes within range or it takes damage,
 * then chases the target on its NavMesh and runs randomly chosen attacks, strafes and rages as
 * coroutines. Update is the control loop: it reads the shared flags that the trigger callbacks and
 * coroutines set (AttackTrigger, IsAttacking, StatusCheck, HittingShield), and from them picks
 * whether to idle, move, attack or die. OnTriggerEnter turns each tagged collider into damage,
 * sounds, a knockback or a slow. Knockbacks call StopAllCoroutines before starting KnockBackDelay,
 * so any attack in progress is cancelled. Death runs once and adds experience and kill counts to
 * static counters held by other classes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class UndeadMutantAI : MonoBehaviour
{
    /// <summary>
    /// Object the enemy chases, faces and measures its distance to every frame.
    /// </summary>
    public GameObject TheDest;
    /// <summary>
    /// Strafe targets: attack choices 4 and 5 send the agent to these points while it keeps facing
    /// TheDest.
    /// </summary>
    public GameObject GoLeft;
    public GameObject GoRight;
    /// <summary>
    /// Selects the run2 clip and the attack4/attack6 variants, and sets speed 6 rather than 2
    /// whenever a slow ends.
    /// </summary>
    public bool FastEnemy;
    public bool DoDroppedWeapon;
    /// <summary>
    /// Set only during a strafe, so that Update turns the enemy toward TheDest each frame while the
    /// agent moves sideways.
    /// </summary>
    private bool turningEnemy;

    /// <summary>
    /// Amounts added to the matching static counters on death, one pair per area; a field left at 0
    /// adds nothing to that area.
    /// </summary>
    public int NorthPlainsHARDKill;
    public int NorthPlainsULTRAHARDKill;

    public int NorthRoadHARDKill;
    public int NorthRoadULTRAHARDKill;

    public int HinterlandsHARDKill;
    public int HinterlandsULTRAHARDKill;

    public int ForestHARDKill;
    public int ForestULTRAHARDKill;

    public int AshlandsHARDKill;
    public int AshlandsULTRAHARDKill;

    public int AbandonedCityHARDKill;
    public int AbandonedCityULTRAHARDKill;
    
    public int NekroGateHARDKill;
    public int NekroGateULTRAHARDKill;

    public int NekroInnerHARDKill;
    public int NekroInnerULTRAHARDKill;
    
    public int DITowerHARDKill;
    public int DITowerULTRAHARDKill;

    /// <summary>
    /// Added to DITowerManager.EnemyCountD on death.
    /// </summary>
    public int DITowerDungeon;

    /// <summary>
    /// Added to PortalManager.EnemyCount on death.
    /// </summary>
    public int PortalKill;

    [SerializeField]
    private ParticleSystem HitParticle;
    [SerializeField]
    private ParticleSystem MSParticle;
    [SerializeField]
    private ParticleSystem FFParticle;
    //=====================
    private float TheDistance;
    /// <summary>
    /// Health right after the difficulty scaling in Start; while idle, any difference from
    /// EnemyHealth means the enemy was hit and makes it alert.
    /// </summary>
    private int HealthCheck;
    /// <summary>
    /// Behaviour state: 0 is normal, 5 is the knockback stun set by KnockBackDelay, 9 is dead;
    /// movement, attacks and the death step only run at 0.
    /// </summary>
    private int StatusCheck;
    private float acceleration;
    private int DeathGen;
    private int DamSoundGen;
    private int parryGen;
    private int idleGen;
    /// <summary>
    /// True while a DoIdleGen cycle is running, so Update starts at most one idle cycle at a time.
    /// </summary>
    private bool idleCk;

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
    public AudioSource DeathFx1;
    public AudioSource DeathFx2;
    public AudioSource DeathFx3;
    public AudioSource RageFx;
    public AudioSource FireDamage;
    public AudioSource IceDamage;

    public GameObject TheEnemy;
    public GameObject WeaponDrop;
    public GameObject WeaponHeld;
    public GameObject SkCollider;
    public GameObject SwingBox;

    /// <summary>
    /// Once set it is never cleared in this class, so the enemy stays in chase mode for the rest of
    /// its life.
    /// </summary>
    private bool IsAlert;

    private NavMeshAgent TheAgent;

    /// <summary>
    /// Set while the PlayerArea trigger overlaps this enemy and cleared when it leaves; Update
    /// starts a new attack whenever it is set and no attack is running.
    /// </summary>
    private bool AttackTrigger;
    /// <summary>
    /// Set at the start of InflictDamage and cleared at the end of each branch or by a knockback;
    /// blocks chasing and starting another attack.
    /// </summary>
    private bool IsAttacking;
    /// <summary>
    /// Hit counter within one attack, so each swing step lands at most once; the three-hit combo
    /// moves it 0 to 1 to 2 to 3.
    /// </summary>
    private int AttackNumber;
    /// <summary>
    /// Keeps the last chosen action between attacks; InflictDamage uses it to decide the range of
    /// the next pick.
    /// </summary>
    private int AttackGen;
    private float TargetDistance;

    private int KnockBackGen;

    /// <summary>
    /// True while a Shield collider is in contact; a swing that lands then sets
    /// ShieldManager.ShieldBlock and leaves SwingBox off.
    /// </summary>
    public bool HittingShield;

    public GameObject ItemSpawn;
    public GameObject IceSlowEffect;

    /// <summary>
    /// Base value, scaled by difficulty in Start; for example 800 becomes 400, 1600 or 3200 at
    /// levels 1, 2 and 3.
    /// </summary>
    public int EnemyHealth = 800;
    public int EnemyExp = 80;

    // Start is called before the first frame update
    void Start()
    {
      TheAgent = GetComponent<NavMeshAgent>();
      // Faces the target from the first frame, before the enemy is alert.
      transform.LookAt(TheDest.transform);

      // Integer arithmetic: an odd health value is rounded down when halved, so 801 gives 400; any
      // level other than 1, 2 or 3 keeps the base value.
      if(GlobalStats.DifficultyLvl == 1)
      {
        EnemyHealth = EnemyHealth / 2;
      }
      if(GlobalStats.DifficultyLvl == 2)
      {
        EnemyHealth = EnemyHealth * 2;
      }
      if(GlobalStats.DifficultyLvl == 3)
      {
        EnemyHealth = EnemyHealth * 4;
      }

      // Must follow the scaling, or the idle check in Update would read the difference as damage
      // and alert the enemy at once.
      HealthCheck = EnemyHealth;

    }

    // Update is called once per frame
    void Update()
    {
      // Straight-line distance, not path length, so walls between the enemy and the target do not
      // affect detection.
      TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

      if(!IsAlert)
      {
        if(!idleCk)
        {
          // DoIdleGen clears idleCk after 5 seconds, so a new random idle clip starts about every
          // 5 seconds while the enemy is not alert.
          StartCoroutine(DoIdleGen());
        }
        // Setting the destination to its own position keeps the agent in place while idle.
        TheAgent.SetDestination(transform.position);
        if(TheDistance < GlobalStats.EnemyDetectRange)
        {
          IsAlert = true;
        }
        if(HealthCheck != EnemyHealth)
        {
          IsAlert = true;
        }
      }

      // While the pause menu is open, the else branch below holds the agent in place, and no
      // attack is started.
      if(!PauseMenu1.PauseMenuActive && IsAlert)
      {
        if(!AttackTrigger && !IsAttacking && StatusCheck == 0)
        {
          // The 1 unit dead zone stops the agent pushing into the target's position once it is
          // there.
          if(TheDistance > 1f)
          {
            TheAgent.SetDestination(TheDest.transform.position);
          }
          if(FastEnemy == true)
          {
            TheEnemy.GetComponent<Animation>().Play("run2");
          }
          else
          {
            TheEnemy.GetComponent<Animation>().Play("walk1");
          }
        }

        // IsAttacking is set inside InflictDamage before its first yield, so only one attack
        // coroutine starts per trigger contact.
        if(AttackTrigger && !IsAttacking && StatusCheck == 0)
        {
          // AttackGen still holds the previous choice at this point, because InflictDamage picks
          // the new one after this check.
          if(AttackGen <= 4)
          {
            TheAgent.SetDestination(transform.position);
          }
          StartCoroutine(InflictDamage());
        }

      }
      else if(StatusCheck == 0)
      {
        TheAgent.SetDestination(transform.position);
      }

      // Only during a strafe; during normal attacks the enemy faces the target once at the end of
      // each attack.
      if(StatusCheck == 0 && turningEnemy == true)
      {
        transform.LookAt(TheDest.transform);
      }

      // Requires StatusCheck 0, so health reaching zero during a knockback is handled once
      // KnockBackDelay sets the state back to 0, about 0.5 seconds later.
      if(EnemyHealth <= 0 && StatusCheck == 0)
      {
        // Cancels any running attack, knockback, slow or idle coroutine, so none of them can move
        // the enemy or enable SwingBox after death.
        StopAllCoroutines();
        // Disabling the agent and the capsule stops movement and further hits from colliders that
        // need the capsule.
        TheAgent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;
        TheEnemy.GetComponent<Animation>().Stop("strafeleft");
        TheEnemy.GetComponent<Animation>().Stop("straferight");
        TheEnemy.GetComponent<Animation>().Stop("attack1");
        TheEnemy.GetComponent<Animation>().Stop("attack2");
        TheEnemy.GetComponent<Animation>().Stop("attack3");
        TheEnemy.GetComponent<Animation>().Stop("attack4");
        TheEnemy.GetComponent<Animation>().Stop("attack5");
        TheEnemy.GetComponent<Animation>().Stop("attack6");
        TheEnemy.GetComponent<Animation>().Stop("attack7");
        TheEnemy.GetComponent<Animation>().Stop("attack8");
        TheEnemy.GetComponent<Animation>().Stop("idle1");
        TheEnemy.GetComponent<Animation>().Stop("idle2");
        TheEnemy.GetComponent<Animation>().Stop("idle3");
        TheEnemy.GetComponent<Animation>().Stop("idle4");
        TheEnemy.GetComponent<Animation>().Stop("gethit1");
        TheEnemy.GetComponent<Animation>().Stop("gethit2");
        TheEnemy.GetComponent<Animation>().Stop("gethit3");
        TheEnemy.GetComponent<Animation>().Stop("run1");
        TheEnemy.GetComponent<Animation>().Stop("run2");
        TheEnemy.GetComponent<Animation>().Stop("walk1");
        TheEnemy.GetComponent<Animation>().Stop("walk2");
        TheEnemy.GetComponent<Animation>().Stop("rage");
        // The slow coroutine has just been cancelled, so the effect is hidden here or it would
        // stay visible on the corpse.
        IceSlowEffect.SetActive(false);
        SwingBox.SetActive(false);
        SkCollider.SetActive(false);
        if(DoDroppedWeapon == true)
        {
          WeaponDrop.SetActive(true);
          WeaponHeld.SetActive(false);
        }
        // Adds the reward to both the spirit bar and player experience.
        SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + EnemyExp;
        GlobalStats.Experience = GlobalStats.Experience + EnemyExp;
        GlobalStats.KillCount = GlobalStats.KillCount + 1;

        NorthPlainsManager.EnemyHardCt1 = NorthPlainsManager.EnemyHardCt1 + NorthPlainsHARDKill;
        NorthPlainsManager.EnemyUHardCt1 = NorthPlainsManager.EnemyUHardCt1 + NorthPlainsULTRAHARDKill;

        NorthRoadManager.EnemyHardCt1 = NorthRoadManager.EnemyHardCt1 + NorthRoadHARDKill;
        NorthRoadManager.EnemyUHardCt1 = NorthRoadManager.EnemyUHardCt1 + NorthRoadULTRAHARDKill;

        HinterlandsManager.EnemyHardCt1 = HinterlandsManager.EnemyHardCt1 + HinterlandsHARDKill;
        HinterlandsManager.EnemyUHardCt1 = HinterlandsManager.EnemyUHardCt1 + HinterlandsULTRAHARDKill;

        ForestManager.EnemyHardCt1 = ForestManager.EnemyHardCt1 + ForestHARDKill;
        ForestManager.EnemyUHardCt1 = ForestManager.EnemyUHardCt1 + ForestULTRAHARDKill;

        AshlandsManager.EnemyHardCt1 = AshlandsManager.EnemyHardCt1 + AshlandsHARDKill;
        AshlandsManager.EnemyUHardCt1 = AshlandsManager.EnemyUHardCt1 + AshlandsULTRAHARDKill;

        AbandonedCityManager.EnemyHardCt1 = AbandonedCityManager.EnemyHardCt1 + AbandonedCityHARDKill;
        AbandonedCityManager.EnemyUHardCt1 = AbandonedCityManager.EnemyUHardCt1 + AbandonedCityULTRAHARDKill;

        NekroGateManager.EnemyHardCt1 = NekroGateManager.EnemyHardCt1 + NekroGateHARDKill;
        NekroGateManager.EnemyUHardCt1 = NekroGateManager.EnemyUHardCt1 + NekroGateULTRAHARDKill;

        NekroInnerManager.EnemyHardCt1 = NekroInnerManager.EnemyHardCt1 + NekroInnerHARDKill;
        NekroInnerManager.EnemyUHardCt1 = NekroInnerManager.EnemyUHardCt1 + NekroInnerULTRAHARDKill;

        DITowerManager.EnemyHardCt1 = DITowerManager.EnemyHardCt1 + DITowerHARDKill;
        DITowerManager.EnemyUHardCt1 = DITowerManager.EnemyUHardCt1 + DITowerULTRAHARDKill;
        DITowerManager.EnemyCountD = DITowerManager.EnemyCountD + DITowerDungeon;

        PortalManager.EnemyCount = PortalManager.EnemyCount + PortalKill;

        // Activates the item spawn object as the loot drop for this enemy.
        ItemSpawn.SetActive(true);
        // Random.Range with ints excludes the upper bound, so this picks 1 to 4, one for each
        // death clip.
        DeathGen = Random.Range(1, 5);
        if(DeathGen == 1)
        {
          TheEnemy.GetComponent<Animation>().Play("death1");
          DeathFx1.Play();
        }
        if(DeathGen == 2)
        {
          TheEnemy.GetComponent<Animation>().Play("death2");
          DeathFx2.Play();
        }
        if(DeathGen == 3)
        {
          TheEnemy.GetComponent<Animation>().Play("death3");
          DeathFx3.Play();
        }
        if(DeathGen == 4)
        {
          TheEnemy.GetComponent<Animation>().Play("death4");
          DeathFx2.Play();
        }
        // Marking the enemy dead makes this block run once and blocks every StatusCheck 0 path
        // from then on.
        StatusCheck = 9;
      }

    }

    /// <summary>
    /// Applies bash damage; while alive it cancels the current attack and the attack trigger, flags
    /// the impact through Swing1HSword.BashImpactCk and starts the knockback stun.
    /// </summary>
    private void BashEnemy(int KnockBackDamage)
    {
      EnemyHealth = EnemyHealth - KnockBackDamage;
      // Damage is applied even after death, but the stun and impact feedback are skipped.
      if(StatusCheck != 9)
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
      // Only while not attacking and not stunned or dead, so entering the area mid-swing does not
      // queue a second attack.
      if(other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
      {
        AttackTrigger = true;
      }

      // Knockback and dash hits both deal GlobalStats.KnockbackBonus and stun the enemy; they
      // differ only in the sound set.
      if(other.gameObject.tag == "KnockbackArea")
      {
        //====================
        parryGen = Random.Range(1, 5);
        // One of four parry sounds, chosen from the 1 to 4 range above.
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
        //====================
        EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
        // StopAllCoroutines here also cancels the ice slow and idle timers, so KnockBackDelay ends
        // any slow that was active.
        if(StatusCheck != 9)
        {
          StopAllCoroutines();
          AttackNumber = 0;
          IsAttacking = false;
          StartCoroutine(KnockBackDelay());
        }
      }

      if(other.gameObject.tag == "Dash")
      {
        //====================
        parryGen = Random.Range(1, 5);
        if(parryGen == 1)
        {
          ImpactEnemy1.Play();
        }
        if(parryGen == 2)
        {
          ImpactEnemy2.Play();
        }
        if(parryGen == 3)
        {
          ImpactEnemy3.Play();
        }
        if(parryGen == 4)
        {
          ImpactEnemy4.Play();
        }
        //====================
        EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
        // Same cancel-and-stun sequence as the knockback branch; AttackTrigger stays set, so an
        // attack can start again once the stun ends.
        if(StatusCheck != 9)
        {
          StopAllCoroutines();
          AttackNumber = 0;
          IsAttacking = false;
          StartCoroutine(KnockBackDelay());
        }
      }

      if(other.gameObject.tag == "PlayerWeaponDamage")
      {
        // With character 6 holding weapon 1, each weapon hit has a 1 in 4 chance (Random.Range(1,
        // 5) returns 1 to 4) to heal the player by MagicDamage.
        if(CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1 && Random.Range(1, 5) == 1)
        {
          GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;
        }
        StartCoroutine(SlashHitPlay());
        HitParticle.Play();
        EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
      }
      if(other.gameObject.tag == "BoltDamage")
      {
        StartCoroutine(ImpactHitPlay());
        HitParticle.Play();
        EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
      }
      if(other.gameObject.tag == "MagicBall")
      {
        SkMagicHit.Play();
        // Fixed damage of 20, not scaled by player stats.
        EnemyHealth = EnemyHealth - 20;
      }
      if(other.gameObject.tag == "MagicBallP")
      {
        SkMagicHit.Play();
        // With weapon 4 this projectile uses weapon base damage; otherwise it uses MagicDamage.
        if(WeaponSwap.WeaponEquip == 4)
        {
          EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
        }
        else
        {
          EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
        }

      }
      if(other.gameObject.tag == "GhostMagicBall")
      {
        SkMagicHit.Play();
        EnemyHealth = EnemyHealth - GhostMagic.GhostMagicDmg;
      }
      if(other.gameObject.tag == "Explosion")
      {
        // With weapon 3 an explosion uses the crossbow's explosion damage. Any other explosion
        // deals MagicDamage + 10.
        if(WeaponSwap.WeaponEquip == 3)
        {
          StartCoroutine(ImpactHitPlay());
          EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
        }
        else
        {
          // For example, MagicDamage 30 gives 40 damage.
          int TheDamage = GlobalStats.MagicDamage + 10;
          EnemyHealth = EnemyHealth - TheDamage;
        }
      }
      if(other.gameObject.tag == "Fireball")
      {
        FireDamage.pitch = Random.Range(0.95f, 1f);
        FireDamage.Play();
        FFParticle.Play();
        StartCoroutine(ImpactHitPlay());
        // Weapon 5 uses the sword's fireball damage; any other weapon uses MagicDamage.
        if(WeaponSwap.WeaponEquip == 5)
        {
          EnemyHealth = EnemyHealth - SwingSword.FireballDamage;
        }
        else
        {
          EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
        }

      }
      if(other.gameObject.tag == "Axe")
      {
        HitParticle.Play();
        StartCoroutine(ImpactHitPlay());
        EnemyHealth = EnemyHealth - ThrowAxe.BaseDamage;
      }
      if(other.gameObject.tag == "IceMagic")
      {
        HitParticle.Play();
        StartCoroutine(ImpactHitPlay());
        IceDamage.pitch = Random.Range(0.95f, 1f);
        IceDamage.Play();
        // For example, MagicDamage 30 gives 35 damage; the slow starts after the damage.
        int TheDamage = GlobalStats.MagicDamage + 5;
        EnemyHealth = EnemyHealth - TheDamage;
        // Each hit starts its own 10 second timer, and the first one to finish restores speed and
        // hides the effect, so a second hit does not lengthen the slow.
        StartCoroutine(SlowDownEnemyOnce());
      }
      if(other.gameObject.tag == "MagicSwordP")
      {
        SkMagicSwordHit.pitch = Random.Range(0.95f, 1f);
        SkMagicSwordHit.Play();
        MSParticle.Play();
        EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
      }

      if(other.gameObject.tag == "TobiasWeapon")
      {
        //====================
        if(Random.Range(1, 101) <= 25)
        {
          IceDamage.pitch = Random.Range(0.95f, 1f);
          IceDamage.Play();
          StartCoroutine(SlowDownEnemyOnce());
        }
      }
    }

    void OnTriggerStay(Collider other)
    {
      // Repeats the enter check every physics step, so an enemy still inside the area after a stun
      // or an attack gets its trigger back.
      if(other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
      {
        AttackTrigger = true;
      }

      // HitShieldCheck clears the flag after 0.5 seconds, and the flag is set again on the next
      // stay call, so it stays true only while the shield keeps touching.
      if(other.gameObject.tag == "Shield" && !HittingShield)
      {
        StartCoroutine(HitShieldCheck());
        HittingShield = true;
      }
    }
    private void OnTriggerExit(Collider other)
    {
      if(other.gameObject.tag == "PlayerArea")
      {
        // Leaving the area does not cancel an attack already running; it only stops a new one from
        // starting.
        AttackTrigger = false;
      }
      if(other.gameObject.tag == "Shield")
      {
        HittingShield = false;
      }
    }

    /// <summary>
    /// Runs one randomly chosen action to its end: a single swing (1 or 2), a three-hit combo (3),
    /// a left or right strafe (4, 5) or a rage (6). Each branch ends by clearing IsAttacking, which
    /// lets Update start the next action.
    /// </summary>
    IEnumerator InflictDamage()
    {
      // If a stun or death began before this coroutine started, it does nothing and IsAttacking
      // stays false.
      if(StatusCheck == 0)
      {
        IsAttacking = true;
        TheEnemy.GetComponent<Animation>().Stop("strafeleft");
        TheEnemy.GetComponent<Animation>().Stop("straferight");
        TheEnemy.GetComponent<Animation>().Stop("attack1");
        TheEnemy.GetComponent<Animation>().Stop("attack2");
        TheEnemy.GetComponent<Animation>().Stop("attack3");
        TheEnemy.GetComponent<Animation>().Stop("attack4");
        TheEnemy.GetComponent<Animation>().Stop("attack5");
        TheEnemy.GetComponent<Animation>().Stop("attack6");
        TheEnemy.GetComponent<Animation>().Stop("attack7");
        TheEnemy.GetComponent<Animation>().Stop("attack8");
        TheEnemy.GetComponent<Animation>().Stop("idle1");
        TheEnemy.GetComponent<Animation>().Stop("idle2");
        TheEnemy.GetComponent<Animation>().Stop("idle3");
        TheEnemy.GetComponent<Animation>().Stop("idle4");
        TheEnemy.GetComponent<Animation>().Stop("gethit1");
        TheEnemy.GetComponent<Animation>().Stop("gethit2");
        TheEnemy.GetComponent<Animation>().Stop("gethit3");
        TheEnemy.GetComponent<Animation>().Stop("run1");
        TheEnemy.GetComponent<Animation>().Stop("run2");
        TheEnemy.GetComponent<Animation>().Stop("walk1");
        TheEnemy.GetComponent<Animation>().Stop("walk2");
        TheEnemy.GetComponent<Animation>().Stop("rage");
        // After a melee swing, or on the first attack when AttackGen is 0, any of the six actions
        // can follow; after a strafe or rage only melee choices 1 to 3 can follow, so the enemy
        // never strafes or rages twice in a row.
        if(AttackGen <= 3)
        {
          AttackGen = Random.Range(1, 7);
        }
        else
        {
          AttackGen = Random.Range(1, 4);
        }

        if(AttackGen == 1)
        {
          if(FastEnemy == true)
          {
            TheEnemy.GetComponent<Animation>().Play("attack4");
          }
          else
          {
            TheEnemy.GetComponent<Animation>().Play("attack2");
          }
          // Wind-up delay so the hit matches the swing animation before the damage box turns on.
          yield return new WaitForSeconds(0.5f);
          SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
          SkSwordSwipe.Play();
          if(!GlobalHealth.PlayerDied)
          {
            if(AttackNumber == 0)
            {
              // A knockback cancels this coroutine outright, so this check only matters if the
              // state changes without a StopAllCoroutines call.
              if(StatusCheck == 0)
              {
                yield return new WaitForSeconds(0.2f);
                if(HittingShield == true)
                {
                  ShieldManager.ShieldBlock = true;
                }
                else
                {
                  // SwingBox's collider is what damages the player, and it is enabled for 0.1
                  // seconds only; the total for this attack is about 0.5 + 0.2 + 0.1 + 0.5 = 1.3
                  // seconds.
                  SwingBox.GetComponent<BoxCollider>().enabled = true;
                  yield return new WaitForSeconds(0.1f);
                  SwingBox.GetComponent<BoxCollider>().enabled = false;
                }
              }
              AttackNumber = 1;
            }
            // Recovery time before the enemy turns to the target and can attack again.
            yield return new WaitForSeconds(0.5f);
          }

          transform.LookAt(TheDest.transform);
          AttackNumber = 0;
          IsAttacking = false;
        }

        if(AttackGen == 2)
        {
          if(FastEnemy == true)
          {
            TheEnemy.GetComponent<Animation>().Play("attack6");
          }
          else
          {
            TheEnemy.GetComponent<Animation>().Play("attack3");
          }
          // Longer wind-up than choice 1; the total is about 0.8 + 0.2 + 0.1 + 0.7 = 1.8 seconds
          // when the swing is not blocked.
          yield return new WaitForSeconds(0.8f);
          SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
          SkSwordSwipe.Play();
          if(!GlobalHealth.PlayerDied)
          {
            if(AttackNumber == 0)
            {
              if(StatusCheck == 0)
              {
                yield return new WaitForSeconds(0.2f);
                if(HittingShield == true)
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
            yield return new WaitForSeconds(0.7f);
          }

          transform.LookAt(TheDest.transform);
          AttackNumber = 0;
          IsAttacking = false;
        }

        if(AttackGen == 3)
        {
          // Three-hit combo: each later hit lands only if the previous one did, tracked by
          // AttackNumber going 1, 2, 3.
          TheEnemy.GetComponent<Animation>().Play("attack8");
          yield return new WaitForSeconds(0.8f);
          SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
          SkSwordSwipe.Play();
          if(!GlobalHealth.PlayerDied)
          {
            if(AttackNumber == 0)
            {
              if(StatusCheck == 0)
              {
                yield return new WaitForSeconds(0.2f);
                if(HittingShield == true)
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
            yield return new WaitForSeconds(0.4f);
            SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
            SkSwordSwipe.Play();
            // AttackNumber is still 1 here unless something reset it, so this check chains the
            // second hit onto the first.
            if(!GlobalHealth.PlayerDied && AttackNumber == 1)
            {
              if(StatusCheck == 0)
              {
                yield return new WaitForSeconds(0.2f);
                if(HittingShield == true)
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
              if(StatusCheck == 0)
              {
                AttackNumber = 2;
              }
            }
            yield return new WaitForSeconds(0.7f);
            SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
            SkSwordSwipe.Play();
            if(!GlobalHealth.PlayerDied && AttackNumber == 2)
            {
              if(StatusCheck == 0)
              {
                yield return new WaitForSeconds(0.2f);
                if(HittingShield == true)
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
              if(StatusCheck == 0)
              {
                AttackNumber = 3;
              }
            }
          }
          // Runs even if the player died, so the combo always ends with this 1.2 second recovery;
          // the full unblocked combo lasts about 4.0 seconds.
          yield return new WaitForSeconds(1.2f);

          transform.LookAt(TheDest.transform);
          AttackNumber = 0;
          IsAttacking = false;
        }

        if(AttackGen == 4)
        {
          turningEnemy = true;
          TheEnemy.GetComponent<Animation>().Play("strafeleft");
          // Moves toward the GoLeft point for 1.2 seconds while Update keeps the enemy facing
          // TheDest.
          TheAgent.SetDestination(GoLeft.transform.position);
          yield return new WaitForSeconds(1.2f);
          AttackNumber = 0;
          turningEnemy = false;
          IsAttacking = false;
        }
        if(AttackGen == 5)
        {
          turningEnemy = true;
          TheEnemy.GetComponent<Animation>().Play("straferight");
          TheAgent.SetDestination(GoRight.transform.position);
          yield return new WaitForSeconds(1.2f);
          AttackNumber = 0;
          turningEnemy = false;
          IsAttacking = false;
        }
        if(AttackGen == 6)
        {
          RageFx.Play();
          TheEnemy.GetComponent<Animation>().Play("rage");
          // The rage clip is not interrupted by a new attack for 2.25 seconds; only a knockback or
          // death ends it early.
          yield return new WaitForSeconds(2.25f);
          AttackNumber = 0;
          IsAttacking = false;
        }
      }
    }

    /// <summary>
    /// Stun after a hit: state 5 blocks movement, attacks and the death step in Update, and after
    /// 0.5 seconds the state goes back to 0 unless the enemy has been marked dead.
    /// </summary>
    IEnumerator KnockBackDelay()
    {

      StatusCheck = 5;
      // A swing cancelled while its 0.1 second window was open would otherwise leave the damage
      // box enabled.
      SwingBox.GetComponent<BoxCollider>().enabled = false;
      if(IceSlowEffect.activeSelf)
      {
        IceSlowEffect.SetActive(false);
        // The caller has already cancelled the slow coroutine, so speed is restored here or the
        // enemy would stay at 0.5.
        GetComponent<NavMeshAgent>().speed = FastEnemy ? 6 : 2;
      }
      TheEnemy.GetComponent<Animation>().Stop("strafeleft");
      TheEnemy.GetComponent<Animation>().Stop("straferight");
      TheEnemy.GetComponent<Animation>().Stop("attack1");
      TheEnemy.GetComponent<Animation>().Stop("attack2");
      TheEnemy.GetComponent<Animation>().Stop("attack3");
      TheEnemy.GetComponent<Animation>().Stop("attack4");
      TheEnemy.GetComponent<Animation>().Stop("attack5");
      TheEnemy.GetComponent<Animation>().Stop("attack6");
      TheEnemy.GetComponent<Animation>().Stop("attack7");
      TheEnemy.GetComponent<Animation>().Stop("attack8");
      TheEnemy.GetComponent<Animation>().Stop("idle1");
      TheEnemy.GetComponent<Animation>().Stop("idle2");
      TheEnemy.GetComponent<Animation>().Stop("idle3");
      TheEnemy.GetComponent<Animation>().Stop("idle4");
      TheEnemy.GetComponent<Animation>().Stop("gethit1");
      TheEnemy.GetComponent<Animation>().Stop("gethit2");
      TheEnemy.GetComponent<Animation>().Stop("gethit3");
      TheEnemy.GetComponent<Animation>().Stop("run1");
      TheEnemy.GetComponent<Animation>().Stop("run2");
      TheEnemy.GetComponent<Animation>().Stop("walk1");
      TheEnemy.GetComponent<Animation>().Stop("walk2");
      TheEnemy.GetComponent<Animation>().Stop("rage");

      // Picks 1 to 3, one for each get-hit clip.
      KnockBackGen = Random.Range(1, 4);
      if(KnockBackGen == 1)
      {
        TheEnemy.GetComponent<Animation>().Play("gethit1");
      }
      if(KnockBackGen == 2)
      {
        TheEnemy.GetComponent<Animation>().Play("gethit2");
      }
      if(KnockBackGen == 3)
      {
        TheEnemy.GetComponent<Animation>().Play("gethit3");
      }
      yield return new WaitForSeconds(0.5f);
      if(StatusCheck != 9)
      {
        StatusCheck = 0;
      }
    }

    /// <summary>
    /// Slows the agent to 0.5 for 10 seconds, then sets speed back to 6 or 2 depending on FastEnemy
    /// rather than to any earlier value.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
      IceSlowEffect.SetActive(true);
      GetComponent<NavMeshAgent>().speed = 0.5f;
      yield return new WaitForSeconds(10);
      IceSlowEffect.SetActive(false);
      if(FastEnemy == true)
      {
        GetComponent<NavMeshAgent>().speed = 6;
      }
      else
      {
        GetComponent<NavMeshAgent>().speed = 2;
      }

    }

    IEnumerator HitShieldCheck()
    {
      yield return new WaitForSeconds(0.5f);
      HittingShield = false;
    }

    /// <summary>
    /// Plays one random idle clip out of four, then holds idleCk for 5 seconds so Update does not
    /// restart it every frame.
    /// </summary>
    IEnumerator DoIdleGen()
    {
      idleCk = true;
      idleGen = Random.Range(1, 5);
      if(idleGen == 1)
      {
        TheEnemy.GetComponent<Animation>().Play("idle1");
      }
      if(idleGen == 2)
      {
        TheEnemy.GetComponent<Animation>().Play("idle2");
      }
      if(idleGen == 3)
      {
        TheEnemy.GetComponent<Animation>().Play("idle3");
      }
      if(idleGen == 4)
      {
        TheEnemy.GetComponent<Animation>().Play("idle4");
      }
      yield return new WaitForSeconds(5);
      idleCk = false;
    }
    //=================================
    IEnumerator ImpactHitPlay()
    {
      // Picks 1 to 6, so each of the six impact sounds is equally likely; the sound plays at
      // StartCoroutine, before the single yield.
      DamSoundGen = Random.Range(1, 7);
      if(DamSoundGen == 1)
      {
        ImpactEnemy1.Play();
      }
      if(DamSoundGen == 2)
      {
        ImpactEnemy2.Play();
      }
      if(DamSoundGen == 3)
      {
        ImpactEnemy3.Play();
      }
      if(DamSoundGen == 4)
      {
        ImpactEnemy4.Play();
      }
      if(DamSoundGen == 5)
      {
        ImpactEnemy5.Play();
      }
      if(DamSoundGen == 6)
      {
        ImpactEnemy6.Play();
      }
      yield return null;
    }

    IEnumerator SlashHitPlay()
    {
      // Same selection as ImpactHitPlay, using the six slash sounds that weapon hits use.
      DamSoundGen = Random.Range(1, 7);
      if(DamSoundGen == 1)
      {
        SlashEnemy1.Play();
      }
      if(DamSoundGen == 2)
      {
        SlashEnemy2.Play();
      }
      if(DamSoundGen == 3)
      {
        SlashEnemy3.Play();
      }
      if(DamSoundGen == 4)
      {
        SlashEnemy4.Play();
      }
      if(DamSoundGen == 5)
      {
        SlashEnemy5.Play();
      }
      if(DamSoundGen == 6)
      {
        SlashEnemy6.Play();
      }
      yield return null;
    }

    //=================================
}
