/*
 * Drives one character's combat: sword swings, a held power swing, a shield bash, a block, and a
 * magic cast that spends mana to fire projectiles. Input callbacks registered in Awake call
 * Attack, PowerAttack, Bash, Block and Unblock, which check the shared game state and start timed
 * coroutines. Those coroutines toggle damager objects and the static WeaponSwap.Attacking and
 * WeaponSwap.Blocking flags that gate further input. Block requests are only queued by the
 * callbacks; Update starts or ends the block once no swing is running.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.InputSystem;

public class WarlockWeapons : MonoBehaviour
{
	/// <summary>
	/// Projectile launch speed; the spawned body's velocity is the spawn point's forward direction
	/// times this, so 30 units per second.
	/// </summary>
	float MBRngSpeed = 30;

	public GameObject TheMagicHand;
	public GameObject TheCastGroup;
	public GameObject TheTorch;
	public GameObject TheSword;
	public GameObject ShieldWall;
	public GameObject WeaponDamager;
	public GameObject ParryDamager;
	public GameObject WeaponTrails;
	public Transform MBSpawnPoint;

	public AudioSource MagicShoot;
	public AudioSource SwordSwing1;
	public AudioSource SwordSwing2;
	public AudioSource SwordSwing3;
	public AudioSource TorchDraw;

	public GameObject PlayerMBPrefab;

	[SerializeField] private ParticleSystem MMParticle;

	float TargetDistance;
	/// <summary>
	/// Static, so one value exists for every instance; each sword swing overwrites it before its
	/// damager turns on.
	/// </summary>
	public static int BaseDamage;
	public static int KnockBackDamage;
	/// <summary>
	/// Maximum raycast distance at which a bash reaches its target.
	/// </summary>
	float AllowedRange = 1.5f;

    int SwingGen;
    int SoundGen;
    public bool parryAttack;
    /// <summary>
    /// True while a swing's damage window runs; Update holds off block changes until it clears.
    /// </summary>
    bool swingOn;
    bool blockOn;
    bool blocking;
    /// <summary>
    /// Set when a block starts; Unblock only queues an unblock after this is set.
    /// </summary>
    bool blockActivated;
    bool unblock;
    /// <summary>
    /// Marks that a hold reached its performed stage, so the release on cancel does not also fire a
    /// normal attack.
    /// </summary>
    bool holdPerformed;

    PlayerInputActions obj_PlayerInputActions;

	void Awake()
    {
        // Created in Awake so the object exists before OnEnable runs and enables it.
        obj_PlayerInputActions = new PlayerInputActions();

        obj_PlayerInputActions.Actions.HoldAttack.performed += i => PowerAttack();
        // Releasing a held attack fires a normal Attack only if the hold started no power attack.
        obj_PlayerInputActions.Actions.HoldAttack.canceled += i => { if (holdPerformed == false) Attack(); holdPerformed = false; };

        obj_PlayerInputActions.Actions.Attack.performed += i => Attack();
        obj_PlayerInputActions.Actions.Attack2.performed += i => Bash();

        obj_PlayerInputActions.Actions.Secondary.performed += i => Block();
        obj_PlayerInputActions.Actions.Secondary.canceled += i => Unblock();
        obj_PlayerInputActions.Actions.Enable();

    }

    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    public void Attack()
    {	
    	// All three attack entry points share this gate: character 7 in play, and no pause menu,
    	// death, level-up upgrade or soul stone screen.
    	if(CharacterConfig.CharacterInPlay == 7 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
    	{
	    	if(WeaponSwap.WeaponEquip == 1 && WeaponSwap.Attacking == false && blockOn == false)
	    	{
	    		// With a GlobalStats.BaseDamage of 10, a normal swing deals 22 and a power swing
	    		// 28.
	    		BaseDamage = GlobalStats.BaseDamage + 12;
		    	StartCoroutine(SwingingSword());
	    	}
	    	// Requires more than 1 mana, and the cast spends 1 after 0.2 s.
	    	if(WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && WeaponSwap.Blocking == false && GlobalMana.CurrentMana > 1)
	    	{
				StartCoroutine(PunchDelay());
				StartCoroutine(PunchA());
	    	}
		}
    }

    public void Bash()
    {
    	if(CharacterConfig.CharacterInPlay == 7 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
    	{
	    	if(WeaponSwap.WeaponEquip == 1 && WeaponSwap.Attacking == false && WeaponSwap.Blocking == false)
	    	{	
				StartCoroutine(BashDelay());
				StartCoroutine(BashSword());
	    	}
		}
    }


    public void PowerAttack()
    {
    	if(CharacterConfig.CharacterInPlay == 7 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
    	{
	    	if(WeaponSwap.WeaponEquip == 1 && WeaponSwap.Attacking == false && blockOn == false)
	    	{
	    		BaseDamage = GlobalStats.BaseDamage + 18;
	    		holdPerformed = true;
		    	StartCoroutine(SwingingSwordP());
	    	}
	    	// Requires more than 3 mana, because PunchDelayP spends 1 per shot over three shots.
	    	if(WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && WeaponSwap.Blocking == false && GlobalMana.CurrentMana > 3)
	    	{
				holdPerformed = true;
				StartCoroutine(PunchDelayP());
				StartCoroutine(PunchP());
	    	}
		}
    }

	void Update()
	{
		// A queued block waits here, left set, until any running swing clears swingOn, then starts
		// on the next frame.
		if((blocking == true) && WeaponSwap.WeaponEquip == 1 && swingOn == false  && CharacterConfig.CharacterInPlay == 7 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false  && SwimEffectScript.Swimming == false)
		{
			StartCoroutine(StartBlock());
			blocking = false;
		}
		if((unblock == true) && WeaponSwap.WeaponEquip == 1 && swingOn == false  && CharacterConfig.CharacterInPlay == 7 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false)
		{
			StartCoroutine(EndBlock());
			unblock = false;
		}
	}
	
	/// <summary>
	/// Only queues the request; clearing unblock drops any release still waiting from an earlier
	/// press.
	/// </summary>
	public void Block()
	{
		blocking = true;
		unblock = false;
	}

	IEnumerator StartBlock()
    {
    	blockOn = true;
		WeaponSwap.Blocking = true;
		ShieldManager.Parry = true;
		ShieldWall.SetActive(true);
		TheSword.GetComponent<Animation>().Play("SwordBlockUp");
		blockActivated = true;
		yield return null;
	}

	/// <summary>
	/// Clearing blocking drops a block that was queued but not yet started.
	/// </summary>
	public void Unblock()
    {
    	if(blockActivated == true)
    	{
    		unblock =true;
    	}
    	blocking = false;
	}

	IEnumerator EndBlock()
    {
    	// Unshield clears WeaponSwap.Blocking 0.25 s later, and only if no new block has set
    	// blockOn again by then.
    	StartCoroutine(Unshield());
    	
		ShieldWall.SetActive(false);

		// Lowers the sword only if a block was actually raised.
		if(blockOn == true)
		{
			TheSword.GetComponent<Animation>().Play("SwordBlockDown");
		}

		blockOn = false;
		yield return null;
	}

    IEnumerator SwingingSword()
    {
    	swingOn = true;

		// A swing started while the shield's parry trigger is set also turns on the parry damager.
		if(ShieldManager.ParryTrigger == true)
		{
			parryAttack = true;
		}

		WeaponSwap.Attacking = true;

		// Swinging drops the shield and the global block flag at once.
		ShieldWall.SetActive(false);
		WeaponSwap.Blocking = false;

    	// Integer Random.Range excludes the maximum, so this picks 1, 2 or 3, one per swing
    	// variant.
    	SwingGen = Random.Range(1, 4);

    	if(SwingGen == 1)
    	{
        	SwordSwing1.Play();
    		TheSword.GetComponent<Animation>().Play("HBSwordAttack1");
    	}

    	if(SwingGen == 2)
    	{
        	SwordSwing2.Play();
    		TheSword.GetComponent<Animation>().Play("HBSwordAttack2");
    	}

    	if(SwingGen == 3)
    	{
        	SwordSwing3.Play();
    		TheSword.GetComponent<Animation>().Play("HBSwordAttack3");
    	}

		// Timeline: damage starts at 0.1 s, stops at 0.5 s, when blocking may resume, and new
		// attacks are allowed at 0.7 s.
		yield return new WaitForSeconds (0.1f);
		if(parryAttack == true)
		{
			ParryDamager.SetActive(true);
		}
		WeaponDamager.SetActive(true);
		WeaponTrails.SetActive(true);
		yield return new WaitForSeconds (0.4f);
		WeaponTrails.SetActive(false);
		WeaponDamager.SetActive(false);
		ParryDamager.SetActive(false);
		swingOn = false;
		yield return new WaitForSeconds (0.2f);
		WeaponSwap.Attacking = false;

		parryAttack = false;
    }

    IEnumerator SwingingSwordP()
    {
    	swingOn = true;

		if(ShieldManager.ParryTrigger == true)
		{
			parryAttack = true;
		}

		WeaponSwap.Attacking = true;

		ShieldWall.SetActive(false);
		WeaponSwap.Blocking = false;

        // Pitch is randomized slightly low on each power swing.
        SwordSwing2.pitch = (Random.Range(0.85f , 0.95f));
        SwordSwing2.Play();

		yield return new WaitForSeconds (0.1f);

		if(parryAttack == true)
		{
			ParryDamager.SetActive(true);
		}

		WeaponDamager.SetActive(true);
		WeaponTrails.SetActive(true);
		TheSword.GetComponent<Animation>().Play("SwordAttackP");
		// The power swing keeps its damager on for 0.7 s; swingOn clears at 0.8 s and Attacking at
		// 1.0 s.
		yield return new WaitForSeconds (0.4f);
        SwordSwing3.pitch = (Random.Range(0.85f , 0.95f));
        SwordSwing3.Play();
		yield return new WaitForSeconds (0.3f);
		WeaponTrails.SetActive(false);
		WeaponDamager.SetActive(false);
		ParryDamager.SetActive(false);
		swingOn = false;
		yield return new WaitForSeconds (0.2f);
		WeaponSwap.Attacking = false;

		parryAttack = false;
    }

    /// <summary>
    /// Fires one projectile from MBSpawnPoint after 0.2 s, subtracting 1 mana.
    /// </summary>
    IEnumerator PunchDelay()
    {
		yield return new WaitForSeconds (0.2f);
    	
    	GlobalMana.CurrentMana -=1;
        MagicShoot.pitch = (Random.Range(0.95f , 1.05f));
        MagicShoot.Play();
        MMParticle.Play();

    	GameObject MysanaMB = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
		MysanaMB.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;

    	yield return new WaitForSeconds (0.5f);
    }

    /// <summary>
    /// Fires three projectiles 0.2 s apart, at 0.2, 0.4 and 0.6 s, each costing 1 mana.
    /// </summary>
    IEnumerator PunchDelayP()
    {
		yield return new WaitForSeconds (0.2f);
    	
    	GlobalMana.CurrentMana -=1;
        MagicShoot.pitch = (Random.Range(0.95f , 1.05f));
        MagicShoot.Play();
        MMParticle.Play();

    	GameObject MysanaMB = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
		MysanaMB.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;

		yield return new WaitForSeconds (0.2f);

    	GlobalMana.CurrentMana -=1;
        MagicShoot.pitch = (Random.Range(0.95f , 1.05f));
        MagicShoot.Play();
        MMParticle.Play();

    	MysanaMB = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
		MysanaMB.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;

		yield return new WaitForSeconds (0.2f);

    	GlobalMana.CurrentMana -=1;
        MagicShoot.pitch = (Random.Range(0.95f , 1.05f));
        MagicShoot.Play();
        MMParticle.Play();

    	MysanaMB = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
		MysanaMB.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;

    	yield return new WaitForSeconds (0.5f);
    }

    /// <summary>
    /// Plays the cast animations and holds WeaponSwap.Attacking for 0.7 s, which blocks new attacks
    /// while PunchDelay fires.
    /// </summary>
    IEnumerator PunchA()
    {
    	WeaponSwap.Attacking = true;

    	SwingGen = Random.Range(1, 7);

    	TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandAttack");
    	TheTorch.GetComponent<Animation>().Play("KortOffhandCastAnim");

		TheMagicHand.GetComponent<Animation>().Stop("KortCastHandRIdle");
		TheMagicHand.GetComponent<Animation>().Play("KortCastHandRCast");
		yield return new WaitForSeconds (0.7f);
		TheMagicHand.GetComponent<Animation>().Stop("KortCastHandRCast");
		TheMagicHand.GetComponent<Animation>().Play("KortCastHandRIdle");
		WeaponSwap.Attacking = false;
    }

    /// <summary>
    /// Same as PunchA but holds WeaponSwap.Attacking for 1.1 s, longer than the three shots take.
    /// </summary>
    IEnumerator PunchP()
    {
    	WeaponSwap.Attacking = true;

    	SwingGen = Random.Range(1, 7);

    	TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandAttack");
    	TheTorch.GetComponent<Animation>().Play("KortOffhandCastAnim");

		TheMagicHand.GetComponent<Animation>().Stop("KortCastHandRIdle");
		TheMagicHand.GetComponent<Animation>().Play("KortCastHandRCast");
		yield return new WaitForSeconds (1.1f);
		TheMagicHand.GetComponent<Animation>().Stop("KortCastHandRCast");
		TheMagicHand.GetComponent<Animation>().Play("KortCastHandRIdle");
		WeaponSwap.Attacking = false;
    }

    IEnumerator BashDelay()
    {

    	// For example, a base of 10 and a bonus of 5 give 27 knockback damage.
    	KnockBackDamage = GlobalStats.BaseDamage + 12 + GlobalStats.KnockbackBonus;
    	RaycastHit hit;
    
    	//Doing A Raycast
    
    	if(Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
    {
            //Getting Distance
            TargetDistance = hit.distance;
    
        //Checking if its withing shooting range
        if(TargetDistance <= AllowedRange)
        {
    		// Distance is measured once at the press; the message goes to that hit object 0.2 s
    		// later without checking again.
    		yield return new WaitForSeconds (0.2f);
 	       	//Sending Damage To Targets information
  	       	hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
 	       	yield return new WaitForSeconds (0.31f);
        }
    }

}

    /// <summary>
    /// Holds swingOn and WeaponSwap.Attacking for 0.7 s while the bash animation plays, at a
    /// slightly raised pitch.
    /// </summary>
    IEnumerator BashSword()
    {
    	swingOn = true;
		WeaponSwap.Attacking = true;
		

        SwordSwing1.pitch = (Random.Range(1.05f , 1.15f));
        SwordSwing1.Play();
		TheSword.GetComponent<Animation>().Play("SwordAttackB");
		yield return new WaitForSeconds (0.7f);
		swingOn = false;
		WeaponSwap.Attacking = false;
    }

    IEnumerator Unshield()
    {
		yield return new WaitForSeconds (0.25f);
		if(blockOn == false)
		{
			WeaponSwap.Blocking = false;
		}
    }

}
