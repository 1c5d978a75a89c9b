/*
 * Runs a ranged skeleton enemy that wakes when the target comes within range or when it takes
 * damage. Once awake, it turns toward the target, backs away when too close and closes in when
 * far, and repeatedly starts the InflictDamage coroutine to cast projectiles or magic bursts.
 * Trigger hits from player weapons and spells lower EnemyHealth, and some of them start a
 * knockback coroutine. Update finishes death once health reaches zero or below: it grants rewards
 * and adds to area kill counters. StatusCheck is the shared state: 0 is ready, 5 is in knockback
 * and 9 is dead, while values of 8 and up stop turning and movement.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class SkeletonRangeAI : MonoBehaviour {
	public GameObject TheDest;
	public int EnemyHealth = 100;
	public int EnemyExp = 10;
	public bool MagicBurster;
	public bool ExtraMagicDamageSound;
	float TheDistance;
	int HealthCheck;
	public bool Shoot2;
	public bool Shoot3;
	/// <summary>
	/// Shared state read by Update and the coroutines: 0 lets attacks start, KnockBackDelay sets 5,
	/// and death sets 9 so the death block runs only once.
	/// </summary>
	int StatusCheck; 
	/// <summary>
	/// HealthCheck is the health after difficulty scaling in Start, so any later difference from
	/// EnemyHealth means the enemy was hit.
	/// </summary>
	float acceleration;

	[SerializeField]
	private ParticleSystem HitParticle;

	[SerializeField]
	private ParticleSystem MSParticle;

	[SerializeField]
	private ParticleSystem FFParticle;

	int DeathGen;		
	int DamSoundGen;
	int magicSoundGen;
	int parryGen;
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
	public AudioSource ImpactMagicEnemy1;	
	public AudioSource ImpactMagicEnemy2;
	public AudioSource ImpactMagicEnemy3;
	public AudioSource ImpactMagicEnemy4;
	public AudioSource ImpactMagicEnemy5;
	public AudioSource SkMagicHit;
	public AudioSource SkMagicSwordHit;
	public AudioSource SkDeath;
	public AudioSource FireDamage;
	public AudioSource IceDamage;
	public GameObject TheEnemy;
	public GameObject DeadSkeletonParts;
	public GameObject SkCollider;
	public GameObject TheLight;
	public Transform SkRngSpawnPoint;
	public GameObject SkRngPrefab;
	public GameObject REDMagicPrefab;
	public float SkRngSpeed = 5f;
	public bool RedMagic;
	/// <summary>
	/// Once set, it is never cleared, so an enemy that has woken up stays awake.
	/// </summary>
	private bool IsAlert;                                		 
	private NavMeshAgent TheAgent;        
	private bool IsAttacking;
	/// <summary>
	/// Keeps the last attack choice between calls, so a magic burster's next pick can depend on
	/// whether the previous attack was a burst.
	/// </summary>
	int AttackGen;
	int KnockBackGen;
	private Coroutine AttackRoutine;
	private Coroutine KnockRoutine;

	public GameObject ItemSpawn;
	public GameObject IceSlowEffect;
	public GameObject TheMagicBurst;
	public GameObject TheMagicBurst2;
	public GameObject RegularAura;
	public GameObject WildAura;
    public bool TavernBasementSkeleton;

    //SceneTracker enemy variables
    public int GraveyardKill;
	/// <summary>
	/// Each field is added to one area's enemy counter on death. A field left at 0 adds nothing, so
	/// each placed enemy only moves the counters its instance values are set for.
	/// </summary>
	public int OldRoadKill;
	public int NorthPlainsKillGroupP;
	public int NorthPlainsKillGroupSK;
	public int NorthPlainsKillGroupPost;
	public int NorthPlainsXLHorde;
	public int NorthRoadKillGroup3;
	public int NorthRoadKillGroupP;
	public int NorthRoadKillGroupPost;
	public int StormholdKill;
	public int HinterlandsKillGroup3;
	public int HinterlandsKillGroup5;
	public int SkyRuinsKill;
	public int ForestSkMagicKill;
	public int RedMagicCaveKill;
	public int AshlandsKill;
	public int AbandonedCityKill;
	public int NekroGateKill;
	public int NekroInnerKill;
	public int NekroInnerInKill;
	public int PortalKill;
	public int StonewoodPassKill;
	public int GrayrockKill;
	public int OldMineKill;
	public int SunderedMKill;

	/// <summary>
	/// The burster aura is swapped in here. Health is then scaled by difficulty before HealthCheck
	/// records it, for example a base of 100 becomes 50 at level 1, 200 at level 2 and 400 at level
	/// 3.
	/// </summary>
	void Start () {
		if (MagicBurster) {
		RegularAura.SetActive(false);
		WildAura.SetActive(true);
		}
		TheAgent = GetComponent<NavMeshAgent>();

		if (GlobalStats.DifficultyLvl == 1) {
			EnemyHealth = EnemyHealth / 2;
		}

		if (GlobalStats.DifficultyLvl == 2) {
			EnemyHealth = EnemyHealth * 2;
		}

        if (GlobalStats.DifficultyLvl == 3) {
            EnemyHealth = EnemyHealth * 4;
        }

		// This must come after scaling; otherwise Update would see a mismatch on the first frame
		// and wake the enemy at once.
		HealthCheck = EnemyHealth;
	}

	void Update () {
		TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

		// The enemy wakes either by proximity or when it is damaged from outside detection range.
		if (!IsAlert) {
			if (TheDistance < GlobalStats.EnemyDetectRange) {
				IsAlert = true;
			}

			if (HealthCheck != EnemyHealth) {
				IsAlert = true;
            }
		}

		if (StatusCheck < 8) {
			transform.LookAt(TheDest.transform);
		}

			float distance = Vector3.Distance(transform.position, TheDest.transform.position);
				// Backs away by aiming at the point mirrored away from the target: with the target
				// at (0,0,0) and self at (3,0,0), the direction is (3,0,0) and the destination is
				// (6,0,0). Between 5 and 25 units no new destination is set, so the agent keeps
				// its last one.
				if(distance < 5f && StatusCheck < 8){   
					Vector3 dirToPlayer = transform.position - TheDest.transform.position;    
					Vector3 newPos = transform.position + dirToPlayer;
					TheAgent.SetDestination(newPos);
				} 

		if(distance > 25f && StatusCheck < 8 && IsAlert){   
			TheAgent.SetDestination(TheDest.transform.position);
		} else if (StatusCheck == 8) {
			TheAgent.SetDestination(transform.position);
		}

		// While paused, no new attack starts and a ready enemy is told to hold position.
		if (!PauseMenu1.PauseMenuActive) {

			if (!IsAlert) {
				TheEnemy.GetComponent <Animation>().Play("SkIdle");
				TheAgent.SetDestination(transform.position);
			} else if (!IsAttacking && StatusCheck == 0) {
				AttackRoutine = StartCoroutine(InflictDamage());
			}

		} else if (StatusCheck == 0) {
			TheAgent.SetDestination(transform.position);
		}

		// Death is handled here rather than at the hit sites, so any source that drops health to
		// zero or below is caught on the next frame.
		if (EnemyHealth <= 0 && StatusCheck == 0) {
			// StopAllCoroutines also halts SlowDownEnemyOnce, which would otherwise hide the ice
			// effect; that is why IceSlowEffect is turned off by hand below.
			StopAllCoroutines();
			TheLight.SetActive(false);
			SkDeath.Play();
			TheAgent.enabled = false;
			GetComponent<CapsuleCollider>().enabled = false;
			GetComponent<NavMeshAgent>().enabled = false;

			if (MagicBurster) {
				TheMagicBurst.SetActive(false);
				TheMagicBurst2.SetActive(false);
				TheEnemy.GetComponent <Animation>().Stop("CastBurst");
			}

			TheEnemy.GetComponent <Animation>().Stop("SkrCast1");
			TheEnemy.GetComponent <Animation>().Stop("SkrCast2");

			TheEnemy.SetActive(false);
			IceSlowEffect.SetActive(false);
			SkCollider.SetActive(false);
			DeadSkeletonParts.SetActive(true);
			// Rewards the player with spirit, experience and a kill count, then reveals the item
			// drop.
			SpiritBarManager.CurrentSpirit = SpiritBarManager.CurrentSpirit + 10f;
			GlobalStats.Experience += EnemyExp;
			GlobalStats.KillCount = GlobalStats.KillCount + 1;
			ItemSpawn.SetActive (true);			

			//SceneTracker Enemy tracking
			GraveyardManager.EnemyCount = GraveyardManager.EnemyCount + GraveyardKill;
			OldRoadManager.EnemyCount = OldRoadManager.EnemyCount + OldRoadKill;
			NorthPlainsManager.EnemyCountP = NorthPlainsManager.EnemyCountP + NorthPlainsKillGroupP;
			NorthPlainsManager.EnemyCountSK = NorthPlainsManager.EnemyCountSK + NorthPlainsKillGroupSK;
			NorthPlainsManager.EnemyCountPost = NorthPlainsManager.EnemyCountPost + NorthPlainsKillGroupPost;
			NorthPlainsManager.EnemyCountHXL2 = NorthPlainsManager.EnemyCountHXL2 + NorthPlainsXLHorde;
			NorthRoadManager.EnemyCount3 = NorthRoadManager.EnemyCount3 + NorthRoadKillGroup3;
			NorthRoadManager.EnemyCountP = NorthRoadManager.EnemyCountP + NorthRoadKillGroupP;
			NorthRoadManager.EnemyCountPost = NorthRoadManager.EnemyCountPost + NorthRoadKillGroupPost;
			StormholdManager.EnemyCount = StormholdManager.EnemyCount + StormholdKill;
			HinterlandsManager.EnemyCount3 = HinterlandsManager.EnemyCount3 + HinterlandsKillGroup3;
			HinterlandsManager.EnemyCount5 = HinterlandsManager.EnemyCount5 + HinterlandsKillGroup5;
			SkyCastleManager.EnemyCount = SkyCastleManager.EnemyCount + SkyRuinsKill;
			ForestManager.EnemyCountSkMagic = ForestManager.EnemyCountSkMagic + ForestSkMagicKill;
			RedMagicCaveManager.EnemyCount = RedMagicCaveManager.EnemyCount + RedMagicCaveKill;
			AshlandsManager.EnemyCountSkeleMagic = AshlandsManager.EnemyCountSkeleMagic + AshlandsKill;
			AbandonedCityManager.EnemyCountSkeleMagic = AbandonedCityManager.EnemyCountSkeleMagic + AbandonedCityKill;
			NekroGateManager.EnemyCountSkeleMagic = NekroGateManager.EnemyCountSkeleMagic + NekroGateKill;
			NekroInnerManager.EnemyCountSkeleMagic = NekroInnerManager.EnemyCountSkeleMagic + NekroInnerKill;
			NekroInnerManager.EnemyCountSkeleMagicIn = NekroInnerManager.EnemyCountSkeleMagicIn + NekroInnerInKill;
			PortalManager.EnemyCount = PortalManager.EnemyCount + PortalKill;
			StonewoodPassManager.EnemyCount = StonewoodPassManager.EnemyCount + StonewoodPassKill;
            GrayrockManager.EnemyCount = GrayrockManager.EnemyCount + GrayrockKill;
            OldMineManager.EnemyCount = OldMineManager.EnemyCount + OldMineKill;
            SunderedManager.EnemyCountM = SunderedManager.EnemyCountM + SunderedMKill;

            // Only a basement skeleton advances the quest from stage 10 to 20 and marks the kill
            // for the under-town manager.
            if (TavernBasementSkeleton) {
                if (QuestManager.GLQuest == 10) {
                    QuestManager.QuestUpdate = true;
                    QuestManager.GLQuest = 20;
                }
                UnderTownManager.SkeletonKilled = 1;
            }

			// Setting 9 stops the death block from repeating and keeps KnockBackDelay from
			// resetting the state to 0.
			StatusCheck = 9;
		}
	}

	/// <summary>
	/// Each tag is tested in its own if, so the damage rule is chosen by the tag of the collider
	/// that entered. Only KnockbackArea and Dash start a knockback; the other hits only lower
	/// health and play effects.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "KnockbackArea") {
			// The integer Random.Range excludes its upper bound, so this picks 1 to 4 and each
			// parry sound has an equal chance.
			parryGen = Random.Range(1, 5);

			if (parryGen == 1) {ParryImpact1.Play ();}
			if (parryGen == 2) {ParryImpact2.Play ();}
			if (parryGen == 3) {ParryImpact3.Play ();}
			if (parryGen == 4) {ParryImpact4.Play ();}

			EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
				if (StatusCheck != 9) {
					// StopActionRoutines also ends any running InflictDamage, so IsAttacking is
					// cleared here by hand. Without this, no new attack would ever start.
					StopActionRoutines();
					IsAttacking= false;
					KnockRoutine = StartCoroutine(KnockBackDelay());
				}
		}

		// A dash does the same knockback damage as a knockback area but uses the first four impact
		// sounds.
		if (other.gameObject.tag == "Dash") {
			parryGen = Random.Range(1, 5);

			if (parryGen == 1) {ImpactEnemy1.Play ();}
			if (parryGen == 2) {ImpactEnemy2.Play ();}
			if (parryGen == 3) {ImpactEnemy3.Play ();}
			if (parryGen == 4) {ImpactEnemy4.Play ();}

			EnemyHealth = EnemyHealth - GlobalStats.KnockbackBonus;
			if (StatusCheck != 9) {
				StopActionRoutines();
				IsAttacking= false;
				KnockRoutine = StartCoroutine(KnockBackDelay());
			}
		}


		if (other.gameObject.tag == "PlayerWeaponDamage") {

			// For this character with weapon 1, a roll of 1 out of 1 to 4 (a 25% chance) heals the
			// player by the magic damage value on a hit.
			if (CharacterConfig.CharacterInPlay == 6) { //Dane
				if (WeaponSwap.WeaponEquip == 1) { //Sword
					if (Random.Range(1, 5) == 1) {
						GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
					}
				}
			}

			if (ExtraMagicDamageSound == true) {
					StartCoroutine (MagicHitPlay ());
				} else {
					StartCoroutine (SlashHitPlay ());
				}

			HitParticle.Play ();
			EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
		}

		if (other.gameObject.tag == "BoltDamage") {
			if (ExtraMagicDamageSound == true) {
				StartCoroutine (MagicHitPlay ());
			} else {
				StartCoroutine (ImpactHitPlay ());
			}
			HitParticle.Play ();
			EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
		}

		// This tag always deals a flat 10 damage.
		if (other.gameObject.tag == "MagicBall") {
			SkMagicHit.Play ();
			EnemyHealth = EnemyHealth - 10;
		}

		if (other.gameObject.tag == "MagicBallP") {
			SkMagicHit.Play ();

			// Weapon 4 uses the weapon base damage; any other weapon uses the magic damage value.
			if (WeaponSwap.WeaponEquip == 4) { //using magic sword
			EnemyHealth = EnemyHealth - GlobalStats.TotalWeaponBaseDamage;
			} else { //using magic girl
			EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
			}
		}

		if (other.gameObject.tag == "GhostMagicBall") {
			SkMagicHit.Play ();
			EnemyHealth = EnemyHealth - GhostMagic.GhostMagicDmg;
		}

		// With weapon 3, the crossbow's explosion damage is applied with a hit sound. Otherwise
		// the damage is MagicDamage + 10 with no sound, for example 20 becomes 30.
		if (other.gameObject.tag == "Explosion") {

			if (WeaponSwap.WeaponEquip == 3) {
				if (ExtraMagicDamageSound == true) {
					StartCoroutine (MagicHitPlay ());
				} else {
					StartCoroutine (ImpactHitPlay ());
				}
				EnemyHealth = EnemyHealth - FireCrossbow.ExplosionDamage;
			} else {
				
				int FireBallTotal = GlobalStats.MagicDamage + 10;
				EnemyHealth = EnemyHealth - FireBallTotal;
			}
		}

		if (other.gameObject.tag == "Fireball") {
			FireDamage.pitch = Random.Range (0.95f, 1.0f);
			FireDamage.Play ();
			FFParticle.Play ();

			if (ExtraMagicDamageSound == true) {
				StartCoroutine (MagicHitPlay ());
			} else {
				StartCoroutine (ImpactHitPlay ());
			}

			// Weapon 5 takes its damage from SwingSword's fireball value; every other weapon uses
			// magic damage.
			if (WeaponSwap.WeaponEquip == 5) {
			EnemyHealth = EnemyHealth - SwingSword.FireballDamage;
			} else {
			EnemyHealth = EnemyHealth - GlobalStats.MagicDamage;
			}
		}

		if (other.gameObject.tag == "Axe") {
			HitParticle.Play ();

			if (ExtraMagicDamageSound == true) {
				StartCoroutine (MagicHitPlay ());
			} else {
				StartCoroutine (ImpactHitPlay ());
			}
			EnemyHealth = EnemyHealth - ThrowAxe.BaseDamage;
		}

		if (other.gameObject.tag == "IceMagic") {
			HitParticle.Play ();

			if (ExtraMagicDamageSound == true) {
				StartCoroutine (MagicHitPlay ());
			} else {
				StartCoroutine (ImpactHitPlay ());
			}
			IceDamage.pitch = Random.Range (0.95f, 1.0f);
			IceDamage.Play ();
			// The damage is MagicDamage + 5, for example 20 gives 25, and the hit also starts a
			// new slow.
			int WindMagicCheck = GlobalStats.MagicDamage + 5;
			EnemyHealth = EnemyHealth - WindMagicCheck;
			StartCoroutine (SlowDownEnemyOnce ());
		}

		if (other.gameObject.tag == "MagicSwordP") {
			SkMagicSwordHit.pitch = Random.Range (0.95f, 1.0f);
			SkMagicSwordHit.Play ();
			MSParticle.Play ();
			EnemyHealth = EnemyHealth - GhostWeapons.GhostMeleeDmg;
		}

		if (other.gameObject.tag == "TobiasWeapon") {
			// The range 1 to 100 makes a roll of 25 or lower a 25% chance. This tag only slows the
			// enemy and deals no damage.
			if (Random.Range(1, 101) <= 25) {
				IceDamage.pitch = Random.Range (0.95f, 1.0f);
				IceDamage.Play ();
				StartCoroutine (SlowDownEnemyOnce ());
			}
		}
    }

	/// <summary>
	/// Applies the given damage at once. When the enemy is not dead, it cancels current actions,
	/// plays the hit particle, sets Swing1HSword's impact flag and starts a knockback, just as the
	/// trigger knockback paths do.
	/// </summary>
	void BashEnemy (int KnockBackDamage) {
		EnemyHealth = EnemyHealth - KnockBackDamage;
			if (StatusCheck != 9) {
				StopActionRoutines();
				IsAttacking= false;
				HitParticle.Play ();
				Swing1HSword.BashImpactCk = true;
				KnockRoutine = StartCoroutine(KnockBackDelay());
			}
	}

	/// <summary>
	/// Stops only the coroutines stored in these handles; the sound and slow coroutines started
	/// elsewhere keep running.
	/// </summary>
	private void StopActionRoutines () {
		if (AttackRoutine != null) { StopCoroutine(AttackRoutine); }
		if (KnockRoutine != null) { StopCoroutine(KnockRoutine); }
	}

	/// <summary>
	/// Runs one attack cycle: it stops any leftover cast animations, picks an attack, waits for the
	/// windup, then fires or bursts and clears IsAttacking after a cooldown.
	/// </summary>
	IEnumerator InflictDamage () {
		if (StatusCheck == 0) {
			IsAttacking = true;

			if (MagicBurster) {
				TheEnemy.GetComponent <Animation>().Stop("CastBurst");
			}
			
			TheEnemy.GetComponent <Animation>().Stop("SkrCast1");
			TheEnemy.GetComponent <Animation>().Stop("SkrCast2");

			// A burster rolls 1 to 4 (two casts, two bursts), but after a burst (3 or 4) it rolls
			// only 1 or 2, so two bursts never come back to back. A non-burster always rolls 1 or
			// 2.
			if (MagicBurster) {
				if (AttackGen >= 3) {
					AttackGen = Random.Range (1, 3);
				} else {
					AttackGen = Random.Range (1, 5);
				}
			} else {
				AttackGen = Random.Range (1, 3);
			}

			if (AttackGen == 1) {
				TheEnemy.GetComponent <Animation>().Play("SkrCast1");
			}

			if (AttackGen == 2) {
				TheEnemy.GetComponent <Animation>().Play("SkrCast2");
			}

			// The 2 second windup matches the cast animation before the first projectile.
			yield return new WaitForSeconds (2.0f);

			if (AttackGen <= 2) {

				// Each shot checks that StatusCheck is still 0, so an enemy that is knocked back
				// or dead during a wait skips the rest of its volley.
				if (StatusCheck == 0) {
					if (RedMagic) {
						GameObject ClonedEnemy;
						Rigidbody clonedRigidbody2;
						// Each projectile spawns at the spawn point with velocity forward times
						// SkRngSpeed; RedMagic only chooses which prefab is used.
						ClonedEnemy = Instantiate (REDMagicPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
						clonedRigidbody2 = ClonedEnemy.GetComponent<Rigidbody>();
						clonedRigidbody2.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
					} else {
						GameObject ClonedEnemy;
						Rigidbody clonedRigidbody2;
						ClonedEnemy = Instantiate (SkRngPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
						clonedRigidbody2 = ClonedEnemy.GetComponent<Rigidbody>();
						clonedRigidbody2.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
					}
				}

				// The second and third shots follow at 0.7 second gaps and only when Shoot2 or
				// Shoot3 is set. The cycle then lasts 2 + 0.7 + 0.7 + 0.8 = 4.2 seconds whether or
				// not the extra shots fire.
				yield return new WaitForSeconds (0.7f);

				if (StatusCheck == 0) {
					if (Shoot2) {

						if (RedMagic) {
							GameObject ClonedEnemy;
							Rigidbody clonedRigidbody2;
							ClonedEnemy = Instantiate (REDMagicPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
							clonedRigidbody2 = ClonedEnemy.GetComponent<Rigidbody>();
							clonedRigidbody2.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
						} else {
							GameObject ClonedEnemy;
							Rigidbody clonedRigidbody2;
							ClonedEnemy = Instantiate (SkRngPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
							clonedRigidbody2 = ClonedEnemy.GetComponent<Rigidbody>();
							clonedRigidbody2.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
						}

					}
				}

				yield return new WaitForSeconds (0.7f);

				if (StatusCheck == 0) {
					if (Shoot3) {

						
						if (RedMagic) {
							GameObject ClonedEnemy;
							Rigidbody clonedRigidbody2;
							ClonedEnemy = Instantiate (REDMagicPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
							clonedRigidbody2 = ClonedEnemy.GetComponent<Rigidbody>();
							clonedRigidbody2.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
						} else {
							GameObject ClonedEnemy;
							Rigidbody clonedRigidbody2;
							ClonedEnemy = Instantiate (SkRngPrefab, SkRngSpawnPoint.position, SkRngSpawnPoint.rotation);
							clonedRigidbody2 = ClonedEnemy.GetComponent<Rigidbody>();
							clonedRigidbody2.velocity = SkRngSpawnPoint.forward * SkRngSpeed;
						}
					}
				}

				yield return new WaitForSeconds (0.8f);

				IsAttacking = false;

			} else if (AttackGen == 3) {
				TheEnemy.GetComponent <Animation>().Play("CastBurst");
				// Turning the burst object off and on again resets it, so its animation starts
				// fresh each time.
				TheMagicBurst.SetActive (false);
				TheMagicBurst.SetActive (true);
				TheMagicBurst.GetComponent<Animation> ().Play("EnemyMagicBurstAnim");
				// This wait matches the burst animation length before another attack may begin.
				yield return new WaitForSeconds (2.16f);
				IsAttacking = false;
			} else if (AttackGen == 4) {
				TheEnemy.GetComponent <Animation>().Play("CastBurst");
				TheMagicBurst2.SetActive (false);
				TheMagicBurst2.SetActive (true);
				TheMagicBurst2.GetComponent<Animation> ().Play("EnemyMagicBurstAnim2");
				yield return new WaitForSeconds (2.16f);
				IsAttacking = false;
			}
		}
	}

	/// <summary>
	/// Setting 5 stops Update from starting attacks during the flinch, while turning toward the
	/// target continues because 5 is below 8.
	/// </summary>
	IEnumerator KnockBackDelay () {
		StatusCheck = 5;	
		// Cancels any burst in progress and its visuals, so an interrupted burst does not stay
		// visible.
		if (MagicBurster) {		
			TheMagicBurst2.GetComponent<Animation> ().Stop ("EnemyMagicBurstAnim2");
			TheMagicBurst2.SetActive (false);
			TheMagicBurst.GetComponent<Animation> ().Stop ("EnemyMagicBurstAnim");
			TheMagicBurst.SetActive (false);
			TheEnemy.GetComponent <Animation>().Stop("CastBurst");
		}

		TheEnemy.GetComponent <Animation>().Stop("SkrCast1");
		TheEnemy.GetComponent <Animation>().Stop("SkrCast2");

		// Picks one of four hit reactions with equal chance, since the range is 1 to 4.
		KnockBackGen = Random.Range (1, 5);

		if (KnockBackGen == 1) {
			TheEnemy.GetComponent <Animation>().Play("SkRibHit");
		}

		if (KnockBackGen == 2) {
			TheEnemy.GetComponent <Animation>().Play("SkLightHit");
		}

		if (KnockBackGen == 3) {
			TheEnemy.GetComponent <Animation>().Play("SkHeadHit");
		}

		if (KnockBackGen == 4) {
			TheEnemy.GetComponent <Animation>().Play("SkBigHit");
		}

		yield return new WaitForSeconds (0.5f);
		// Returns to ready after half a second, unless death has set 9 in the meantime.
		if (StatusCheck != 9) {
			StatusCheck = 0;
		}
	}

	/// <summary>
	/// Sets agent speed to 0.5 for 10 seconds, then sets it to 2.0 and hides the effect. Each ice
	/// hit starts its own timer.
	/// </summary>
	IEnumerator SlowDownEnemyOnce () {
		IceSlowEffect.SetActive (true);
		GetComponent<NavMeshAgent>().speed = 0.5f;
		yield return new WaitForSeconds (10.0f);
		IceSlowEffect.SetActive (false);
		GetComponent<NavMeshAgent>().speed = 2.0f;
	}

	/// <summary>
	/// Picks one of six impact sounds at random; the yield only makes it usable with StartCoroutine
	/// and finishes after one frame.
	/// </summary>
	IEnumerator ImpactHitPlay () {
		DamSoundGen = Random.Range(1, 7); 		
		if (DamSoundGen == 1) {ImpactEnemy1.Play ();}
		if (DamSoundGen == 2) {ImpactEnemy2.Play ();}
		if (DamSoundGen == 3) {ImpactEnemy3.Play ();}
		if (DamSoundGen == 4) {ImpactEnemy4.Play ();}
		if (DamSoundGen == 5) {ImpactEnemy5.Play ();}
		if (DamSoundGen == 6) {ImpactEnemy6.Play ();}

		yield return null;
	}

	/// <summary>
	/// Same as ImpactHitPlay but picks one of the six slash sounds, and is used for melee weapon
	/// hits.
	/// </summary>
	IEnumerator SlashHitPlay () {
		DamSoundGen = Random.Range(1, 7); 		
		if (DamSoundGen == 1) {SlashEnemy1.Play ();}
		if (DamSoundGen == 2) {SlashEnemy2.Play ();}
		if (DamSoundGen == 3) {SlashEnemy3.Play ();}
		if (DamSoundGen == 4) {SlashEnemy4.Play ();}
		if (DamSoundGen == 5) {SlashEnemy5.Play ();}
		if (DamSoundGen == 6) {SlashEnemy6.Play ();}

		yield return null;
	}

	/// <summary>
	/// The range 1 to 5 covers all five magic impact sounds; it is played instead of the normal hit
	/// sound when ExtraMagicDamageSound is set.
	/// </summary>
	IEnumerator MagicHitPlay () {
		magicSoundGen = Random.Range(1, 6); 		
		if (magicSoundGen == 1) {ImpactMagicEnemy1.Play ();}
		if (magicSoundGen == 2) {ImpactMagicEnemy2.Play ();}
		if (magicSoundGen == 3) {ImpactMagicEnemy3.Play ();}
		if (magicSoundGen == 4) {ImpactMagicEnemy4.Play ();}
		if (magicSoundGen == 5) {ImpactMagicEnemy5.Play ();}

		yield return null;
	}

}
