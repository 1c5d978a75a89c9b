/*
 * Drives a one-handed weapon and its off-hand item for characters 1, 2, 5 and 8: TheShield in
 * weapon slot 1, TheTorch in slot 2. The input callbacks set up in Awake either start attack and
 * bash coroutines directly or, for blocking, only set the blocking and unblock flags. Update turns
 * those flags into StartBlock or EndBlock once no swing, menu, death or swim state is in the way.
 * Each coroutine times animations, sounds and damage colliders with fixed waits. The shared static
 * WeaponSwap.Attacking and WeaponSwap.Blocking flags keep swings, bashes and blocks from
 * overlapping. Raising the guard opens ShieldManager's parry window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class Swing1HSword : MonoBehaviour
{
    /// <summary>
    /// Captured from ShieldManager.ParryTrigger when a swing starts, so a parry landing mid-swing
    /// does not change that swing; cleared when the swing coroutine ends.
    /// </summary>
    public bool parryAttack;
    /// <summary>
    /// Farthest raycast hit distance, in world units, at which a bash reaches its target.
    /// </summary>
    float AllowedRange = 2f;

    public static int BaseDamage;
    public GameObject TheSword;
    public GameObject TheShield;
    public GameObject ShieldWall;
    public GameObject TheTorch;
    public GameObject WeaponDamager;
    public GameObject ParryDamager;
    public GameObject WeaponTrails;
    public AudioSource SwordSwing1;
    public AudioSource SwordSwing2;
    public AudioSource SwordSwing3;
    public AudioSource SwordSwing4;
    public AudioSource ShieldBash;
    public AudioSource ShieldDraw;
    public AudioSource BashImpact;
    public AudioSource MonsterImpact;
    public AudioSource TorchBash;
    float TargetDistance;
    int SwingGen;
    int SoundGen;
    public static bool offhandDown;
    public static bool BashImpactCk;

    /// <summary>
    /// Recomputed on each bash as GlobalStats.BaseDamage + 5 + GlobalStats.KnockbackBonus and sent
    /// with BashEnemy.
    /// </summary>
    public static int KnockBackDamage;

    public static int SwordLevel;
    /// <summary>
    /// True from the start of a swing or bash until its damage window ends; Update will not start a
    /// block while it is set.
    /// </summary>
    bool swingOn;
    /// <summary>
    /// True while the guard is up. Attack and PowerAttack refuse to start while it is set, and
    /// EndBlock plays the lowering animations only if it is set.
    /// </summary>
    bool blockOn;
    /// <summary>
    /// A pending request to raise the guard; it stays set across frames until Update can act on it.
    /// </summary>
    bool blocking;
    /// <summary>
    /// Set by StartBlock; until it is true, Unblock ignores a release.
    /// </summary>
    bool blockActivated;
    bool unblock;
    /// <summary>
    /// Set when a hold completes a power attack, so the canceled callback that follows does not add
    /// a normal attack.
    /// </summary>
    bool holdPerformed;

    PlayerInputActions obj_PlayerInputActions;

    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        // A hold that completes fires a power attack, and releasing it afterwards fires canceled,
        // which calls Attack only if the hold started no power swing.
        obj_PlayerInputActions.Actions.HoldAttack.performed += i => PowerAttack();
        obj_PlayerInputActions.Actions.HoldAttack.canceled += i => { if (!holdPerformed) Attack(); holdPerformed = false; };
        obj_PlayerInputActions.Actions.Attack.performed += i => Attack();
        obj_PlayerInputActions.Actions.Attack2.performed += i => Bash();
        obj_PlayerInputActions.Actions.Secondary.performed += i => Block();
        obj_PlayerInputActions.Actions.Secondary.canceled += i => Unblock();

        // OnEnable and OnDisable then switch the whole action set on and off with the component,
        // so callbacks stop while it is disabled.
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
        // Polled each frame and cleared after one sound: slot 1 plays the bash impact, any other
        // slot the monster impact.
        if (BashImpactCk)
        {
            if (WeaponSwap.WeaponEquip == 1)
            {
                BashImpact.pitch = Random.Range(0.8f, 1.2f);
                BashImpact.Play();
            }
            else
            {
                MonsterImpact.pitch = Random.Range(0.8f, 1.2f);
                MonsterImpact.Play();
            }
            BashImpactCk = false;
        }

        // A block request waits here while a swing's damage window runs or a menu, death or swim
        // state is active, and starts once those clear.
        if (blocking)
        {
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 2 || CharacterConfig.CharacterInPlay == 5
            || CharacterConfig.CharacterInPlay == 8)
            {
                if (!swingOn && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive
                && !SwimEffectScript.Swimming)
                {
                    StartCoroutine(StartBlock());
                    blocking = false;
                }
            }
        }
        // Lowering the guard waits for WeaponSwap.Attacking to clear, so a release during a bash
        // or swing takes effect when that action ends.
        if (unblock)
        {
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 2 || CharacterConfig.CharacterInPlay == 5
            || CharacterConfig.CharacterInPlay == 8)
            {
                if (!WeaponSwap.Attacking && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive)
                {
                    StartCoroutine(EndBlock());
                    unblock = false;
                }
            }
        }
    }

    public void Attack()
    {
        if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 2 || CharacterConfig.CharacterInPlay == 5
        || CharacterConfig.CharacterInPlay == 8)
        {
            if (!PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive
            && WeaponSwap.WeaponEquip <= 2 && !WeaponSwap.Attacking && !blockOn)
            {
                // Example: GlobalStats.BaseDamage 20 gives BaseDamage 25 for a normal swing;
                // PowerAttack sets 30.
                BaseDamage = GlobalStats.BaseDamage + 5;
                StartCoroutine(SwingWeapon());
            }
        }
    }

    public void Bash()
    {
        if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 2 || CharacterConfig.CharacterInPlay == 5
        || CharacterConfig.CharacterInPlay == 8)
        {
            if (!PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive)
            {
                // A bash needs the off-hand to be free. BashDelay handles the hit, and BashShield
                // or BashTorch handles the animation and the lockout; both start together.
                if (WeaponSwap.WeaponEquip == 1 && !WeaponSwap.Attacking && !WeaponSwap.Blocking)
                {
                    StartCoroutine(BashDelay());
                    StartCoroutine(BashShield());
                }
                if (WeaponSwap.WeaponEquip == 2 && !WeaponSwap.Attacking && !WeaponSwap.Blocking)
                {
                    StartCoroutine(BashDelay());
                    StartCoroutine(BashTorch());
                }
            }
        }
    }

    public void PowerAttack()
    {
        if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 2 || CharacterConfig.CharacterInPlay == 5
            || CharacterConfig.CharacterInPlay == 8)
        {
            if (!PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive
            && WeaponSwap.WeaponEquip <= 2 && !WeaponSwap.Attacking && !blockOn)
            {
                BaseDamage = GlobalStats.BaseDamage + 10;
                holdPerformed = true;
                StartCoroutine(PowerSwingWeapon());
            }
        }
    }

    /// <summary>
    /// Only records the request for Update. Clearing unblock drops a release that had not yet been
    /// applied.
    /// </summary>
    public void Block()
    {
        blocking = true;
        unblock = false;
    }

    IEnumerator StartBlock()
    {
        // EndBlock starts Unshield by name, and only a coroutine started by name can be stopped by
        // name. Stopping it here keeps a re-block within 0.25 s of release from having Blocking
        // switched off under it.
        StopCoroutine("Unshield");
        blockOn = true;
        offhandDown = false;
        // Blocking and the parry window open together, so ShieldManager treats a hit in the next
        // 0.25 s as a parry.
        WeaponSwap.Blocking = true;
        ShieldManager.Parry = true;
        ShieldWall.SetActive(true);
        if (WeaponSwap.WeaponEquip == 1)
        {
            TheShield.GetComponent<Animation>().Play("ShieldUpAnim");
            TheSword.GetComponent<Animation>().Play("Sword1hBackOnlyAnim");
        }

        if (WeaponSwap.WeaponEquip == 2)
        {
            TorchBash.pitch = Random.Range(0.95f, 0.85f);
            TorchBash.Play();
            TheSword.GetComponent<Animation>().Play("Sword1hBlockUpAnim");
            TheTorch.GetComponent<Animation>().Play("TorchBlockUpAnim");
        }
        blockActivated = true;
        yield return null;
    }

    public void Unblock()
    {
        // A release is ignored until a block has started at least once. blocking is cleared either
        // way, so a quick press and release cancels a block that has not started yet.
        if (blockActivated)
            unblock = true;
        blocking = false;
    }

    IEnumerator EndBlock()
    {
        // WeaponSwap.Blocking stays true for 0.25 s after the guard drops, so hits in that span
        // still count as blocks.
        StartCoroutine("Unshield");
        offhandDown = false;
        offhandDown = false;
        ShieldWall.SetActive(false);

        if (WeaponSwap.WeaponEquip == 1)
        {
            if (blockOn)
            {
                TheShield.GetComponent<Animation>().Play("ShieldDownAnim");
                TheSword.GetComponent<Animation>().Play("Sword1hReturnOnlyAnim");
            }
            blockOn = false;
        }

        if (WeaponSwap.WeaponEquip == 2)
        {
            TorchBash.pitch = Random.Range(1.05f, 1.1f);
            TorchBash.Play();
            if (blockOn)
            {
                TheSword.GetComponent<Animation>().Play("Sword1hBlockDownAnim");
                TheTorch.GetComponent<Animation>().Play("TorchBlockDownAnim");
            }
            blockOn = false;
        }
        yield return null;
    }

    /// <summary>
    /// Timeline: 0 to 0.17 s wind-up; 0.17 to 0.34 s damage colliders active; swingOn cleared at
    /// 0.34 s; Attacking cleared at 0.51 s. ShieldBackUp then raises the off-hand one second later
    /// if no new attack has begun.
    /// </summary>
    IEnumerator SwingWeapon()
    {
        swingOn = true;
        if (ShieldManager.ParryTrigger)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;
        // The swing drops any guard still counted as blocking, including the 0.25 s tail left by
        // EndBlock.
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        // offhandDown stays true between chained swings, so the lowering animation plays only on
        // the first.
        if (!offhandDown)
        {
            if (WeaponSwap.WeaponEquip == 1)
            {
                TheShield.GetComponent<Animation>().Play("ShieldBackAnimDOWN");
            }
            if (WeaponSwap.WeaponEquip == 2)
            {
                TheTorch.GetComponent<Animation>().Play("TorchBackAnimDOWN");
            }
        }

        offhandDown = true;
        // Integer Random.Range(1, 3) gives 1 or 2, choosing between the two swing animations.
        SwingGen = Random.Range(1, 3);
        if (SwingGen == 1)
        {
            // Characters 1 and 8 get a higher swing pitch, 0.95 to 1.05, than the other
            // characters, 0.85 to 0.95.
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 8)
            {
                SwordSwing1.pitch = Random.Range(0.95f, 1.05f);
                SwordSwing1.Play();
            }
            else
            {
                SwordSwing1.pitch = Random.Range(0.85f, 0.95f);
                SwordSwing1.Play();
            }
            TheSword.GetComponent<Animation>().Play("1hSwordAttack1");
        }

        if (SwingGen == 2)
        {
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 8)
            {
                SwordSwing2.pitch = Random.Range(0.95f, 1.05f);
                SwordSwing2.Play();
            }
            else
            {
                SwordSwing2.pitch = Random.Range(0.85f, 0.95f);
                SwordSwing2.Play();
            }
            TheSword.GetComponent<Animation>().Play("1hSwordAttack2");
        }

        yield return new WaitForSeconds(0.17f);
        WeaponTrails.SetActive(true);
        // The parry damager is active only during the same window as the normal damager.
        if (parryAttack)
        {
            ParryDamager.SetActive(true);
        }
        WeaponDamager.SetActive(true);
        yield return new WaitForSeconds(0.17f);
        WeaponTrails.SetActive(false);
        WeaponDamager.SetActive(false);
        ParryDamager.SetActive(false);

        swingOn = false;
        yield return new WaitForSeconds(0.17f);
        WeaponSwap.Attacking = false;
        StartCoroutine(ShieldBackUp());
        parryAttack = false;
    }

    /// <summary>
    /// Same shape as SwingWeapon with 0.19 s steps, so Attacking clears at 0.57 s, followed by
    /// another 0.2 s before ShieldBackUp. Blocking is cleared only when the off-hand is not already
    /// down.
    /// </summary>
    IEnumerator PowerSwingWeapon()
    {
        swingOn = true;
        if (ShieldManager.ParryTrigger)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;

        if (!offhandDown)
        {
            if (WeaponSwap.WeaponEquip == 1)
            {
                ShieldWall.SetActive(false);
                WeaponSwap.Blocking = false;
                TheShield.GetComponent<Animation>().Play("ShieldBackAnimDOWN");
            }
            if (WeaponSwap.WeaponEquip == 2)
            {
                ShieldWall.SetActive(false);
                WeaponSwap.Blocking = false;
                TheTorch.GetComponent<Animation>().Play("TorchBackAnimDOWN");
            }
        }

        offhandDown = true;
        SwingGen = Random.Range(1, 3);
        if (SwingGen == 1)
        {
            SwordSwing4.pitch = Random.Range(0.75f, 0.85f);
            SwordSwing4.Play();
            // Characters 1 and 8 use the sword power animations; characters 2 and 5 use the axe
            // ones.
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 8)
            {
                TheSword.GetComponent<Animation>().Play("1hSwordAttackPOWER");
            }
            else
            {
                TheSword.GetComponent<Animation>().Play("AxeAttackPOWER");
            }
        }

        if (SwingGen == 2)
        {
            SwordSwing4.pitch = Random.Range(0.75f, 0.85f);
            SwordSwing4.Play();
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 8)
            {
                TheSword.GetComponent<Animation>().Play("1hSwordAttackPOWER2");
            }
            else
            {
                TheSword.GetComponent<Animation>().Play("AxeAttackPOWER2");
            }
        }

        yield return new WaitForSeconds(0.19f);
        WeaponTrails.SetActive(true);
        if (parryAttack)
        {
            ParryDamager.SetActive(true);
        }
        WeaponDamager.SetActive(true);
        yield return new WaitForSeconds(0.19f);
        WeaponTrails.SetActive(false);
        WeaponDamager.SetActive(false);
        ParryDamager.SetActive(false);

        swingOn = false;
        yield return new WaitForSeconds(0.19f);
        WeaponSwap.Attacking = false;
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(ShieldBackUp());
        parryAttack = false;
    }

    /// <summary>
    /// KnockBackDamage is set before the raycast, so it updates even on a miss; for example,
    /// BaseDamage 20 and KnockbackBonus 3 give 28. The ray has no length limit, and only hits
    /// within AllowedRange count.
    /// </summary>
    IEnumerator BashDelay()
    {
        TheSword.GetComponent<Animation>().Play("Sword1hBackAnim");
        KnockBackDamage = GlobalStats.BaseDamage + 5 + GlobalStats.KnockbackBonus;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            TargetDistance = hit.distance;
            if (TargetDistance <= AllowedRange)
            {
                // The target is the one hit when the bash was pressed. DontRequireReceiver avoids
                // an error if it has no BashEnemy method. The waits add to 0.51 s, the same
                // lockout as BashShield and BashTorch.
                yield return new WaitForSeconds(0.2f);
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.31f);
            }
        }
    }

    IEnumerator BashShield()
    {
        swingOn = true;
        WeaponSwap.Attacking = true;
        ShieldBash.pitch = Random.Range(0.65f, 0.75f);
        ShieldBash.Play();
        TheShield.GetComponent<Animation>().Play("ShieldBashAnim");
        // swingOn and Attacking block other actions for 0.51 s; clearing offhandDown makes the
        // next swing play its lowering animation again.
        yield return new WaitForSeconds(0.51f);
        offhandDown = false;
        swingOn = false;
        WeaponSwap.Attacking = false;
    }

    IEnumerator BashTorch()
    {
        swingOn = true;
        WeaponSwap.Attacking = true;
        TorchBash.pitch = Random.Range(1.15f, 1.25f);
        TorchBash.Play();
        TheTorch.GetComponent<Animation>().Play("TorchBashAnim");
        yield return new WaitForSeconds(0.51f);
        offhandDown = false;
        swingOn = false;
        WeaponSwap.Attacking = false;
    }

    /// <summary>
    /// Raises the off-hand only if no new attack has started and it is still lowered after the
    /// one-second wait.
    /// </summary>
    IEnumerator ShieldBackUp()
    {
        yield return new WaitForSeconds(1f);

        if (!WeaponSwap.Attacking)
        {
            if (WeaponSwap.WeaponEquip == 1)
            {
                if (offhandDown)
                {
                    TheShield.GetComponent<Animation>().Play("ShieldBackAnimUP");
                    offhandDown = false;
                }
            }

            if (WeaponSwap.WeaponEquip == 2)
            {
                if (offhandDown)
                {
                    TheTorch.GetComponent<Animation>().Play("TorchBackAnimUP");
                    offhandDown = false;
                }
            }
        }
    }

    /// <summary>
    /// Delays clearing WeaponSwap.Blocking by 0.25 s after release; StartBlock stops this by name
    /// if the guard goes up again first.
    /// </summary>
    IEnumerator Unshield()
    {
        yield return new WaitForSeconds(0.25f);
        WeaponSwap.Blocking = false;
    }
}
