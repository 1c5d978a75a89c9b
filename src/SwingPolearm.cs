/*
 * Drives the polearm weapon slot (WeaponSwap.WeaponEquip 7). Input callbacks from
 * PlayerInputActions call Attack, PowerAttack, Bash, Block and Unblock, which check shared
 * game-state flags and start coroutines that time animations, sounds, damage colliders and
 * projectile spawns. The shared statics WeaponSwap.Attacking and WeaponSwap.Blocking are set here
 * and read by these guards, so a swing locks out further attacks until its coroutine clears
 * Attacking. Block requests are stored as flags and started by Update, which also applies
 * PolearmLevel every frame to the level models and AllowedRange. BaseDamage and KnockBackDamage
 * are public static values written on each attack.
 */
using UnityEngine;

public class SwingPolearm : MonoBehaviour
{
	public static int BaseDamage;
	public static int KnockBackDamage;
	public GameObject ThePolearm;
	public GameObject ShieldWall;
	public AudioSource PolearmSwing;
	public AudioSource PolearmBash;
	public GameObject PolearmL2;
	public GameObject PolearmL3;
	public GameObject WeaponDamager;
	public GameObject WeaponDamagerL2;
	public GameObject WeaponDamagerL3;
	public GameObject ParryDamager;
	public GameObject ParryDamagerL2;
	public GameObject ParryDamagerL3;
	public Transform IBSpawnPoint;
	public Transform IBSpawnPoint2;
	public Transform IBSpawnPoint3;
	public Transform IBSpawnPoint4;
	public Transform IBSpawnPointP;
	public GameObject PlayerIBPrefab;
	public float IBRngSpeed = 10f;
	/// <summary>
	/// Bash reach in world units. Update overwrites it every frame from PolearmLevel (3.7, 4.7 or
	/// 5.7), so this initializer only holds until the first frame.
	/// </summary>
	public static float AllowedRange = 3.7f;
	private float TargetDistance;
	/// <summary>
	/// Only levels of 1 or less, 2 and 3 have branches. A value above 3 leaves the level models,
	/// the range and BaseDamage as they were last set.
	/// </summary>
	public static int PolearmLevel;
	/// <summary>
	/// Latched from ShieldManager.ParryTrigger when a swing starts and cleared when it ends. While
	/// set, the swing also enables ParryDamager.
	/// </summary>
	private bool parryAttack = false;
	/// <summary>
	/// True during the active part of a swing or bash. Update holds queued block and unblock
	/// requests until it clears.
	/// </summary>
	private bool swingOn = false;
	private bool blockOn = false;
	private bool blocking = false;
	private bool blockActivated = false;
	private bool unblock = false;
	/// <summary>
	/// Set only when PowerAttack passes its guards. A power attack refused by them leaves this
	/// false, so the later release still tries a normal Attack.
	/// </summary>
	private bool holdPerformed = false;
	private PlayerInputActions obj_PlayerInputActions;
	private void Awake()
	{
		obj_PlayerInputActions = new PlayerInputActions();
		// Releasing a hold cancels HoldAttack and calls Attack. After a hold that started a power
		// attack the release is ignored, however long the button stays down. A release
		// before the hold completes gives a normal swing.
		obj_PlayerInputActions.Actions.HoldAttack.performed += delegate
		{
			PowerAttack();
		};
		obj_PlayerInputActions.Actions.HoldAttack.canceled += delegate
		{
			if (!holdPerformed)
			{
				Attack();
			}
			holdPerformed = false;
		};
		obj_PlayerInputActions.Actions.Attack.performed += delegate
		{
			Attack();
		};
		obj_PlayerInputActions.Actions.Attack2.performed += delegate
		{
			Bash();
		};
		obj_PlayerInputActions.Actions.Secondary.performed += delegate
		{
			Block();
		};
		obj_PlayerInputActions.Actions.Secondary.canceled += delegate
		{
			Unblock();
		};
		obj_PlayerInputActions.Actions.Enable();
	}
	private void OnEnable()
	{
		obj_PlayerInputActions.Enable();
	}
	private void OnDisable()
	{
		obj_PlayerInputActions.Disable();
	}
	private void Update()
	{
		// Runs every frame and shows at most one upgrade model. For example, level 2 shows
		// PolearmL2, hides PolearmL3 and sets the bash range to 4.7.
		if (PolearmLevel <= 1)
		{
			PolearmL2.SetActive(value: false);
			PolearmL3.SetActive(value: false);
			AllowedRange = 3.7f;
		}
		if (PolearmLevel == 2)
		{
			PolearmL2.SetActive(value: true);
			PolearmL3.SetActive(value: false);
			AllowedRange = 4.7f;
		}
		if (PolearmLevel == 3)
		{
			PolearmL2.SetActive(value: false);
			PolearmL3.SetActive(value: true);
			AllowedRange = 5.7f;
		}
		// A queued block waits here while a swing runs. The flag is cleared only once the block
		// starts, so holding the button through a swing raises the block right after the swing.
		if (blocking && WeaponSwap.WeaponEquip == 7 && !swingOn && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && !SwimEffectScript.Swimming)
		{
			StartCoroutine(StartBlock());
			blocking = false;
		}
		// Unlike the block check, swimming does not hold back lowering the block.
		if (unblock && WeaponSwap.WeaponEquip == 7 && !swingOn && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive)
		{
			StartCoroutine(EndBlock());
			unblock = false;
		}
	}
	public void Attack()
	{
		// WeaponSwap.Attacking stays true for about 1 s per swing, so presses during a swing do
		// nothing.
		if (!GlobalHealth.PlayerDied && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 7 && !WeaponSwap.Attacking)
		{
			if (!blockOn)
			{
				// Example: GlobalStats.BaseDamage 10 at level 2 gives BaseDamage 60.
				if (PolearmLevel <= 1)
				{
					BaseDamage = GlobalStats.BaseDamage + 25;
				}
				if (PolearmLevel == 2)
				{
					BaseDamage = GlobalStats.BaseDamage + 50;
				}
				if (PolearmLevel == 3)
				{
					BaseDamage = GlobalStats.BaseDamage + 75;
				}
				StartCoroutine(PolearmSwingDelay());
				// Mana is checked here but spent inside the coroutines. Level 2 with at least 5
				// mana fires two projectiles for 5 in total. Level 3 with at least 10 runs both
				// coroutines for four projectiles and 10 in total.
				if (PolearmLevel >= 2 && GlobalMana.CurrentMana >= 5f)
				{
					StartCoroutine(PolearmL2Delay());
				}
				if (PolearmLevel == 3 && GlobalMana.CurrentMana >= 10f)
				{
					StartCoroutine(PolearmL3Delay());
				}
				WeaponSwap.Attacking = true;
			}
		}
	}
	public void Bash()
	{
		if (!GlobalHealth.PlayerDied && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 7 && !WeaponSwap.Attacking && !WeaponSwap.Blocking)
		{
			// The two coroutines run side by side: BashPolearm times the animation and the
			// lockout, and BashPolearmDelay applies the hit.
			StartCoroutine(BashPolearm());
			StartCoroutine(BashPolearmDelay());
		}
	}
	public void PowerAttack()
	{
		if (!GlobalHealth.PlayerDied && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 7 && !WeaponSwap.Attacking && !blockOn)
		{
			// Each power value is 10 above the normal swing at the same level, e.g. base 10 at
			// level 3 gives 95.
			if (PolearmLevel <= 1)
			{
				BaseDamage = GlobalStats.BaseDamage + 35;
			}
			if (PolearmLevel == 2)
			{
				BaseDamage = GlobalStats.BaseDamage + 60;
			}
			if (PolearmLevel == 3)
			{
				BaseDamage = GlobalStats.BaseDamage + 85;
			}
			holdPerformed = true;
			StartCoroutine(PolearmSwingDelayP());
			if (PolearmLevel >= 2 && GlobalMana.CurrentMana >= 5f)
			{
				StartCoroutine(PolearmL2PDelay());
			}
			if (PolearmLevel == 3 && GlobalMana.CurrentMana >= 10f)
			{
				StartCoroutine(PolearmL3PDelay());
			}
			WeaponSwap.Attacking = true;
		}
	}
	/// <summary>
	/// Only queues the request for Update. Clearing unblock drops a pending lower, so a quick
	/// re-press keeps the block up.
	/// </summary>
	public void Block()
	{
		blocking = true;
		unblock = false;
	}
	/// <summary>
	/// Raises the block within one frame: it sets the local and shared blocking flags and
	/// ShieldManager.Parry, shows ShieldWall and plays the raise animation.
	/// </summary>
	private System.Collections.IEnumerator StartBlock()
	{
		blockOn = true;
		WeaponSwap.Blocking = true;
		ShieldManager.Parry = true;
		ShieldWall.SetActive(value: true);
		ThePolearm.GetComponent<Animation>().Play("PoleArmBlockUp");
		blockActivated = true;
		yield return null;
	}
	/// <summary>
	/// A lower is requested only after StartBlock has run. Clearing blocking drops a block that
	/// Update has not started yet.
	/// </summary>
	public void Unblock()
	{
		if (blockActivated)
		{
			unblock = true;
		}
		blocking = false;
	}
	/// <summary>
	/// Hides the shield at once but leaves WeaponSwap.Blocking set for 0.25 s through Unshield. The
	/// lowering animation plays only if a block was up.
	/// </summary>
	private System.Collections.IEnumerator EndBlock()
	{
		StartCoroutine(Unshield());
		ShieldWall.SetActive(value: false);
		if (blockOn)
		{
			ThePolearm.GetComponent<Animation>().Play("PoleArmBlockDown");
		}
		blockOn = false;
		yield return null;
	}
	/// <summary>
	/// Timeline from the call: at 0 s the shield drops and the sound and animation start; at 0.2 s
	/// the collider for the current level turns on (plus ParryDamager after a parry); at 0.8 s all
	/// colliders turn off and swingOn clears; at 1.0 s Attacking is released.
	/// </summary>
	private System.Collections.IEnumerator PolearmSwingDelay()
	{
		swingOn = true;
		if (ShieldManager.ParryTrigger)
		{
			parryAttack = true;
		}
		ShieldWall.SetActive(value: false);
		WeaponSwap.Blocking = false;
		PolearmSwing.pitch = UnityEngine.Random.Range(0.9f, 1f);
		PolearmSwing.Play();
		ThePolearm.GetComponent<Animation>().Play("PoleArmSwing1");
		yield return new WaitForSeconds(0.2f);
		if (parryAttack)
		{
			ParryDamager.SetActive(value: true);
		}
		if (PolearmLevel <= 1)
		{
			WeaponDamager.SetActive(value: true);
		}
		if (PolearmLevel == 2)
		{
			WeaponDamagerL2.SetActive(value: true);
		}
		if (PolearmLevel == 3)
		{
			WeaponDamagerL3.SetActive(value: true);
		}
		yield return new WaitForSeconds(0.6f);
		// All three level colliders are switched off, not just the one enabled, so a level change
		// during the swing still leaves none on.
		WeaponDamager.SetActive(value: false);
		WeaponDamagerL2.SetActive(value: false);
		WeaponDamagerL3.SetActive(value: false);
		ParryDamager.SetActive(value: false);
		swingOn = false;
		yield return new WaitForSeconds(0.2f);
		WeaponSwap.Attacking = false;
		parryAttack = false;
	}
	/// <summary>
	/// Fires a projectile from each of two spawn points at 0.4 s and 0.6 s, each moving at
	/// IBRngSpeed along its point's forward axis and costing 2 and then 3 mana.
	/// </summary>
	private System.Collections.IEnumerator PolearmL2Delay()
	{
		yield return new WaitForSeconds(0.4f);
		GameObject gameObject = Object.Instantiate(PlayerIBPrefab, IBSpawnPoint.position, IBSpawnPoint.rotation);
		gameObject.GetComponent<Rigidbody>().velocity = IBSpawnPoint.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 2f;
		yield return new WaitForSeconds(0.2f);
		GameObject gameObject2 = Object.Instantiate(PlayerIBPrefab, IBSpawnPoint2.position, IBSpawnPoint2.rotation);
		gameObject2.GetComponent<Rigidbody>().velocity = IBSpawnPoint2.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 3f;
	}
	/// <summary>
	/// Same pattern at 0.2 s and 0.8 s from the third and fourth spawn points. Together with
	/// PolearmL2Delay at level 3, it spreads four shots over 0.2–0.8 s.
	/// </summary>
	private System.Collections.IEnumerator PolearmL3Delay()
	{
		yield return new WaitForSeconds(0.2f);
		GameObject gameObject = Object.Instantiate(PlayerIBPrefab, IBSpawnPoint3.position, IBSpawnPoint3.rotation);
		gameObject.GetComponent<Rigidbody>().velocity = IBSpawnPoint3.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 2f;
		yield return new WaitForSeconds(0.6f);
		GameObject gameObject2 = Object.Instantiate(PlayerIBPrefab, IBSpawnPoint4.position, IBSpawnPoint4.rotation);
		gameObject2.GetComponent<Rigidbody>().velocity = IBSpawnPoint4.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 3f;
	}
	/// <summary>
	/// Same timeline and collider handling as PolearmSwingDelay, with a higher random pitch
	/// (1.1–1.9) and the power animation.
	/// </summary>
	private System.Collections.IEnumerator PolearmSwingDelayP()
	{
		swingOn = true;
		if (ShieldManager.ParryTrigger)
		{
			parryAttack = true;
		}
		ShieldWall.SetActive(value: false);
		WeaponSwap.Blocking = false;
		PolearmSwing.pitch = UnityEngine.Random.Range(1.1f, 1.9f);
		PolearmSwing.Play();
		ThePolearm.GetComponent<Animation>().Play("PoleArmPSwingAnim");
		yield return new WaitForSeconds(0.2f);
		if (parryAttack)
		{
			ParryDamager.SetActive(value: true);
		}
		if (PolearmLevel <= 1)
		{
			WeaponDamager.SetActive(value: true);
		}
		if (PolearmLevel == 2)
		{
			WeaponDamagerL2.SetActive(value: true);
		}
		if (PolearmLevel == 3)
		{
			WeaponDamagerL3.SetActive(value: true);
		}
		yield return new WaitForSeconds(0.6f);
		WeaponDamager.SetActive(value: false);
		WeaponDamagerL2.SetActive(value: false);
		WeaponDamagerL3.SetActive(value: false);
		ParryDamager.SetActive(value: false);
		swingOn = false;
		yield return new WaitForSeconds(0.2f);
		WeaponSwap.Attacking = false;
		parryAttack = false;
	}
	/// <summary>
	/// Power variant: both shots leave from the single IBSpawnPointP, at 0.4 s and 0.6 s.
	/// </summary>
	private System.Collections.IEnumerator PolearmL2PDelay()
	{
		yield return new WaitForSeconds(0.4f);
		GameObject gameObject = Object.Instantiate(PlayerIBPrefab, IBSpawnPointP.position, IBSpawnPointP.rotation);
		gameObject.GetComponent<Rigidbody>().velocity = IBSpawnPointP.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 2f;
		yield return new WaitForSeconds(0.2f);
		GameObject gameObject2 = Object.Instantiate(PlayerIBPrefab, IBSpawnPointP.position, IBSpawnPointP.rotation);
		gameObject2.GetComponent<Rigidbody>().velocity = IBSpawnPointP.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 3f;
	}
	/// <summary>
	/// Power variant: both shots leave from IBSpawnPointP, at 0.2 s and 0.8 s.
	/// </summary>
	private System.Collections.IEnumerator PolearmL3PDelay()
	{
		yield return new WaitForSeconds(0.2f);
		GameObject gameObject = Object.Instantiate(PlayerIBPrefab, IBSpawnPointP.position, IBSpawnPointP.rotation);
		gameObject.GetComponent<Rigidbody>().velocity = IBSpawnPointP.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 2f;
		yield return new WaitForSeconds(0.6f);
		GameObject gameObject2 = Object.Instantiate(PlayerIBPrefab, IBSpawnPointP.position, IBSpawnPointP.rotation);
		gameObject2.GetComponent<Rigidbody>().velocity = IBSpawnPointP.forward * IBRngSpeed;
		GlobalMana.CurrentMana -= 3f;
	}
	/// <summary>
	/// Casts an unlimited ray forward from this object at the moment of the call. If the first hit
	/// lies within AllowedRange, BashEnemy is sent to that hit's transform 0.2 s later, and objects
	/// without a receiver are skipped.
	/// </summary>
	private System.Collections.IEnumerator BashPolearmDelay()
	{
		// Example: GlobalStats.BaseDamage 10 and KnockbackBonus 5 give 40.
		KnockBackDamage = GlobalStats.BaseDamage + 25 + GlobalStats.KnockbackBonus;
		if (Physics.Raycast(base.transform.position, base.transform.TransformDirection(Vector3.forward), out var hitInfo))
		{
			TargetDistance = hitInfo.distance;
			if (TargetDistance <= AllowedRange)
			{
				yield return new WaitForSeconds(0.2f);
				hitInfo.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.31f);
			}
		}
	}
	/// <summary>
	/// Locks attacks and defers block changes for 1.1 s while the bash animation plays.
	/// </summary>
	private System.Collections.IEnumerator BashPolearm()
	{
		swingOn = true;
		WeaponSwap.Attacking = true;
		PolearmBash.pitch = UnityEngine.Random.Range(0.55f, 0.65f);
		PolearmBash.Play();
		ThePolearm.GetComponent<Animation>().Play("PoleArmBashAnim");
		yield return new WaitForSeconds(1.1f);
		swingOn = false;
		WeaponSwap.Attacking = false;
	}
	/// <summary>
	/// After 0.25 s, clears the shared Blocking flag only if no new block started in the meantime.
	/// </summary>
	private System.Collections.IEnumerator Unshield()
	{
		yield return new WaitForSeconds(0.25f);
		if (!blockOn)
		{
			WeaponSwap.Blocking = false;
		}
	}
}
