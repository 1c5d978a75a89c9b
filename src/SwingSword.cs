/*
 * Drives the greatsword slot (WeaponSwap.WeaponEquip 5) with the same input wiring, queued block
 * handling and shared WeaponSwap flags as the polearm script. Normal and power attacks pick sounds
 * and animations at random and enable one damage collider plus trails for a timed window. The bash
 * hits by raycast and, from level 2 with enough mana, also launches a fireball. Update shows the
 * level model and refreshes FireballDamage every frame.
 */
using UnityEngine;

public class SwingSword : MonoBehaviour
{
	public static int BaseDamage;
	public static int KnockBackDamage;
	public GameObject TheSword;
	public GameObject ShieldWall;
	public GameObject WeaponDamager;
	public GameObject ParryDamager;
	public GameObject WeaponTrails;
	public AudioSource SwordSwing1;
	public AudioSource SwordSwing2;
	public AudioSource SwordSwing3;
	public AudioSource SwordSwing4;
	public AudioSource SwordBash;
	public GameObject GreatswordL2;
	public GameObject GreatswordL3;
	/// <summary>
	/// Bash reach, stored per instance. No level changes it.
	/// </summary>
	public float AllowedRange = 2.7f;
	private float TargetDistance;
	private int SwingGen;
	private int SoundGen;
	public static int GreatswordLevel;
	public Transform FBSpawnPoint;
	public GameObject PlayerFBPrefab;
	public AudioSource FireballShootSound;
	public AudioSource FireballSound;
	public static int FireballDamage;
	public float FBRngSpeed = 50f;
	private bool parryAttack = false;
	private bool swingOn = false;
	private bool blockOn = false;
	private bool blocking = false;
	private bool blockActivated = false;
	private bool unblock = false;
	private bool holdPerformed = false;
	private PlayerInputActions obj_PlayerInputActions;
	/// <summary>
	/// HoldAttack.canceled resets holdPerformed on every release, so each new hold starts from
	/// false.
	/// </summary>
	private void Awake()
	{
		obj_PlayerInputActions = new PlayerInputActions();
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
		// Only levels of 1 or less, 2 and 3 have branches, and each shows at most one upgrade
		// model.
		if (GreatswordLevel <= 1)
		{
			GreatswordL2.SetActive(value: false);
			GreatswordL3.SetActive(value: false);
		}
		if (GreatswordLevel == 2)
		{
			GreatswordL2.SetActive(value: true);
			GreatswordL3.SetActive(value: false);
		}
		if (GreatswordLevel == 3)
		{
			GreatswordL2.SetActive(value: false);
			GreatswordL3.SetActive(value: true);
		}
		// Recomputed every frame, e.g. MagicDamage 7 gives 17.
		FireballDamage = 10 + GlobalStats.MagicDamage;
		// A queued block waits until no swing or bash is running and the player is not swimming.
		if (blocking && WeaponSwap.WeaponEquip == 5 && !swingOn && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && !SwimEffectScript.Swimming)
		{
			StartCoroutine(StartBlock());
			blocking = false;
		}
		if (unblock && WeaponSwap.WeaponEquip == 5 && !swingOn && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive)
		{
			StartCoroutine(EndBlock());
			unblock = false;
		}
	}
	public void Attack()
	{
		// This guard includes blockOn, so an attack while the block is up is refused outright.
		if (!GlobalHealth.PlayerDied && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 5 && !WeaponSwap.Attacking && !blockOn)
		{
			// Example: GlobalStats.BaseDamage 10 at level 3 gives BaseDamage 70.
			if (GreatswordLevel <= 1)
			{
				BaseDamage = GlobalStats.BaseDamage + 20;
			}
			if (GreatswordLevel == 2)
			{
				BaseDamage = GlobalStats.BaseDamage + 40;
			}
			if (GreatswordLevel == 3)
			{
				BaseDamage = GlobalStats.BaseDamage + 60;
			}
			StartCoroutine(SwingingSword());
		}
	}
	public void Bash()
	{
		// Refused while blocking or while another attack holds WeaponSwap.Attacking.
		if (WeaponSwap.WeaponEquip == 5 && !WeaponSwap.Attacking && !WeaponSwap.Blocking && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && !PauseMenu1.PauseMenuActive)
		{
			StartCoroutine(BashSwordDelay());
			StartCoroutine(BashSword());
		}
	}
	public void PowerAttack()
	{
		if (!GlobalHealth.PlayerDied && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 5 && !WeaponSwap.Attacking && !blockOn)
		{
			// Adds a flat 25 whatever the level, e.g. base 10 gives 35.
			BaseDamage = GlobalStats.BaseDamage + 25;
			holdPerformed = true;
			StartCoroutine(SwingingSwordP());
		}
	}
	public void Block()
	{
		blocking = true;
		unblock = false;
	}
	private System.Collections.IEnumerator StartBlock()
	{
		blockOn = true;
		WeaponSwap.Blocking = true;
		ShieldManager.Parry = true;
		ShieldWall.SetActive(value: true);
		TheSword.GetComponent<Animation>().Play("SwordBlockUp");
		blockActivated = true;
		yield return null;
	}
	public void Unblock()
	{
		if (blockActivated)
		{
			unblock = true;
		}
		blocking = false;
	}
	private System.Collections.IEnumerator EndBlock()
	{
		StartCoroutine(Unshield());
		ShieldWall.SetActive(value: false);
		if (blockOn)
		{
			TheSword.GetComponent<Animation>().Play("SwordBlockDown");
		}
		blockOn = false;
		yield return null;
	}
	/// <summary>
	/// Sets WeaponSwap.Attacking itself. Timeline: the collider and trails turn on at 0.1 s, turn
	/// off at 0.5 s when swingOn clears, and Attacking is released at 0.7 s.
	/// </summary>
	private System.Collections.IEnumerator SwingingSword()
	{
		swingOn = true;
		if (ShieldManager.ParryTrigger)
		{
			parryAttack = true;
		}
		WeaponSwap.Attacking = true;
		ShieldWall.SetActive(value: false);
		WeaponSwap.Blocking = false;
		// The integer Random.Range excludes its upper bound, so this yields 1–4, each with equal
		// chance.
		SoundGen = UnityEngine.Random.Range(1, 5);
		if (SoundGen == 1)
		{
			SwordSwing1.Play();
		}
		if (SoundGen == 2)
		{
			SwordSwing2.Play();
		}
		if (SoundGen == 3)
		{
			SwordSwing3.Play();
		}
		if (SoundGen == 4)
		{
			SwordSwing4.Play();
		}
		// Values 2 and 3 both play SwordAttack2, so it plays half the time and each other
		// animation a quarter of the time.
		SwingGen = UnityEngine.Random.Range(1, 5);
		if (SwingGen == 1)
		{
			TheSword.GetComponent<Animation>().Play("SwordAttack1");
		}
		if (SwingGen == 2)
		{
			TheSword.GetComponent<Animation>().Play("SwordAttack2");
		}
		if (SwingGen == 3)
		{
			TheSword.GetComponent<Animation>().Play("SwordAttack2");
		}
		if (SwingGen == 4)
		{
			TheSword.GetComponent<Animation>().Play("SwordAttack3");
		}
		yield return new WaitForSeconds(0.1f);
		if (parryAttack)
		{
			ParryDamager.SetActive(value: true);
		}
		WeaponDamager.SetActive(value: true);
		WeaponTrails.SetActive(value: true);
		yield return new WaitForSeconds(0.4f);
		WeaponDamager.SetActive(value: false);
		ParryDamager.SetActive(value: false);
		WeaponTrails.SetActive(value: false);
		swingOn = false;
		yield return new WaitForSeconds(0.2f);
		WeaponSwap.Attacking = false;
		parryAttack = false;
	}
	/// <summary>
	/// Timeline: the first sound plays at 0 s, the collider and trails turn on at 0.1 s, a second
	/// sound plays at 0.4 s, everything turns off at 0.8 s, and Attacking is released at 1.0 s.
	/// </summary>
	private System.Collections.IEnumerator SwingingSwordP()
	{
		swingOn = true;
		if (ShieldManager.ParryTrigger)
		{
			parryAttack = true;
		}
		WeaponSwap.Attacking = true;
		ShieldWall.SetActive(value: false);
		WeaponSwap.Blocking = false;
		// Range(1, 3) yields 1 or 2, choosing between two swing sounds at a lowered pitch.
		SoundGen = UnityEngine.Random.Range(1, 3);
		if (SoundGen == 1)
		{
			SwordSwing2.pitch = UnityEngine.Random.Range(0.85f, 0.95f);
			SwordSwing2.Play();
		}
		if (SoundGen == 2)
		{
			SwordSwing3.pitch = UnityEngine.Random.Range(0.85f, 0.95f);
			SwordSwing3.Play();
		}
		TheSword.GetComponent<Animation>().Play("SwordAttackP");
		yield return new WaitForSeconds(0.1f);
		if (parryAttack)
		{
			ParryDamager.SetActive(value: true);
		}
		WeaponDamager.SetActive(value: true);
		WeaponTrails.SetActive(value: true);
		yield return new WaitForSeconds(0.3f);
		SoundGen = UnityEngine.Random.Range(1, 3);
		if (SoundGen == 1)
		{
			SwordSwing2.pitch = UnityEngine.Random.Range(0.85f, 0.95f);
			SwordSwing2.Play();
		}
		if (SoundGen == 2)
		{
			SwordSwing1.pitch = UnityEngine.Random.Range(0.85f, 0.95f);
			SwordSwing1.Play();
		}
		yield return new WaitForSeconds(0.4f);
		WeaponDamager.SetActive(value: false);
		ParryDamager.SetActive(value: false);
		WeaponTrails.SetActive(value: false);
		swingOn = false;
		yield return new WaitForSeconds(0.2f);
		WeaponSwap.Attacking = false;
		parryAttack = false;
	}
	private System.Collections.IEnumerator BashSwordDelay()
	{
		// The ray is cast at the moment of the call, and the hit message follows 0.3 s later.
		// Example: base 10 and bonus 5 give 35.
		KnockBackDamage = GlobalStats.BaseDamage + 20 + GlobalStats.KnockbackBonus;
		if (Physics.Raycast(base.transform.position, base.transform.TransformDirection(Vector3.forward), out var hitInfo))
		{
			TargetDistance = hitInfo.distance;
			if (TargetDistance <= AllowedRange)
			{
				yield return new WaitForSeconds(0.3f);
				hitInfo.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.4f);
			}
		}
	}
	/// <summary>
	/// The fireball fires 0.3 s in and needs more than 5 mana, so exactly 5 is not enough. It costs
	/// 5 and flies along FBSpawnPoint's forward axis at FBRngSpeed. The whole bash locks out
	/// attacks for 0.7 s.
	/// </summary>
	private System.Collections.IEnumerator BashSword()
	{
		swingOn = true;
		WeaponSwap.Attacking = true;
		SwordBash.pitch = UnityEngine.Random.Range(0.65f, 0.75f);
		SwordBash.Play();
		TheSword.GetComponent<Animation>().Play("SwordAttackB");
		yield return new WaitForSeconds(0.3f);
		if (GreatswordLevel >= 2 && GlobalMana.CurrentMana > 5f)
		{
			FireballShootSound.Play();
			GameObject gameObject = Object.Instantiate(PlayerFBPrefab, FBSpawnPoint.position, FBSpawnPoint.rotation);
			gameObject.GetComponent<Rigidbody>().velocity = FBSpawnPoint.forward * FBRngSpeed;
			GlobalMana.CurrentMana -= 5f;
		}
		yield return new WaitForSeconds(0.4f);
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
