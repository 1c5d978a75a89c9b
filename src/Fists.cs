/*
 * Runs the fist weapon for character 3. Input callbacks check shared static game state, then start
 * coroutines that play hand animations and sounds and switch damage objects on for short windows.
 * Block and unblock input only set request flags. Update turns each request into StartBlock or
 * EndBlock once no swing is running, so a block pressed mid-punch waits for that punch to finish.
 * WeaponSwap.Attacking and WeaponSwap.Blocking are written here and also checked by the attack
 * entry points, which keeps swings from overlapping.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Fists : MonoBehaviour
{
    /// <summary>
    /// Damage of the current punch, written on every attack: the base stat plus 10 for a normal
    /// punch or plus 15 for a power punch. For example, a base of 20 gives 30 or 35. Being static,
    /// it holds the value from the last punch of any instance.
    /// </summary>
    public static int BaseDamage;
    /// <summary>
    /// Bash damage, written by BashDelay before each raycast: the base stat plus 10 plus the
    /// knockback bonus. For example, 20 + 10 + 4 gives 34.
    /// </summary>
    public static int KnockBackDamage;
    public GameObject TheFists;
    public GameObject TheRFist;
    public GameObject TheLFist;
    public GameObject ShieldWall;
    public GameObject MonkLeg;
    public GameObject ShieldEffect;
    public GameObject WeaponDamager;
    public GameObject ParryDamager;
    [SerializeField] private ParticleSystem ParryParticle;
    public AudioSource FistSwing1;
    public AudioSource FistSwing2;
    public AudioSource FistBash;
    public AudioSource FistDraw;
    public AudioSource TorchBash;
    public AudioSource ShieldUp;
    public AudioSource Knockback;
    /// <summary>
    /// Largest raycast hit distance, in world units, at which a bash still sends its knockback.
    /// </summary>
    private float AllowedRange = 1.5f;
    private float TargetDistance;
    private int SwingGen;
    private int SoundGen;
    /// <summary>
    /// Set when a punch starts while ShieldManager.ParryTrigger is true. While set, ParryDamager is
    /// switched on beside WeaponDamager. It is cleared when the punch recovery ends.
    /// </summary>
    public bool parryAttack;
    /// <summary>
    /// True from the start of a punch or bash until its hit window closes. Update holds queued
    /// block and unblock requests while it is set.
    /// </summary>
    private bool swingOn;
    /// <summary>
    /// True while the guard is raised. Attack and PowerAttack refuse to punch while it is set.
    /// </summary>
    private bool blockOn;
    /// <summary>
    /// Queued request to raise the guard, consumed by Update.
    /// </summary>
    private bool blocking;
    /// <summary>
    /// Set once StartBlock has run. Unblock queues a lowering only after this.
    /// </summary>
    private bool blockActivated;
    /// <summary>
    /// Queued request to lower the guard, consumed by Update.
    /// </summary>
    private bool unblock;
    /// <summary>
    /// Marks that the current hold already fired a power punch, so the following canceled callback
    /// skips the normal punch and only clears this flag.
    /// </summary>
    private bool holdPerformed;

    // New input systemv
    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        // The actions are created in Awake, which runs before OnEnable, so OnEnable always has an
        // object to enable.
        obj_PlayerInputActions = new PlayerInputActions();
        // WHEN RELEASING ATTACK
        obj_PlayerInputActions.Actions.HoldAttack.performed += _ => PowerAttack();

        // Canceled also fires after a performed hold ends; a normal punch is requested then only
        // if the hold started no power punch.
        obj_PlayerInputActions.Actions.HoldAttack.canceled += _ => { if (holdPerformed == false) Attack(); holdPerformed = false; };

        // WHEN PRESSING ATTACK
        obj_PlayerInputActions.Actions.Attack.performed += _ => Attack();

        // BASH ATTACK
        obj_PlayerInputActions.Actions.Attack2.performed += _ => Bash();

        // BLOCK ATTACK
        obj_PlayerInputActions.Actions.Secondary.performed += _ => Block();
        // Releasing block queues a lowering only if a guard was raised. A release before that just
        // drops the pending raise.
        obj_PlayerInputActions.Actions.Secondary.canceled += _ => Unblock();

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

    public void Attack()
    {
        // Gate shared with Bash and PowerAttack. The player must be alive, character 3 in play,
        // the pause, level-up upgrade and soul stone menus closed, WeaponSwap.WeaponEquip equal to
        // 1, and no attack running.
        if (GlobalHealth.PlayerDied == false && CharacterConfig.CharacterInPlay == 3)
        {
            if (PauseMenu1.PauseMenuActive == false)
            {
                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                {
                    if (UpgradeMenu.SoulStoneActive == false)
                    {
                        if (WeaponSwap.WeaponEquip == 1)
                        {
                            if (WeaponSwap.Attacking == false)
                            {
                                if (blockOn == false)
                                {
                                    // Written before the coroutine starts, so BaseDamage already
                                    // holds the normal-punch value when the hit window opens 0.15
                                    // s later.
                                    BaseDamage = GlobalStats.BaseDamage + 10;
                                    StartCoroutine(PunchA());
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void Bash()
    {
        if (GlobalHealth.PlayerDied == false && CharacterConfig.CharacterInPlay == 3)
        {
            if (PauseMenu1.PauseMenuActive == false)
            {
                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                {
                    if (UpgradeMenu.SoulStoneActive == false)
                    {
                        if (WeaponSwap.WeaponEquip == 1)
                        {
                            // Bash checks WeaponSwap.Blocking rather than blockOn. Because
                            // Unshield clears Blocking only 0.25 s after lowering, a bash is
                            // refused for that long after unblocking.
                            if (WeaponSwap.Attacking == false && WeaponSwap.Blocking == false)
                            {
                                // Both coroutines run side by side. BashDelay delivers the
                                // knockback after 0.2 s while BashFist plays the 0.7 s kick.
                                StartCoroutine(BashDelay());
                                StartCoroutine(BashFist());
                            }
                        }
                    }
                }
            }
        }
    }

    public void PowerAttack()
    {
        if (GlobalHealth.PlayerDied == false && CharacterConfig.CharacterInPlay == 3)
        {
            if (PauseMenu1.PauseMenuActive == false)
            {
                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                {
                    if (UpgradeMenu.SoulStoneActive == false)
                    {
                        if (WeaponSwap.WeaponEquip == 1)
                        {
                            if (WeaponSwap.Attacking == false)
                            {
                                if (blockOn == false)
                                {
                                    BaseDamage = GlobalStats.BaseDamage + 15;
                                    // Set before the hold's canceled callback fires, so that
                                    // callback skips the normal punch.
                                    holdPerformed = true;
                                    StartCoroutine(PunchP());
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void Update()
    {
        // Requests are polled every frame instead of acted on in the callbacks. This way a block
        // asked for during a swing starts as soon as swingOn drops. Raising is refused while
        // swimming; lowering has no such check.
        if (blocking == true)
        {
            if (WeaponSwap.WeaponEquip == 1)
            {
                if (swingOn == false)
                {
                    if (CharacterConfig.CharacterInPlay == 3)
                    {
                        if (PauseMenu1.PauseMenuActive == false)
                        {
                            if (GlobalHealth.PlayerDied == false)
                            {
                                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                                {
                                    if (UpgradeMenu.SoulStoneActive == false)
                                    {
                                        if (SwimEffectScript.Swimming == false)
                                        {
                                            StartCoroutine(StartBlock());
                                            // Clearing the request right after starting makes the
                                            // guard rise once per press.
                                            blocking = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (unblock == true)
        {
            if (WeaponSwap.WeaponEquip == 1)
            {
                if (swingOn == false)
                {
                    if (CharacterConfig.CharacterInPlay == 3)
                    {
                        if (PauseMenu1.PauseMenuActive == false)
                        {
                            if (GlobalHealth.PlayerDied == false)
                            {
                                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                                {
                                    if (UpgradeMenu.SoulStoneActive == false)
                                    {
                                        // Clearing unblock after starting EndBlock runs the
                                        // lowering once per release.
                                        StartCoroutine(EndBlock());
                                        unblock = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void Block()
    {
        // Pressing cancels any pending lowering. A release and press landing before the same
        // Update therefore end with the guard raised.
        blocking = true;
        unblock = false;
    }

    /// <summary>
    /// Raises the guard within one frame. It sets blockOn, WeaponSwap.Blocking and
    /// ShieldManager.Parry, shows the shield objects and plays both block-up animations.
    /// </summary>
    private System.Collections.IEnumerator StartBlock()
    {
        blockOn = true;
        ShieldUp.Play();
        ShieldEffect.SetActive(true);
        WeaponSwap.Blocking = true;
        ShieldManager.Parry = true;
        ShieldWall.SetActive(true);
        TheLFist.GetComponent<Animation>().Play("FistLBlockUp");
        TheRFist.GetComponent<Animation>().Play("FistRBlockUp");
        blockActivated = true;
        yield return null;
    }

    public void Unblock()
    {
        if (blockActivated == true)
        {
            unblock = true;
        }

        blocking = false;
    }

    /// <summary>
    /// Hides the shield at once but leaves WeaponSwap.Blocking to Unshield. The down animations
    /// play only if the guard is still marked on.
    /// </summary>
    private System.Collections.IEnumerator EndBlock()
    {
        StartCoroutine(Unshield());
        ShieldEffect.SetActive(false);
        ShieldWall.SetActive(false);
        if (blockOn == true)
        {
            TheLFist.GetComponent<Animation>().Play("FistLBlockDown");
            TheRFist.GetComponent<Animation>().Play("FistRBlockDown");
        }

        blockOn = false;
        yield return null;
    }

    /// <summary>
    /// Normal punch timeline: a 0.15 s wind-up, then a 0.1 s hit window with WeaponDamager on (and
    /// ParryDamager on a parry punch). After that comes 0.21 s of recovery before
    /// WeaponSwap.Attacking is released, about 0.46 s in all.
    /// </summary>
    private System.Collections.IEnumerator PunchA()
    {
        swingOn = true;

        if (ShieldManager.ParryTrigger == true)
        {
            parryAttack = true;
        }

        WeaponSwap.Attacking = true;
        // Punching drops the shield wall and the shared blocking flag.
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        // Integer Random.Range excludes its upper bound, so SwingGen is 1 to 5, picking one of
        // five animation pairs. Left-hand punches sound FistSwing2 and right-hand punches
        // FistSwing1, each with a random pitch between 0.95 and 1.05.
        SwingGen = UnityEngine.Random.Range(1, 6);
        if (SwingGen == 1)
        {
            FistSwing2.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing2.Play();
            TheLFist.GetComponent<Animation>().Play("FistLPunch1");
            TheRFist.GetComponent<Animation>().Play("FistRBack");
        }

        if (SwingGen == 2)
        {
            FistSwing1.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing1.Play();
            TheRFist.GetComponent<Animation>().Play("FistRPunch1");
            TheLFist.GetComponent<Animation>().Play("FistLBack");
        }

        if (SwingGen == 3)
        {
            FistSwing2.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing2.Play();
            TheLFist.GetComponent<Animation>().Play("FistLPunch2");
            TheRFist.GetComponent<Animation>().Play("FistRBack");
        }

        if (SwingGen == 4)
        {
            FistSwing1.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing1.Play();
            TheRFist.GetComponent<Animation>().Play("FistRPunch2");
            TheLFist.GetComponent<Animation>().Play("FistLBack");
        }
        if (SwingGen == 5)
        {
            FistSwing1.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing1.Play();
            TheRFist.GetComponent<Animation>().Play("FistRPunch3");
            TheLFist.GetComponent<Animation>().Play("FistLBack");
        }

        yield return new WaitForSeconds(0.15f);
        
        if (parryAttack == true)
        {
            ParryParticle.Play();
            ParryDamager.SetActive(true);
        }

        WeaponDamager.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        WeaponDamager.SetActive(false);
        ParryDamager.SetActive(false);
        // swingOn drops when the hit window closes, so a queued block may start during recovery.
        // Attacking still refuses a new punch for the remaining 0.21 s.
        swingOn = false;
        yield return new WaitForSeconds(0.21f);
        WeaponSwap.Attacking = false;
        parryAttack = false;
    }

    /// <summary>
    /// Power punch: a right-hand strike chosen from three, then a left-hand strike chosen from two.
    /// Each strike has a 0.15 s wind-up and a 0.1 s hit window. With the 0.21 s recovery, the whole
    /// punch lasts about 0.71 s.
    /// </summary>
    private System.Collections.IEnumerator PunchP()
    {
        swingOn = true;
        if (ShieldManager.ParryTrigger == true)
        {
            parryAttack = true;
        }

        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        // Range(1, 4) gives 1 to 3.
        SwingGen = UnityEngine.Random.Range(1, 4);
        if (SwingGen == 1)
        {
            FistSwing1.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing1.Play();
            TheRFist.GetComponent<Animation>().Play("FistRPunch2");
            TheLFist.GetComponent<Animation>().Play("FistLBack");
        }

        if (SwingGen == 2)
        {
            FistSwing1.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing1.Play();
            TheRFist.GetComponent<Animation>().Play("FistRPunch1");
            TheLFist.GetComponent<Animation>().Play("FistLBack");
        }

        if (SwingGen == 3)
        {
            FistSwing1.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing1.Play();
            TheRFist.GetComponent<Animation>().Play("FistRPunch3");
            TheLFist.GetComponent<Animation>().Play("FistLBack");
        }

        yield return new WaitForSeconds(0.15f);
        if (parryAttack == true)
        {
            // Once switched on here, ParryDamager stays on through the second strike until the
            // last hit window closes.
            ParryDamager.SetActive(true);
        }

        WeaponDamager.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        WeaponDamager.SetActive(false);
        // Range(1, 3) gives 1 or 2, choosing the left-hand follow-up.
        SwingGen = UnityEngine.Random.Range(1, 3);
        if (SwingGen == 1)
        {
            FistSwing2.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing2.Play();
            TheLFist.GetComponent<Animation>().Play("FistLPunch2");
            TheRFist.GetComponent<Animation>().Play("FistRBack");
        }

        if (SwingGen == 2)
        {
            FistSwing2.pitch = UnityEngine.Random.Range(.95f, 1.05f);
            FistSwing2.Play();
            TheLFist.GetComponent<Animation>().Play("FistLPunch1");
            TheRFist.GetComponent<Animation>().Play("FistRBack");
        }

        yield return new WaitForSeconds(0.15f);
        if (parryAttack == true)
        {
            ParryParticle.Play();
            ParryDamager.SetActive(true);
        }

        WeaponDamager.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        WeaponDamager.SetActive(false);
        ParryDamager.SetActive(false);
        swingOn = false;
        yield return new WaitForSeconds(0.21f);
        WeaponSwap.Attacking = false;
        parryAttack = false;
    }

    /// <summary>
    /// Casts a ray forward from this object. If the first hit lies within AllowedRange, the code
    /// waits 0.2 s to meet the kick, then sends BashEnemy with KnockBackDamage to the hit object.
    /// Receivers without that method are ignored. The distance is measured at press time, not when
    /// the message is sent.
    /// </summary>
    private System.Collections.IEnumerator BashDelay()
    {
        KnockBackDamage = GlobalStats.BaseDamage + 10 + GlobalStats.KnockbackBonus;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            TargetDistance = hit.distance;

            if (TargetDistance <= AllowedRange)
            {
                yield return new WaitForSeconds(.2f);
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(.5f);
            }
        }
    }

    /// <summary>
    /// Shows the leg and plays the kick, holding swingOn and WeaponSwap.Attacking for the whole 0.7
    /// s.
    /// </summary>
    private System.Collections.IEnumerator BashFist()
    {
        swingOn = true;
        MonkLeg.SetActive(true);
        WeaponSwap.Attacking = true;
        FistBash.pitch = UnityEngine.Random.Range(.95f, 1.05f);
        FistBash.Play();
        TheFists.GetComponent<Animation>().Play("FistsBackAnim");
        MonkLeg.GetComponent<Animation>().Play("MonkLegKickAnim");
        yield return new WaitForSeconds(.7f);
        MonkLeg.SetActive(false);
        swingOn = false;
        WeaponSwap.Attacking = false;
    }

    /// <summary>
    /// Delayed release of the shared blocking flag. The blockOn check keeps it set if the guard was
    /// raised again within the 0.25 s.
    /// </summary>
    private System.Collections.IEnumerator Unshield()
    {
        yield return new WaitForSeconds(0.25f);
        if (blockOn == false)
        {
            WeaponSwap.Blocking = false;
        }
    }
}
