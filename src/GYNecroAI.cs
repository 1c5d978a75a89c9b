/*
 * Runs a ranged enemy that keeps a distance band from TheDest, casts a projectile on a loop once
 * alerted, loses health to tagged trigger colliders and dies through a timed explosion sequence.
 * Each frame Update measures the distance, latches the alert flag, steers the NavMeshAgent and
 * starts InflictDamage. OnTriggerEnter and BashEnemy only lower EnemyHealth and may start a
 * knockback, so Update notices death on a later frame. StatusCheck is the shared state: 0 ready, 5
 * during knockback, 9 once dead, while 8, which nothing in this class assigns, halts turning and
 * movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.Rendering.PostProcessing;using UnityEngine.SceneManagement;
public class GYNecroAI : MonoBehaviour
{
	public GameObject TheDest;
	public int EnemyHealth = 300;
	[SerializeField] private ParticleSystem HitParticle;
	[SerializeField] private ParticleSystem MSParticle;
	[SerializeField] private ParticleSystem FFParticle;
	public float TheDistance;
	/// <summary>
	/// Health right after difficulty scaling; any later difference tells Update the enemy was hit,
	/// which alerts it even outside detection range.
	/// </summary>
	private int HealthCheck;
	private int StatusCheck;
	private float acceleration;
	private int DeathGen;
	private int DamSoundGen;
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
	public AudioSource SkMagicHit;
	public AudioSource SkMagicSwordHit;
	public AudioSource NcRoar;
	public AudioSource MagicExplode;
	public AudioSource FireDamage;
	public AudioSource IceDamage;
	public GameObject TheEnemy;
	public GameObject DeadNecroParts;
	public GameObject SkCollider;
	public GameObject TheLight;
    public Transform SkRngSpawnPoint;
	public GameObject SkRngPrefab;
	/// <summary>
	/// Latches true and is never reset, so once alerted the enemy stays alerted.
	/// </summary>
	private bool IsAlert;
	private float SkRngSpeed = 8f;
    NavMeshAgent TheAgent;
	/// <summary>
	/// Guards Update so only one InflictDamage cycle runs at a time.
	/// </summary>
	bool IsAttacking;
	private int AttackGen;
	private int KnockBackGen;
	public GameObject ItemSpawn;
	public GameObject TheFlames;
	public GameObject ExplodeBig;
	public GameObject IceSlowEffect;
    // Start is called before the first frame update
    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
		// With the default 300, level 1 gives 150, level 2 gives 600 and level 3 gives 1200; any
		// other level keeps 300.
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

		// Must follow the scaling, or Update would see a mismatch on the first frame and alert at
		// once.
		HealthCheck = EnemyHealth;
    }

    // Update is called once per frame
    void Update()
    {
		TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);
				if (IsAlert == false)
		{
			if (TheDistance < GlobalStats.EnemyDetectRange)
			{
				IsAlert = true;
			}

			if (HealthCheck != EnemyHealth)
			{
				IsAlert = true;
			}
		}
		if (StatusCheck < 8)
		{
		transform.LookAt(TheDest.transform);
		}
		// Closer than 5 units, the destination is the target's position mirrored through this
		// enemy: a target 3 units east sends it to a point 3 units west. Between 5 and 30 units no
		// new destination is set, so the agent keeps its previous one.
		if (TheDistance < 5 && StatusCheck < 8)
		{
			Vector3 dirToPlayer = transform.position - TheDest.transform.position;
			Vector3 newPos = transform.position + dirToPlayer;
			TheAgent.SetDestination(newPos);
		}
		else if (TheDistance > 30 && StatusCheck < 8 && IsAlert == true)
		{
			TheAgent.SetDestination(TheDest.transform.position);
		}
		else if (StatusCheck == 8)
		{
			TheAgent.SetDestination(transform.position);
		}

		if (PauseMenu1.PauseMenuActive == false)
		{
			// An unalerted enemy idles and holds position, overriding any destination chosen
			// above.
			if (IsAlert == false)
			{
			    TheEnemy.GetComponent<Animation>().Play("idle1");
				TheAgent.SetDestination(transform.position);
			}

			else if (IsAttacking == false && StatusCheck == 0)
			{
				StartCoroutine(InflictDamage());
			}
		}

		else if (StatusCheck == 0)
		{
			TheAgent.SetDestination(transform.position);
		}

		// Setting StatusCheck to 9 at the end makes this block run once and stops later hits from
		// starting knockbacks.
		if (EnemyHealth <= 0 && StatusCheck == 0)
		{
			// Cancels any pending cast, knockback or slow, which is why the ice effect and flames
			// are switched off by hand here.
			StopAllCoroutines();
			TheLight.SetActive(false);
			TheAgent.enabled = false;
			GetComponent<CapsuleCollider>().enabled = false;
			GetComponent<NavMeshAgent>().enabled = false;
			TheEnemy.GetComponent<Animation>().Stop("atack1");
			TheEnemy.GetComponent<Animation>().Stop("atack2");
			TheEnemy.GetComponent<Animation>().Stop("spellcast1");
			TheEnemy.GetComponent<Animation>().Stop("gethit");
			SkCollider.SetActive(false);
			IceSlowEffect.SetActive(false);
			TheFlames.SetActive(false);
			TheEnemy.GetComponent<Animation>().Play("roar");
			SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + 40f;
			GlobalStats.Experience = GlobalStats.Experience + 40;
			GlobalStats.KillCount = GlobalStats.KillCount + 1;
			GraveyardManager.NecroDeath1 = true;
			StartCoroutine(KillNecroExplode());
			StatusCheck = 9;
		}
    }

	void OnTriggerEnter(Collider other)
	{
				if (other.gameObject.tag == "KnockbackArea")
		{
			// Random.Range with ints excludes the upper bound, so this picks 1 to 4, one per parry
			// sound.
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
			// Cancelling the cast resets IsAttacking so a fresh cast can start once the knockback
			// returns StatusCheck to 0.
			StopAllCoroutines();
			IsAttacking = false;
			StartCoroutine(KnockBackDelay());
			}
		}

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

			EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
			
			if (StatusCheck != 9)
			{
			StopAllCoroutines();
			IsAttacking = false;
			StartCoroutine(KnockBackDelay());
			}
		}

		if (other.gameObject.tag == "PlayerWeaponDamage")
		{
			// Character 6 with weapon 1 has a one-in-four chance to heal the player by MagicDamage
			// on each hit.
			if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1 && Random.Range(1, 5) == 1)
			{
				GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;
			}

			StartCoroutine(SlashHitPlay());
			HitParticle.Play();
			// Weapon, bolt and spell hits only subtract health and do not interrupt the cast.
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
			EnemyHealth = EnemyHealth - 10;
		}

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
			if (WeaponSwap.WeaponEquip == 3)
			{	
				StartCoroutine(ImpactHitPlay());
				EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
			}
			else
			{
				// Explosions from any weapon but slot 3 deal MagicDamage plus 10.
				int ExplodeTotal = GlobalStats.MagicDamage + 10;
				EnemyHealth = EnemyHealth - ExplodeTotal; 
			}
		}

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
			// Ice hits deal MagicDamage plus 5 and also start a ten-second slow.
			int IceDamageTotal = GlobalStats.MagicDamage + 5; 
			EnemyHealth = EnemyHealth - IceDamageTotal;
			StartCoroutine(SlowDownEnemyOnce());
		}

		if (other.gameObject.tag == "MagicSwordP")
		{
			SkMagicSwordHit.pitch = Random.Range(0.95f, 1f);
			SkMagicSwordHit.Play();
			MSParticle.Play();
			EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
		}

		if (other.gameObject.tag == "TobiasWeapon")
		{
			// Rolls 1 to 100, so values up to 25 give a 25 percent chance to slow.
			int IceChance = Random.Range(1, 101);

			if (IceChance <= 25)
			{
				IceDamage.pitch = Random.Range(0.95f, 1f);
				IceDamage.Play();
				StartCoroutine(SlowDownEnemyOnce());
			}
		}
	}

	/// <summary>
	/// Subtracts the given damage; unless the enemy is dead, it also interrupts the cast, plays the
	/// hit particle, raises the static bash flag on Swing1HSword and starts a knockback.
	/// </summary>
	void BashEnemy(int KnockBackDamage)
	{
		EnemyHealth = EnemyHealth - KnockBackDamage;
		
		if (StatusCheck != 9)
		{
		StopAllCoroutines();
		IsAttacking = false;
		HitParticle.Play();
		Swing1HSword.BashImpactCk = true;
		StartCoroutine(KnockBackDelay());
		}
	}

	/// <summary>
	/// Each cycle is a 3-second windup, a shot, then a 1-second cooldown, so an undisturbed enemy
	/// fires every 4 seconds.
	/// </summary>
	IEnumerator InflictDamage()
	{
		if (StatusCheck == 0)
		{
			IsAttacking = true;
			TheEnemy.GetComponent<Animation>().Stop("spellcast1");
			TheEnemy.GetComponent<Animation>().Play("spellcast1");
			yield return new WaitForSeconds(3);

			// Skips the shot if the status left 0 during the windup.
			if (StatusCheck == 0)
			{
				GameObject SkRng = Instantiate(SkRngPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
				Rigidbody rb = SkRng.GetComponent<Rigidbody>();
				// The projectile flies along the spawn point's forward axis at SkRngSpeed, 8 units
				// per second.
				rb.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
			}

			yield return new WaitForSeconds(1);
			IsAttacking = false;
		}
	}

	/// <summary>
	/// Stuns for half a second and ends any ice slow early, restoring speed 2.
	/// </summary>
	IEnumerator KnockBackDelay()
	{
		StatusCheck = 5;
		if (IceSlowEffect.activeSelf)
		{
			IceSlowEffect.SetActive(false);
			GetComponent<NavMeshAgent>().speed = 2;
		}
		TheEnemy.GetComponent<Animation>().Stop("atack1");
		TheEnemy.GetComponent<Animation>().Stop("atack2");
		TheEnemy.GetComponent<Animation>().Stop("spellcast1");
		TheEnemy.GetComponent<Animation>().Play("gethit");

		yield return new WaitForSeconds(0.5f);
		TheEnemy.GetComponent<Animation>().Stop("gethit");
		// Leaves the death state in place if the enemy died during the stun.
		if (StatusCheck != 9)
		{
		StatusCheck = 0;
		}
	}

	/// <summary>
	/// Roars for 2 seconds, then swaps the model for the broken parts, triggers the explosion and
	/// the item spawn.
	/// </summary>
	IEnumerator KillNecroExplode()
	{
		NcRoar.Play();
		yield return new WaitForSeconds(2f);
		DeadNecroParts.SetActive(true);
		MagicExplode.Play();
		ExplodeBig.SetActive(true);
		TheEnemy.SetActive(false); 
		ItemSpawn.SetActive(true);

		// Character 1 gains a reroll only when it has none left.
		if (CharacterConfig.CharacterInPlay == 1 && GlobalStats.WeaponRerollCurrent == 0)
		{
			GlobalStats.WeaponRerollCurrent++;
		}

		WeaponFindRoll.WeaponFind = true;
	}

	/// <summary>
	/// Slows the agent to 0.5 for 10 seconds. Overlapping hits start separate coroutines, and the
	/// earliest one restores speed 2 ten seconds after it began.
	/// </summary>
	IEnumerator SlowDownEnemyOnce()
	{
		IceSlowEffect.SetActive(true);
		GetComponent<NavMeshAgent>().speed = 0.5f;
		yield return new WaitForSeconds(10f);
		IceSlowEffect.SetActive(false);
		GetComponent<NavMeshAgent>().speed = 2;
	}

	IEnumerator ImpactHitPlay()
	{
		// Picks 1 to 6, one per impact sound.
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

		// The sound plays as soon as the coroutine starts; this yield only makes the method a
		// valid coroutine.
		yield return null;
	}

	IEnumerator SlashHitPlay()
	{
		// Picks 1 to 6, one per slash sound.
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
