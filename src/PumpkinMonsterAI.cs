/*
 * Drives a melee enemy in Unity: it idles until its target comes within detect range or it takes
 * damage, then chases with a NavMeshAgent. When the player's trigger area overlaps it, it runs a
 * randomly chosen attack or sidestep coroutine. Trigger contacts from player weapons, spells and
 * parry or dash areas subtract health and play sounds and particles, and some also start a
 * knockback or a ten-second slow. StatusCheck is the shared state across all of this: 0 lets
 * Update move and attack, 5 holds the enemy during knockback, and 9 marks it dead. Death runs once
 * in Update, when health is at or below zero while StatusCheck is 0; it stops every coroutine and
 * adds rewards to global counters.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class PumpkinMonsterAI : MonoBehaviour
{
	public int EnemyHealth = 500;
	public int EnemyExp = 50;
	/// <summary>
	/// Target the enemy chases, faces and measures its distance to; Start and Update dereference it
	/// without a null check, so it must be assigned.
	/// </summary>
	public GameObject TheDest;
	/// <summary>
	/// GoLeft and GoRight are the points the agent walks toward during the left and right sidestep
	/// moves.
	/// </summary>
	public GameObject GoLeft;
	public GameObject GoRight;
	/// <summary>
	/// True only during a sidestep, so that Update keeps turning the enemy to face the target while
	/// the agent moves sideways.
	/// </summary>
	bool turningEnemy;
	public bool FairyDungeonMonsterKill;
	/// <summary>
	/// Added to PortalManager.EnemyCount on death; zero leaves that count unchanged.
	/// </summary>
	public int PortalKill;

	[SerializeField] 
	ParticleSystem HitParticle;    
	[SerializeField] 
	ParticleSystem MSParticle;
	[SerializeField] 
	ParticleSystem FFParticle;    

	float TheDistance;
	/// <summary>
	/// Snapshot of health after difficulty scaling; any difference from EnemyHealth means the enemy
	/// was hit and makes it alert.
	/// </summary>
	int HealthCheck;
	/// <summary>
	/// 0 is normal, 5 is knocked back and 9 is dead; movement, attacks and the death block all
	/// require 0.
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
	public AudioSource SkDeath;	
	public AudioSource FireDamage;
	public AudioSource IceDamage;

	public GameObject TheEnemy;
	public GameObject SkCollider;

	public GameObject SwingBox;
	public GameObject SwingBoxBig;

	bool IsAlert;

	NavMeshAgent TheAgent;

	bool AttackTrigger;
	bool IsAttacking;

	/// <summary>
	/// Set to 1 once a swing has dealt its hit or block, and back to 0 when the swing ends or is
	/// interrupted.
	/// </summary>
	int AttackNumber;
	/// <summary>
	/// Keeps the last roll, so the next roll and Update's decision to stop the agent both depend on
	/// the previous move.
	/// </summary>
	int AttackGen;

	float TargetDistance;

	int KnockBackGen;

	/// <summary>
	/// Handles kept so that a bash, parry or dash can stop the running attack or knockback before
	/// starting a new knockback.
	/// </summary>
	Coroutine AttackRoutine;
	Coroutine KnockBackRoutine;

	public bool HittingShield;

	public GameObject ItemSpawn;
	public GameObject IceSlowEffect;

	void Start ()
	{
		TheAgent = GetComponent<NavMeshAgent>();
		transform.LookAt(TheDest.transform);

		// Difficulty scales the inspector health: with 500, level 1 gives 250, level 2 gives 1000
		// and level 3 gives 2000; other levels keep 500.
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

	void Update ()
	{
		TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

		if (!IsAlert)
		{
			// Until alert, the enemy plays its idle loop and the agent is told to stay where it
			// is.
			TheEnemy.GetComponent<Animation>().Play("PmMonIdle");
			TheAgent.SetDestination (transform.position);

			if (TheDistance < GlobalStats.EnemyDetectRange)
			{
				IsAlert = true;
			}

			// A hit from outside detect range also wakes the enemy, because any damage changes
			// EnemyHealth away from the snapshot.
			if (HealthCheck != EnemyHealth)
			{
				IsAlert = true;
			}
		}

		if (!PauseMenu1.PauseMenuActive && IsAlert)
		{
			if (!AttackTrigger && !IsAttacking && StatusCheck == 0)
			{
				// The agent only chases when more than one unit away, so it does not push into the
				// target.
				if (TheDistance > 1f)
				{
					TheAgent.SetDestination (TheDest.transform.position);
				}

				if (EnemyHealth >= 25)
				{
					TheEnemy.GetComponent<Animation>().Play("PmMonWalk");
				}

				// Below 25 health the walk switches to the injured animation.
				if (EnemyHealth < 25)
				{
					TheEnemy.GetComponent<Animation>().Play("PmMonInjuredWalk");
				}
			}

			if (AttackTrigger && !IsAttacking && StatusCheck == 0)
			{
				// AttackGen still holds the previous roll here; after a sidestep (5 or 6) the
				// agent is not halted, and the next roll is limited to 1 to 4.
				if (AttackGen <= 4)
				{
					TheAgent.SetDestination (transform.position);
				}

				// InflictDamage sets IsAttacking before its first yield, so the next frame does
				// not start a second attack.
				AttackRoutine = StartCoroutine (InflictDamage ());
			}
		}

		else
		{
			// While paused or not alert, the agent is held in place, except during knockback or
			// death.
			if (StatusCheck == 0)
			{
				TheAgent.SetDestination (transform.position);
			}
		}

		if (StatusCheck == 0 && turningEnemy)
		{
			transform.LookAt(TheDest.transform);
		}

		// Requiring StatusCheck 0 means health that drops to zero during a knockback is handled
		// only after KnockBackDelay returns to 0, and 9 stops this block from running twice.
		if (EnemyHealth <= 0 && StatusCheck == 0)
		{
			// StopAllCoroutines also ends any running slow before it can reset itself, so the ice
			// effect is switched off by hand below.
			StopAllCoroutines();
			SkDeath.Play();
			TheAgent.enabled = false;
			GetComponent<CapsuleCollider>().enabled = false;
			GetComponent<NavMeshAgent>().enabled = false;

			TheEnemy.GetComponent<Animation>().Stop("PmMonIdle");
			TheEnemy.GetComponent<Animation>().Stop("PmMonWalk");
			TheEnemy.GetComponent<Animation>().Stop("PmMonInjuredWalk");
			TheEnemy.GetComponent<Animation>().Stop("PmMonDeath1");
			TheEnemy.GetComponent<Animation>().Stop("PmMonDeath2");
			TheEnemy.GetComponent<Animation>().Stop("PmMonDeath3");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack1");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack2");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack3");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack4");
			TheEnemy.GetComponent<Animation>().Stop("PmMonKnock1");
			TheEnemy.GetComponent<Animation>().Stop("PmMonKnock2");
			TheEnemy.GetComponent<Animation>().Stop("PmMonKnock3");
			TheEnemy.GetComponent<Animation>().Stop("PmMonSSLeft");
			TheEnemy.GetComponent<Animation>().Stop("PmMonSSRight");

			PortalManager.EnemyCount = PortalManager.EnemyCount + PortalKill;

			IceSlowEffect.SetActive(false);
			SwingBox.SetActive (false);
			SkCollider.SetActive(false);

			// The reward EnemyExp goes to both the spirit bar and experience, and the kill count
			// rises by one.
			SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + EnemyExp;
			GlobalStats.Experience = GlobalStats.Experience + EnemyExp;
			GlobalStats.KillCount = GlobalStats.KillCount + 1;
			if (FairyDungeonMonsterKill)
			{
				FairyDungeonManager.MonsterDeath = true;
			}
			ItemSpawn.SetActive(true);

			// Random.Range with ints excludes the upper bound, so this picks 1, 2 or 3.
			DeathGen = Random.Range(1, 4);

			if (DeathGen == 1)
			{
				TheEnemy.GetComponent<Animation>().Play("PmMonDeath1");        
			}
			if (DeathGen == 2)
			{
				TheEnemy.GetComponent<Animation>().Play("PmMonDeath2");   
			}
			if (DeathGen == 3)
			{
				TheEnemy.GetComponent<Animation>().Play("PmMonDeath3");   
			}

			StatusCheck = 9;
		}
	}

	/// <summary>
	/// Applies bash damage. Unless the enemy is dead, it cancels the current attack, clears
	/// AttackTrigger, flags the bash impact for Swing1HSword and starts a knockback.
	/// </summary>
	void BashEnemy(int KnockBackDamage)
	{
		EnemyHealth = EnemyHealth - KnockBackDamage;

		if (StatusCheck != 9)
		{
			StopAttackAndKnockBack();
			AttackNumber = 0;
			IsAttacking = false;
			AttackTrigger = false;
			HitParticle.Play();
			Swing1HSword.BashImpactCk = true;
			KnockBackRoutine = StartCoroutine (KnockBackDelay ());
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
		{
			AttackTrigger = true;
		}

		// A parry deals KnockbackBonus damage and knocks the enemy back. Unlike a bash, it leaves
		// AttackTrigger set, so the enemy attacks again after knockback if the player stays in
		// range.
		if (other.gameObject.tag == "KnockbackArea")
		{			
			// Picks one of four parry sounds, from 1 to 4.
			parryGen = Random.Range (1, 5);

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
				StopAttackAndKnockBack();
				AttackNumber = 0;
				IsAttacking = false;
				KnockBackRoutine = StartCoroutine (KnockBackDelay ());
			}
		}

		if (other.gameObject.tag == "Dash")
		{
			parryGen = Random.Range (1, 5);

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
				StopAttackAndKnockBack();
				AttackNumber = 0;
				IsAttacking = false;
				KnockBackRoutine = StartCoroutine (KnockBackDelay ());
			}
		}

		if ( other.gameObject.tag == "PlayerWeaponDamage")
		{
			// With character 6 holding weapon 1, each weapon hit has a one-in-four chance (roll 1
			// to 4 equals 1) to heal the player by MagicDamage.
			if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
			{
				int randSoulEater = Random.Range(1, 5);
				if (randSoulEater == 1)
				{
					GlobalHealth.CurrentHealth = GlobalHealth.CurrentHealth + GlobalStats.MagicDamage;
				}
			}
			StartCoroutine (SlashHitPlay ());
			HitParticle.Play();
			EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
		}

		if ( other.gameObject.tag == "BoltDamage")
		{
			StartCoroutine (ImpactHitPlay ());
			HitParticle.Play();
			EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
		}

		if ( other.gameObject.tag == "MagicBall")
		{
			SkMagicHit.Play();
			EnemyHealth = EnemyHealth - 20;
		}

		if ( other.gameObject.tag == "MagicBallP")
		{
			SkMagicHit.Play();
			// Player magic balls use weapon damage when weapon 4 is equipped and magic damage
			// otherwise.
			if (WeaponSwap.WeaponEquip == 4)
			{
				EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;   
			}
			else
			{
				EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;   
			}
		}

		if ( other.gameObject.tag == "GhostMagicBall")
		{
			SkMagicHit.Play();
			EnemyHealth = EnemyHealth - GhostMagic.GhostMagicDmg;
		}

		if ( other.gameObject.tag == "Explosion")
		{
			if (WeaponSwap.WeaponEquip == 3)
			{
				StartCoroutine (ImpactHitPlay ());
				EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;  
			}
			else
			{
				// Example: with MagicDamage 30, an explosion from any weapon other than 3 deals
				// 40.
				int TheEnemyDamage = GlobalStats.MagicDamage + 10;
				EnemyHealth = EnemyHealth - TheEnemyDamage;            
			}
		}

		if (other.gameObject.tag == "Fireball")
		{
			FireDamage.pitch = Random.Range(0.95f, 1f);
			FireDamage.Play();
			FFParticle.Play();
			StartCoroutine (ImpactHitPlay ());
			// Fireballs deal SwingSword.FireballDamage with weapon 5 equipped and MagicDamage
			// otherwise.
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
			StartCoroutine (ImpactHitPlay ());
			EnemyHealth = EnemyHealth - ThrowAxe.BaseDamage;
		}

		if (other.gameObject.tag == "IceMagic")
		{
			HitParticle.Play();
			StartCoroutine (ImpactHitPlay ());
			IceDamage.pitch = Random.Range(0.95f, 1f);
			IceDamage.Play();

			// Ice magic deals MagicDamage plus 5, so 30 magic damage gives 35, and also starts a
			// slow.
			int IceMagBonus = GlobalStats.MagicDamage + 5;

			EnemyHealth = EnemyHealth - IceMagBonus;

			StartCoroutine (SlowDownEnemyOnce());                        
		}

		if ( other.gameObject.tag == "MagicSwordP")
		{
			SkMagicSwordHit.pitch = Random.Range(0.95f, 1f);
			SkMagicSwordHit.Play();
			MSParticle.Play();
			EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
		}

		if (other.gameObject.tag == "TobiasWeapon")
		{
			// Picks 1 to 100, so a roll of 25 or less gives a 25 percent chance to slow the enemy;
			// this hit deals no damage.
			int TobiasChance = Random.Range(1, 101);
			if (TobiasChance <= 25)
			{
				IceDamage.pitch = Random.Range(0.95f, 1f);
				IceDamage.Play();
				StartCoroutine (SlowDownEnemyOnce());
			}
		}
	}

	private void OnTriggerStay(Collider other)
	{
		// OnTriggerStay re-arms the attack each frame the player remains in range, so attacks
		// repeat without the player having to leave and re-enter.
		if (other.gameObject.tag == "PlayerArea" && !IsAttacking && StatusCheck == 0)
		{
			AttackTrigger = true;
		}
		// HittingShield is true while the shield is in contact and is cleared after half a second
		// by HitShieldCheck; while it is set, no new timer starts.
		if (other.gameObject.tag == "Shield" && !HittingShield)
		{
			StartCoroutine (HitShieldCheck());
			HittingShield = true;
		}
	}

	void OnTriggerExit (Collider other)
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
	/// A swing is a wind-up, the swipe sound, a 0.2 second delay, a hit window and a recovery. For
	/// attack 4 that is 1.5 + 0.2 + 0.1 + 1.2 = 3.0 seconds; for attack 2 it is 0.8 + 0.2 + 0.1 +
	/// 0.5 = 1.6 seconds.
	/// </summary>
	IEnumerator InflictDamage ()
	{
		if (StatusCheck == 0)
		{
			IsAttacking = true;

			TheEnemy.GetComponent<Animation>().Stop("PmMonIdle");
			TheEnemy.GetComponent<Animation>().Stop("PmMonWalk");
			TheEnemy.GetComponent<Animation>().Stop("PmMonInjuredWalk");
			TheEnemy.GetComponent<Animation>().Stop("PmMonDeath1");
			TheEnemy.GetComponent<Animation>().Stop("PmMonDeath2");
			TheEnemy.GetComponent<Animation>().Stop("PmMonDeath3");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack1");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack2");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack3");
			TheEnemy.GetComponent<Animation>().Stop("PmMonAttack4");
			TheEnemy.GetComponent<Animation>().Stop("PmMonKnock1");
			TheEnemy.GetComponent<Animation>().Stop("PmMonKnock2");
			TheEnemy.GetComponent<Animation>().Stop("PmMonKnock3");    
			TheEnemy.GetComponent<Animation>().Stop("PmMonSSLeft");
			TheEnemy.GetComponent<Animation>().Stop("PmMonSSRight");

			// Range(1, 7) gives 1 to 6, where 5 and 6 are sidesteps. Range(1, 5) gives 1 to 4, so
			// two sidesteps never happen in a row.
			if (AttackGen <= 4)
			{
				AttackGen = Random.Range (1, 7);
			}
			else
			{
				AttackGen = Random.Range (1, 5);
			}

			if (AttackGen == 1)
			{
				TheEnemy.GetComponent<Animation>().Play("PmMonAttack1");        
			}
			if (AttackGen == 2)
			{
				TheEnemy.GetComponent<Animation>().Play("PmMonAttack2");   
			}
			if (AttackGen == 3)
			{
				TheEnemy.GetComponent<Animation>().Play("PmMonAttack3");   
			}
			if (AttackGen == 4)
			{
				TheEnemy.GetComponent<Animation>().Play("PmMonAttack4"); 
			}

			if (AttackGen <= 4)
			{
				if (AttackGen <= 3)
				{
					yield return new WaitForSeconds (.8f);
				}
				if (AttackGen == 4)
				{
					yield return new WaitForSeconds (1.5f);
				}
				SkSwordSwipe.pitch = Random.Range(0.6f, 1f);
				SkSwordSwipe.Play();


				// AttackNumber allows one hit per swing. A bash, parry or dash sets it back to 0
				// when it cuts an attack short.
				if (!GlobalHealth.PlayerDied && AttackNumber == 0)
				{
					if (StatusCheck == 0)
					{						
						yield return new WaitForSeconds (.2f);

						// A shield in contact turns the hit into a block flag for ShieldManager
						// instead of enabling a hitbox.
						if (HittingShield)
						{
							ShieldManager.ShieldBlock = true;
						}
						else
						{
							if (AttackGen <= 3)
							{
								// The hitbox is enabled for only 0.1 seconds. Attacks 1 to 3 use
								// the small box and attack 4 uses the big one.
								SwingBox.GetComponent<BoxCollider>().enabled = true;
								yield return new WaitForSeconds (.1f);
								SwingBox.GetComponent<BoxCollider>().enabled = false;
							}
							else
							{
								SwingBoxBig.GetComponent<BoxCollider>().enabled = true;
								yield return new WaitForSeconds (.1f);
								SwingBoxBig.GetComponent<BoxCollider>().enabled = false;
							}
						}

					}
					AttackNumber = 1;

				}

				if (AttackGen == 1 || AttackGen >= 3)
				{
					yield return new WaitForSeconds (1.2f);
				}
				if (AttackGen == 2)
				{
					yield return new WaitForSeconds (.5f);
				}

				// The enemy turns back to the target before IsAttacking clears, so Update can
				// start the next attack.
				transform.LookAt(TheDest.transform);
				AttackNumber = 0;
				IsAttacking = false;
			}

			if (AttackGen == 5)
			{
				turningEnemy = true;
				TheEnemy.GetComponent<Animation>().Play("PmMonSSLeft");
				// A sidestep moves the agent toward GoLeft for 1.2 seconds while turningEnemy
				// keeps the enemy facing the target; it deals no damage.
				TheAgent.SetDestination (GoLeft.transform.position);

				yield return new WaitForSeconds (1.2f);
				AttackNumber = 0;
				turningEnemy = false;
				IsAttacking = false;
			}

			if (AttackGen == 6)
			{
				turningEnemy = true;
				TheEnemy.GetComponent<Animation>().Play("PmMonSSRight");
				TheAgent.SetDestination (GoRight.transform.position);

				yield return new WaitForSeconds (1.2f);
				AttackNumber = 0;
				turningEnemy = false;
				IsAttacking = false;
			}
		}
	}	

	IEnumerator KnockBackDelay ()
	{
		// Setting 5 freezes Update's movement and attacks. Both hitboxes are switched off here
		// because the attack coroutine may have been stopped between enabling and disabling them.
		StatusCheck = 5;
		SwingBox.GetComponent<BoxCollider>().enabled = false;
		SwingBoxBig.GetComponent<BoxCollider>().enabled = false;

		TheEnemy.GetComponent<Animation>().Stop("PmMonIdle");
		TheEnemy.GetComponent<Animation>().Stop("PmMonWalk");
		TheEnemy.GetComponent<Animation>().Stop("PmMonInjuredWalk");
		TheEnemy.GetComponent<Animation>().Stop("PmMonDeath1");
		TheEnemy.GetComponent<Animation>().Stop("PmMonDeath2");
		TheEnemy.GetComponent<Animation>().Stop("PmMonDeath3");
		TheEnemy.GetComponent<Animation>().Stop("PmMonAttack1");
		TheEnemy.GetComponent<Animation>().Stop("PmMonAttack2");
		TheEnemy.GetComponent<Animation>().Stop("PmMonAttack3");
		TheEnemy.GetComponent<Animation>().Stop("PmMonAttack4");
		TheEnemy.GetComponent<Animation>().Stop("PmMonKnock1");
		TheEnemy.GetComponent<Animation>().Stop("PmMonKnock2");
		TheEnemy.GetComponent<Animation>().Stop("PmMonKnock3");
		TheEnemy.GetComponent<Animation>().Stop("PmMonSSLeft");
		TheEnemy.GetComponent<Animation>().Stop("PmMonSSRight");

		// Picks one of three knockback animations, 1 to 3, and holds the state for half a second.
		KnockBackGen = Random.Range(1, 4);

		if (KnockBackGen == 1)
		{
			TheEnemy.GetComponent<Animation>().Play("PmMonKnock1");        
		}
		if (KnockBackGen == 2)
		{
			TheEnemy.GetComponent<Animation>().Play("PmMonKnock2");   
		}
		if (KnockBackGen == 3)
		{
			TheEnemy.GetComponent<Animation>().Play("PmMonKnock3");   
		}

		yield return new WaitForSeconds(.5f);

		// A death during the knockback has already set 9, which must not be overwritten back to 0.
		if (StatusCheck != 9)
		{
			StatusCheck = 0;
		}
	}

	IEnumerator SlowDownEnemyOnce()
	{
		// Each call slows the agent to 0.5 for ten seconds and then sets speed to 2. With
		// overlapping calls, the first one to finish restores speed 2.
		IceSlowEffect.SetActive(true);
		GetComponent<NavMeshAgent>().speed = .5f;       
		yield return new WaitForSeconds(10f);
		IceSlowEffect.SetActive(false);
		GetComponent<NavMeshAgent>().speed = 2f;       
	}

	/// <summary>
	/// Stopping a stored coroutine that has already finished has no effect, so only the null checks
	/// are needed.
	/// </summary>
	private void StopAttackAndKnockBack()
	{
		if (AttackRoutine != null)
		{
			StopCoroutine(AttackRoutine);
		}
		if (KnockBackRoutine != null)
		{
			StopCoroutine(KnockBackRoutine);
		}
	}

	IEnumerator HitShieldCheck()
	{
		yield return new WaitForSeconds(.5f);
		HittingShield = false;
	}

	/// <summary>
	/// All the work happens before the first yield, so when started as a coroutine the sound plays
	/// at once. DamSoundGen is 1 to 6, which picks one of six impact sounds.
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
	/// Works like ImpactHitPlay, but picks one of six slash sounds for melee weapon hits.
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
}
