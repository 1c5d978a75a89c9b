/*
 * Turns player input into attacks, power attacks, bashes and blocks for the character whose
 * CharacterInPlay value is 9. Behaviour is split by WeaponSwap.WeaponEquip: slot 1 drives TheSword
 * and the S-suffixed damage objects, and slot 2 drives TheHammer with TheTorch and the H-suffixed
 * objects. Attack, PowerAttack and Bash start timed coroutines directly, while Block and Unblock
 * only set flags that Update turns into StartBlock and EndBlock once no swing is running. The
 * coroutines coordinate through static flags on WeaponSwap and ShieldManager and through
 * offhandDown, which tracks whether the torch has been lowered, so the order of flag writes inside
 * them matters.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class CrusaderWeapons : MonoBehaviour
{
    /// <summary>
    /// Written just before each attack from GlobalStats.BaseDamage plus a bonus that depends on
    /// weapon and attack type: +10 sword, +15 sword power, +6 hammer, +9 hammer power.
    /// </summary>
    public static int BaseDamage;
    public static int KnockBackDamage;
    public GameObject TheSword;
    public GameObject TheTorch;
    public GameObject TheHammer;
    public GameObject ShieldWall;
    public GameObject WeaponDamagerS;
    public GameObject WeaponTrailsS;
    public GameObject ParryDamagerS;
    public GameObject WeaponDamagerH;
    public GameObject WeaponTrailsH;
    public GameObject ParryDamagerH;
    public AudioSource SwordSwing1;
    public AudioSource SwordSwing2;
    public AudioSource SwordSwing3;
    public AudioSource SwordSwing4;
    public AudioSource TorchBash;
    float AllowedRange = 1.5f;
    float TargetDistance;
    int SwingGen;
    int SoundGen;
    /// <summary>
    /// True once the torch has been played into its lowered pose; only the slot 2 hammer swings set
    /// it, and StartBlock, EndBlock, BashTorch and ShieldBackUp clear it.
    /// </summary>
    public static bool offhandDown;
    public bool parryAttack;
    bool swingOn;
    bool blockOn;
    bool blocking;
    bool blockActivated;
    bool unblock;
    bool holdPerformed;
    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.HoldAttack.performed += _ => PowerAttack();
        obj_PlayerInputActions.Actions.HoldAttack.canceled += _ => { if (holdPerformed == false) Attack(); holdPerformed = false; };
        obj_PlayerInputActions.Actions.Attack.performed += _ => Attack();
        obj_PlayerInputActions.Actions.Attack2.performed += _ => Bash();
        obj_PlayerInputActions.Actions.Secondary.performed += _ => Block();
        obj_PlayerInputActions.Actions.Secondary.canceled += _ => Unblock();
        obj_PlayerInputActions.Actions.Enable();
    }
    private void OnEnable() => obj_PlayerInputActions.Enable();
    private void OnDisable() => obj_PlayerInputActions.Disable();

    public void Attack()
    {
        if (CharacterConfig.CharacterInPlay == 9 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            // The two branches are exclusive by WeaponEquip. StartCoroutine runs the swing up to
            // its first yield immediately, so WeaponSwap.Attacking is already true on return and a
            // second request in the same frame is refused. Example: GlobalStats.BaseDamage 10
            // gives 20 for the sword, 16 for the hammer.
            if (WeaponSwap.WeaponEquip == 1 && WeaponSwap.Attacking == false && blockOn == false)
            {
                BaseDamage = GlobalStats.BaseDamage + 10;
                StartCoroutine(SwingingSword());
            }
            if (WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && blockOn == false)
            {
                BaseDamage = GlobalStats.BaseDamage + 6;
                StartCoroutine(SwingHammer());
            }
        }
    }
    public void Bash()
    {
        if (CharacterConfig.CharacterInPlay == 9 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            // Gated on WeaponSwap.Blocking rather than blockOn, so a bash stays unavailable until
            // Unshield clears Blocking 0.25 s after a block ends; BashDelay delivers the hit while
            // the second coroutine plays the animation and holds Attacking.
            if (WeaponSwap.WeaponEquip == 1 && WeaponSwap.Attacking == false && WeaponSwap.Blocking == false)
            {
                StartCoroutine(BashDelay());
                StartCoroutine(BashSword());
            }
            if (WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && WeaponSwap.Blocking == false)
            {
                StartCoroutine(BashDelay());
                StartCoroutine(BashTorch());
            }
        }
    }
    public void PowerAttack()
    {
        if (CharacterConfig.CharacterInPlay == 9 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            if (WeaponSwap.WeaponEquip == 1 && WeaponSwap.Attacking == false && blockOn == false)
            {
                BaseDamage = GlobalStats.BaseDamage + 15;
                holdPerformed = true;
                StartCoroutine(SwingingSwordP());
            }
            if (WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && blockOn == false)
            {
                BaseDamage = GlobalStats.BaseDamage + 9;
                holdPerformed = true;
                StartCoroutine(SwingHammerP());
            }
        }
    }
    void Update()
    {
        if (blocking == true)
        {
            // There is no slot check here; StartBlock and EndBlock branch on WeaponEquip, so in a
            // slot other than 1 or 2 they only switch ShieldWall and the flags. Starting needs the
            // player not to be swimming, ending does not, and a request that fails the checks
            // stays set and is retried each frame.
            if (swingOn == false && CharacterConfig.CharacterInPlay == 9 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && SwimEffectScript.Swimming == false)
            {
                StartCoroutine(StartBlock());
                blocking = false;
            }
        }
        if (unblock == true)
        {
            if (swingOn == false && CharacterConfig.CharacterInPlay == 9 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
            {
                StartCoroutine(EndBlock());
                unblock = false;
            }
        }
    }
    public void Block()
    {
        blocking = true;
        unblock = false;
    }
    IEnumerator StartBlock()
    {
        // Unshield is started by name in EndBlock, so it can be stopped by name here; without
        // this, a pending Unshield from a release under 0.25 s ago would clear WeaponSwap.Blocking
        // during the new block.
        StopCoroutine("Unshield");
        blockOn = true;
        WeaponSwap.Blocking = true;
        ShieldManager.Parry = true;
        ShieldWall.SetActive(true);
        if (WeaponSwap.WeaponEquip == 1)
        {
            TheSword.GetComponent<Animation>().Play("SwordBlockUp");
        }
        if (WeaponSwap.WeaponEquip == 2)
        {
            offhandDown = false;
            TorchBash.pitch = Random.Range(0.95f, 0.85f);
            TorchBash.Play();
            TheHammer.GetComponent<Animation>().Play("Sword1hBlockUpAnim");
            TheTorch.GetComponent<Animation>().Play("TorchBlockUpAnim");
        }
        blockActivated = true;
        yield return null;
    }
    public void Unblock()
    {
        if (blockActivated == true)
        {
            unblock = true;
        }
        // Clearing blocking cancels a press Update has not acted on yet. A release before any
        // block has started is ignored, because blockActivated is only ever set, by StartBlock.
        blocking = false;
    }
    IEnumerator EndBlock()
    {
        StartCoroutine("Unshield");
        ShieldWall.SetActive(false);
        if (WeaponSwap.WeaponEquip == 1)
        {
            // The lowering animation plays only if the guard is actually up.
            if (blockOn == true)
            {
                TheSword.GetComponent<Animation>().Play("SwordBlockDown");
            }
            blockOn = false;
        }
        if (WeaponSwap.WeaponEquip == 2)
        {
            offhandDown = false;
            TorchBash.pitch = Random.Range(1.05f, 1.1f);
            TorchBash.Play();
            if (blockOn == true)
            {
                TheHammer.GetComponent<Animation>().Play("Sword1hBlockDownAnim");
                TheTorch.GetComponent<Animation>().Play("TorchBlockDownAnim");
            }
            blockOn = false;
        }
        yield return null;
    }
    IEnumerator SwingingSword()
    {
        swingOn = true;
        // The parry bonus is latched when the swing starts, so ShieldManager.ParryTrigger changing
        // during the windup does not affect this swing.
        if (ShieldManager.ParryTrigger == true)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        // Int Random.Range excludes the upper bound, so SwingGen is 1, 2 or 3, each picking a
        // matching sound and animation.
        SwingGen = Random.Range(1, 4);
        if (SwingGen == 1)
        {
            SwordSwing1.Play();
            TheSword.GetComponent<Animation>().Play("HBSwordAttack1");
        }
        if (SwingGen == 2)
        {
            SwordSwing2.Play();
            TheSword.GetComponent<Animation>().Play("HBSwordAttack2");
        }
        if (SwingGen == 3)
        {
            SwordSwing3.Play();
            TheSword.GetComponent<Animation>().Play("HBSwordAttack3");
        }
        // Timing: 0.1 s windup, 0.4 s damage window and 0.2 s recovery, so Attacking clears 0.7 s
        // after the press. The sword never touches the torch, so no ShieldBackUp is scheduled.
        yield return new WaitForSeconds(0.1f);
        if (parryAttack == true)
        {
            ParryDamagerS.SetActive(true);
        }
        WeaponDamagerS.SetActive(true);
        WeaponTrailsS.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        WeaponTrailsS.SetActive(false);
        WeaponDamagerS.SetActive(false);
        ParryDamagerS.SetActive(false);
        swingOn = false;
        yield return new WaitForSeconds(0.2f);
        WeaponSwap.Attacking = false;
        parryAttack = false;
    }
    IEnumerator SwingingSwordP()
    {
        swingOn = true;
        if (ShieldManager.ParryTrigger == true)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        SwordSwing2.pitch = Random.Range(0.85f, 0.95f);
        SwordSwing2.Play();
        // The animation starts together with the damagers after this 0.1 s delay, not at the
        // press; the damage window lasts 0.7 s with a second sound 0.4 s in, and Attacking clears
        // at 1.0 s.
        yield return new WaitForSeconds(0.1f);
        if (parryAttack == true)
        {
            ParryDamagerS.SetActive(true);
        }
        WeaponDamagerS.SetActive(true);
        WeaponTrailsS.SetActive(true);
        TheSword.GetComponent<Animation>().Play("SwordAttackP");
        yield return new WaitForSeconds(0.4f);
        SwordSwing3.pitch = Random.Range(0.85f, 0.95f);
        SwordSwing3.Play();
        yield return new WaitForSeconds(0.3f);
        WeaponTrailsS.SetActive(false);
        WeaponDamagerS.SetActive(false);
        ParryDamagerS.SetActive(false);
        swingOn = false;
        yield return new WaitForSeconds(0.2f);
        WeaponSwap.Attacking = false;
        parryAttack = false;
    }
    IEnumerator SwingHammer()
    {
        swingOn = true;
        if (ShieldManager.ParryTrigger == true)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        // The torch is lowered only if it is still up, so chained hammer swings do not replay the
        // lowering.
        if (offhandDown == false)
        {
            TheTorch.GetComponent<Animation>().Play("TorchBackAnimDOWN");
        }
        offhandDown = true;
        SwingGen = Random.Range(1, 3);
        if (SwingGen == 1)
        {
            SwordSwing1.pitch = Random.Range(0.85f, 0.95f);
            SwordSwing1.Play();
            TheHammer.GetComponent<Animation>().Play("1hSwordAttack1");
        }
        if (SwingGen == 2)
        {
            SwordSwing2.pitch = Random.Range(0.85f, 0.95f);
            SwordSwing2.Play();
            TheHammer.GetComponent<Animation>().Play("1hSwordAttack2");
        }
        // Trails come on before the damagers here; phases are 0.17 s each, and Attacking clears at
        // 0.51 s.
        yield return new WaitForSeconds(0.17f);
        WeaponTrailsH.SetActive(true);
        if (parryAttack == true)
        {
            ParryDamagerH.SetActive(true);
        }
        WeaponDamagerH.SetActive(true);
        yield return new WaitForSeconds(0.17f);
        WeaponTrailsH.SetActive(false);
        WeaponDamagerH.SetActive(false);
        ParryDamagerH.SetActive(false);
        swingOn = false;
        yield return new WaitForSeconds(0.17f);
        WeaponSwap.Attacking = false;
        StartCoroutine(ShieldBackUp());
        parryAttack = false;
    }
    IEnumerator SwingHammerP()
    {
        swingOn = true;
        if (ShieldManager.ParryTrigger == true)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;
        // When the torch is already down from an earlier swing, ShieldWall and WeaponSwap.Blocking
        // are left as they are.
        if (offhandDown == false)
        {
            ShieldWall.SetActive(false);
            WeaponSwap.Blocking = false;
            TheTorch.GetComponent<Animation>().Play("TorchBackAnimDOWN");
        }
        offhandDown = true;
        // Both branches use the same sound and pitch range; only the animation differs.
        SwingGen = Random.Range(1, 3);
        if (SwingGen == 1)
        {
            SwordSwing4.pitch = Random.Range(0.75f, 0.85f);
            SwordSwing4.Play();
            TheHammer.GetComponent<Animation>().Play("AxeAttackPOWER");
        }
        if (SwingGen == 2)
        {
            SwordSwing4.pitch = Random.Range(0.75f, 0.85f);
            SwordSwing4.Play();
            TheHammer.GetComponent<Animation>().Play("AxeAttackPOWER2");
        }
        yield return new WaitForSeconds(0.19f);
        WeaponTrailsH.SetActive(true);
        if (parryAttack == true)
        {
            ParryDamagerH.SetActive(true);
        }
        WeaponDamagerH.SetActive(true);
        yield return new WaitForSeconds(0.19f);
        WeaponTrailsH.SetActive(false);
        WeaponDamagerH.SetActive(false);
        ParryDamagerH.SetActive(false);
        swingOn = false;
        yield return new WaitForSeconds(0.19f);
        WeaponSwap.Attacking = false;
        // Attacking has cleared at 0.57 s; the torch timer starts 0.2 s later, so the torch can
        // rise no earlier than 1.77 s after the press.
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(ShieldBackUp());
        parryAttack = false;
    }
    IEnumerator BashDelay()
    {
        // Example: BaseDamage 10 and KnockbackBonus 3 give 23 for the sword and 19 for the hammer;
        // any other slot leaves the previous KnockBackDamage in place.
        if (WeaponSwap.WeaponEquip == 1)
        {
            KnockBackDamage = GlobalStats.BaseDamage + 10 + GlobalStats.KnockbackBonus;
        }
        if (WeaponSwap.WeaponEquip == 2)
        {
            KnockBackDamage = GlobalStats.BaseDamage + 6 + GlobalStats.KnockbackBonus;
        }
        // The ray is unbounded and only hits within AllowedRange receive BashEnemy. The hit
        // arrives 0.2 s after the press, on the object found at press time even if it has moved,
        // and DontRequireReceiver skips targets without that method.
        if (Physics.Raycast(transform.position, transform.TransformDirection((Vector3.forward)), out RaycastHit hit))
        {
            TargetDistance = hit.distance;
            if (TargetDistance <= AllowedRange)
            {
                yield return new WaitForSeconds(0.2f);
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.31f);
            }
        }
    }
    IEnumerator BashSword()
    {
        swingOn = true;
        WeaponSwap.Attacking = true;
        SwordSwing1.pitch = Random.Range(1.05f, 1.15f);
        SwordSwing1.Play();
        TheSword.GetComponent<Animation>().Play("SwordAttackB");
        // Holds Attacking for 0.7 s; the hit itself comes from BashDelay.
        yield return new WaitForSeconds(0.7f);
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
        // The torch bash ends with the torch counted as raised, so the next hammer swing lowers it
        // again.
        offhandDown = false;
        swingOn = false;
        WeaponSwap.Attacking = false;
    }
    IEnumerator ShieldBackUp()
    {
        yield return new WaitForSeconds(1);
        // Acts only if no attack started during the wait and slot 2 is still equipped; otherwise
        // offhandDown stays true and a later hammer swing's ShieldBackUp tries again.
        if (WeaponSwap.Attacking == false && WeaponSwap.WeaponEquip == 2 && offhandDown == true)
        {
            TheTorch.GetComponent<Animation>().Play("TorchBackAnimUP");
            offhandDown = false;
        }
    }
    IEnumerator Unshield()
    {
        // Clears Blocking without checking blockOn; a new block relies on StartBlock stopping this
        // coroutine first.
        yield return new WaitForSeconds(0.25f);
        WeaponSwap.Blocking = false;
    }
}
