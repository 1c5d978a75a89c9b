/*
 * Controls an enemy that stays put until hit, or until a shared door flag is set, and then flees.
 * When it flees it plays its run animation, shows a warning line and steers its NavMeshAgent
 * toward TheDest; coming within 1 unit plays the portal sound and hides the whole enemy holder.
 * Trigger collisions subtract damage by tag and may start a short stagger or a ten-second ice
 * slow, both of which change agent speed. When health reaches zero while no stagger is running,
 * Update runs the one-time defeat step: quest and save flags, rewards, a Steam achievement and
 * delayed item drops.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using Steamworks;
using TMPro;

public class NecroInfAI : MonoBehaviour
{
    public GameObject TheDest;
    public GameObject TheEnemyHolder;
    public bool RunToPortal;
    [SerializeField]
    private ParticleSystem HitParticle;

    [SerializeField]
    private ParticleSystem MSParticle;

    [SerializeField]
    private ParticleSystem FFParticle;
    /// <summary>
    /// Distance to TheDest, recomputed every frame; a value under 1 counts as arriving.
    /// </summary>
    private float TheDistance;
    public int EnemyHealth = 500;
    /// <summary>
    /// Health after difficulty scaling; the first hit that changes EnemyHealth from this value
    /// makes the enemy flee.
    /// </summary>
    private int HealthCheck;
    /// <summary>
    /// 0 normally, 5 during a stagger and 9 once defeated; the defeat step needs 0, so a lethal hit
    /// during a stagger takes effect only when the stagger ends.
    /// </summary>
    private int StatusCheck;
    private float acceleration;
    private int deathGen;
    private int deathSoundGen;
    private bool movingLocations;
    public float EnemyRngSpeed = 7f;
    private int parryGen;
    public AudioSource PortalEnter;
    public AudioSource ParryImpact1;
    public AudioSource ParryImpact2;
    public AudioSource ParryImpact3;
    public AudioSource ParryImpact4;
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
    public AudioSource EnemyDie1;
    public AudioSource EnemyDie2;
    public AudioSource EnemyDie3;
    private int hitSoundGen;
    public AudioSource EnemyMagicHit;
    public AudioSource EnemyMagicSwordHit;
    public AudioSource FireDamage;
    public AudioSource IceDamage;
    public GameObject TheEnemy;
    public GameObject EnemyCollider;
    public GameObject TheLight;
    public Transform EnemyRngSpawnPoint;
    public GameObject EnemyRngPrefab;
    private bool IsAlert;
    private NavMeshAgent TheAgent;
    private int AttackGen;
    private int KnockBackGen;
    /// <summary>
    /// Handle of the running stagger, so a new knockback can stop it before starting another.
    /// </summary>
    private Coroutine KnockBackRoutine;
    public GameObject ItemSpawn;
    public GameObject ItemSpawn2;
    public GameObject IceSlowEffect;
    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    void Start()
    {

        // If the door was already opened, the enemy holder is hidden from the start.
        if (DIUpperTowerManager.DoorOpen == true)
        {
            TheEnemyHolder.SetActive(false);
        }

        TheAgent = GetComponent<NavMeshAgent>();

        // Difficulty 1 halves the 500 default to 250, 2 doubles it to 1000, and 3 makes it 2000;
        // other levels keep the base value.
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

    void Update()
    {
        TheDistance = Vector3.Distance(this.transform.position, TheDest.transform.position);

        // Arriving before defeat plays the portal sound and hides the holder; once StatusCheck is
        // 9 this no longer happens.
        if (TheDistance < 1 && StatusCheck != 9)
        {
            PortalEnter.Play();
            TheEnemyHolder.SetActive(false);
        }

        // The door being opened elsewhere also sends the enemy running, with no hit needed.
        if (RunToPortal == false && DIUpperTowerManager.DoorOpen == true)
        {
            TheEnemy.GetComponent<Animator>().SetTrigger("RunTrig1");
            StartCoroutine(DoRunAwayMessage());
            RunToPortal = true;
        }

        // Until the enemy flees, the first damage starts the flight and opens the door; after that
        // the agent is steered toward TheDest every frame until defeat.
        if (RunToPortal == false)
        {
            if (HealthCheck != EnemyHealth)
            {
                TheEnemy.GetComponent<Animator>().SetTrigger("RunTrig1");
                StartCoroutine(DoRunAwayMessage());
                DIUpperTowerManager.DoorOpen = true;
                RunToPortal = true;
            }
        }
        else
        {
            if (StatusCheck != 9)
            {
                TheAgent.SetDestination(TheDest.transform.position);
            }
        }

        //WHEN DEFEATED

        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            // StopAllCoroutines also ends the run-away message, stagger and slow, so the dialogue
            // box is hidden here and the item-drop coroutine is started only afterward, where it
            // is not cancelled.
            StopAllCoroutines();
            QuestManager.MainQuest = 50;
            DialogueManager.StoryPoint = 50;
            DialogueBox.SetActive(false);
            GlobalStats.DefeatedDI = true;
	    PlayerPrefs.SetInt("SSDefeatedDI", 1);
            TheLight.SetActive(false);
            GetComponent<NavMeshAgent>().enabled = false;
            TheAgent.enabled = false;
            TheEnemy.GetComponent<Animator>().SetTrigger("Death1");
            EnemyDie1.Play();
            IceSlowEffect.SetActive(false);
            EnemyCollider.SetActive(false);
            // Rewards are 1000 spirit and 1000 experience, plus one kill.
            SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + 1000;
            GlobalStats.Experience = GlobalStats.Experience + 1000;
            GlobalStats.KillCount++;
            StatusCheck = 9;
            // The achievement is set and stored only when the Steam client is initialized.
            if (SteamManager.Initialized)
            {
                SteamUserStats.SetAchievement("NECROSLAYER_IMMORTAL");
                bool success = SteamUserStats.StoreStats();
            }
            StartCoroutine(DeathofNecro());
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Plays one of four parry sounds (the upper bound is excluded), then applies
        // KnockbackBonus as damage and starts a fresh stagger unless the enemy is already
        // defeated.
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
                // Only an earlier stagger is stopped, so a running ice slow or dialogue still ends
                // on time; the stagger sets the speed again.
                if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
                KnockBackRoutine = StartCoroutine(KnockBackDelay());
            }
        }

        // Each tag is checked in turn and subtracts its own damage, sometimes with a sound or
        // particle.
        if (other.gameObject.tag == "PlayerWeaponDamage")
        {
            // Character 6 with weapon 1 has a 1 in 4 chance on each melee hit to heal the player
            // by the magic damage value.
            if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
                if (Random.Range(1, 5) == 1)
                {
                    GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;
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

        // Fixed damage of 20, whatever the player's stats.
        if (other.gameObject.tag == "MagicBall")
        {
            EnemyMagicHit.Play();
            EnemyHealth = EnemyHealth - 20;
        }

        if (other.gameObject.tag == "MagicBallP")
        {
            EnemyMagicHit.Play();
            // With weapon 4 this projectile uses weapon damage; otherwise it uses magic damage.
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
            EnemyMagicHit.Play();
            EnemyHealth = EnemyHealth - GhostMagic.GhostMagicDmg;
        }

        if (other.gameObject.tag == "Explosion")
        {
            // Explosions from weapon 3 use the crossbow's explosion damage and an impact sound.
            if (WeaponSwap.WeaponEquip == 3)
            {
                StartCoroutine(ImpactHitPlay());
                EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
            }
            else
            {
                // Explosions not caused by weapon 3 deal magic damage plus 10, for example 30 with
                // magic damage 20.
                int MagicExplo = GlobalStats.MagicDamage + 10;
                EnemyHealth = EnemyHealth - MagicExplo;
            }
        }

        if (other.gameObject.tag == "Fireball")
        {
            // The pitch is randomized between 0.95 and 1 on each hit; weapon 5 then uses the
            // sword's fireball damage, and any other source uses magic damage.
            FireDamage.pitch = Random.Range(0.95f, 1);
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
            IceDamage.pitch = Random.Range(0.95f, 1);
            IceDamage.Play();
            // Ice deals magic damage plus 5 (25 with magic damage 20) and starts a slow.
            int MagicIce = GlobalStats.MagicDamage + 5;
            EnemyHealth = EnemyHealth - MagicIce;
            StartCoroutine(SlowDownEnemyOnce());
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
            EnemyMagicSwordHit.pitch = Random.Range(0.95f, 1);
            EnemyMagicSwordHit.Play();
            MSParticle.Play();
            EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
        }

        if (other.gameObject.tag == "TobiasWeapon")
        {
            // Random.Range(1, 101) gives 1 to 100, so this is a 25% chance to slow; this tag deals
            // no damage.
            if (Random.Range(1, 101) <= 25)
            {
                IceDamage.pitch = Random.Range(0.95f, 1);
                IceDamage.Play();
                StartCoroutine(SlowDownEnemyOnce());
            }
        }

    }

    /// <summary>
    /// Subtracts the given damage and, unless the enemy is defeated, restarts the stagger and sets
    /// the sword's bash-impact flag.
    /// </summary>
    private void BashEnemy(int KnockBackDamage)
    {
        EnemyHealth = EnemyHealth - KnockBackDamage;
        if (StatusCheck != 9)
        {
            if (KnockBackRoutine != null) StopCoroutine(KnockBackRoutine);
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            KnockBackRoutine = StartCoroutine(KnockBackDelay());
        }
    }

    /// <summary>
    /// The stagger sets speed 1 for half a second, then 10. StatusCheck returns to 0 only if defeat
    /// has not set it to 9 in the meantime, and while it is 5 the defeat step waits.
    /// </summary>
    private IEnumerator KnockBackDelay()
    {
        StatusCheck = 5;
        GetComponent<NavMeshAgent>().speed = 1;
        yield return new WaitForSeconds(0.5f);
        GetComponent<NavMeshAgent>().speed = 10;
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }
    }

    /// <summary>
    /// Each ice hit starts its own slow, so the first one to finish restores speed 10 and hides the
    /// effect even if a later one is still running.
    /// </summary>
    private IEnumerator SlowDownEnemyOnce()
    {
        IceSlowEffect.SetActive(true);
        GetComponent<NavMeshAgent>().speed = 3;
        yield return new WaitForSeconds(10);
        IceSlowEffect.SetActive(false);
        GetComponent<NavMeshAgent>().speed = 10;
    }

    /// <summary>
    /// Item drops appear 2 s after death.
    /// </summary>
    private IEnumerator DeathofNecro()
    {
        yield return new WaitForSeconds(2);
        ItemSpawn.SetActive(true);
        ItemSpawn2.SetActive(true);
    }

    /// <summary>
    /// Sets the main quest to 43 and shows the warning for 5 s.
    /// </summary>
    private IEnumerator DoRunAwayMessage()
    {
        QuestManager.MainQuest = 43;
        DialogueNameText.text = ("Dark Immortal");
        DialogueText.text = ("No! Stop! Get away from me!");
        DialogueBox.SetActive(true);
        yield return new WaitForSeconds(5);
        DialogueBox.SetActive(false);
    }

    /// <summary>
    /// Picks one of six impact sounds at random (1 to 6); the sound starts in the same frame the
    /// coroutine is started, and the single yield only ends it one frame later.
    /// </summary>
    private IEnumerator ImpactHitPlay()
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
    /// Works the same way as the impact picker, but plays slash sounds for melee hits.
    /// </summary>
    private IEnumerator SlashHitPlay()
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
