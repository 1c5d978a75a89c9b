/*
 * Turns player input into club swings, power swings, a kick and a club-and-torch block for the
 * character whose CharacterInPlay value is 3, while weapon slot 2 is equipped. Attack, PowerAttack
 * and Bash start timed coroutines directly. Block and Unblock only set request flags, and Update
 * turns those into StartBlock and EndBlock once no swing is in progress. Each swing coroutine
 * raises WeaponSwap.Attacking and lowers the torch if it is still up. It then enables the damage
 * and trail objects for a fixed window, clears its flags and schedules ShieldBackUp to raise the
 * torch again. Because state is shared through static flags on WeaponSwap and ShieldManager and
 * through offhandDown, the order of flag writes inside the coroutines matters.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class ClubandTorch : MonoBehaviour
{
    /// <summary>
    /// Set just before each swing from GlobalStats.BaseDamage plus a bonus; being static, it holds
    /// the value from the most recent swing of any instance.
    /// </summary>
    public static int BaseDamage;
    public static int KnockBackDamage;
    public GameObject TheMonkSet;
    public GameObject TheClub;
    public GameObject ShieldWall;
    public GameObject TheTorch;
    public GameObject MonkLeg;
    public GameObject WeaponDamager;
    public GameObject ParryDamager;
    public GameObject WeaponTrails;
    public AudioSource ClubSwing1;
    public AudioSource TorchBash;
    public AudioSource KickBash;
    float AllowedRange = 2f;
    float TargetDistance;
    int SwingGen;
    int SoundGen;
    /// <summary>
    /// True while the torch is in its lowered pose, so chained swings play the lowering animation
    /// only once; StartBlock, EndBlock, BashFist and ShieldBackUp clear it.
    /// </summary>
    public static bool offhandDown;
    bool parryAttack;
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
        // A hold fires PowerAttack on performed and Attack on canceled; holdPerformed, set by the
        // power swing, is what keeps the release from starting a second swing.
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
        if (GlobalHealth.PlayerDied == false && CharacterConfig.CharacterInPlay == 3 && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            if (WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && blockOn == false)
            {
                // Example: GlobalStats.BaseDamage 10 stores 14. StartCoroutine runs SwingingSword
                // up to its first yield at once, so WeaponSwap.Attacking is already true on return
                // and another attack request in the same frame is refused.
                BaseDamage = GlobalStats.BaseDamage + 4;
                StartCoroutine(SwingingSword());
            }
        }
    }
    public void Bash()
    {
        if (GlobalHealth.PlayerDied == false && CharacterConfig.CharacterInPlay == 3 && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            // Gated on WeaponSwap.Blocking rather than blockOn, so a kick stays unavailable until
            // Unshield clears Blocking 0.25 s after a block ends; BashDelay delivers the hit while
            // BashFist plays the kick and holds Attacking.
            if (WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && WeaponSwap.Blocking == false)
            {
                StartCoroutine(BashDelay());
                StartCoroutine(BashFist());
            }
        }
    }
    public void PowerAttack()
    {
        if (GlobalHealth.PlayerDied == false && CharacterConfig.CharacterInPlay == 3 && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            if (WeaponSwap.WeaponEquip == 2 && WeaponSwap.Attacking == false && blockOn == false)
            {
                // Example: GlobalStats.BaseDamage 10 stores 16.
                BaseDamage = GlobalStats.BaseDamage + 6;
                holdPerformed = true;
                StartCoroutine(SwingingSwordP());
            }
        }
    }
    /// <summary>
    /// Input only sets the blocking and unblock requests, which are carried out here; a request
    /// that fails the checks stays set and is retried every frame. Starting a block requires not
    /// swimming, ending one does not.
    /// </summary>
    void Update()
    {
        if (blocking == true)
        {
            if (WeaponSwap.WeaponEquip == 2 && swingOn == false && CharacterConfig.CharacterInPlay == 3 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && SwimEffectScript.Swimming == false)
            {
                StartCoroutine(StartBlock());
                blocking = false;
            }
        }
        if (unblock == true)
        {
            if (WeaponSwap.WeaponEquip == 2 && swingOn == false && CharacterConfig.CharacterInPlay == 3 && PauseMenu1.PauseMenuActive == false && GlobalHealth.PlayerDied == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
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
        blockOn = true;
        offhandDown = false;
        WeaponSwap.Blocking = true;
        ShieldManager.Parry = true;
        TorchBash.pitch = Random.Range(0.95f, 0.85f);
        TorchBash.Play();
        ShieldWall.SetActive(true);
        TheClub.GetComponent<Animation>().Play("ClubBlockUp");
        TheTorch.GetComponent<Animation>().Play("TorchBlockUpAnim");
        blockActivated = true;
        yield return null;
    }
    public void Unblock()
    {
        if (blockActivated == true)
        {
            unblock = true;
        }
        // Clearing blocking cancels a press Update has not acted on yet. blockActivated is only
        // ever set, by StartBlock, so a release before the first block has started is ignored.
        blocking = false;
    }
    IEnumerator EndBlock()
    {
        offhandDown = false;
        // Unshield clears WeaponSwap.Blocking 0.25 s later, and only if no new block has set
        // blockOn in the meantime.
        StartCoroutine(Unshield());
        TorchBash.pitch = Random.Range(1.05f, 1.1f);
        TorchBash.Play();
        ShieldWall.SetActive(false);
        if (blockOn == true)
        {
            TheClub.GetComponent<Animation>().Play("ClubBlockDown");
            TheTorch.GetComponent<Animation>().Play("TorchBlockDownAnim");
        }
        blockOn = false;
        yield return null;
    }
    IEnumerator SwingingSword()
    {
        swingOn = true;
        // The parry bonus is latched when the swing starts, so ShieldManager.ParryTrigger changing
        // during the windup has no effect on this swing.
        if (ShieldManager.ParryTrigger == true)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        if (offhandDown == false && WeaponSwap.WeaponEquip == 2)
        {
            TheTorch.GetComponent<Animation>().Play("TorchBackAnimDOWN");
        }
        offhandDown = true;
        ClubSwing1.pitch = Random.Range(0.95f, 1.1f);
        ClubSwing1.Play();
        // Random.Range with int arguments excludes the upper bound, so SwingGen is 1 or 2 and
        // exactly one animation plays.
        SwingGen = Random.Range(1, 3);
        if (SwingGen == 1)
        {
            TheClub.GetComponent<Animation>().Play("ClubSwing1");
        }
        if (SwingGen == 2)
        {
            TheClub.GetComponent<Animation>().Play("ClubSwing2");
        }
        // Phases are 0.17 s each: swingOn clears at 0.34 s, so a block can begin during recovery,
        // while Attacking stays true until 0.51 s.
        yield return new WaitForSeconds(0.17f);
        if (parryAttack == true)
        {
            ParryDamager.SetActive(true);
        }
        WeaponDamager.SetActive(true);
        WeaponTrails.SetActive(true);
        yield return new WaitForSeconds(0.17f);
        WeaponTrails.SetActive(false);
        WeaponDamager.SetActive(false);
        ParryDamager.SetActive(false);
        swingOn = false;
        yield return new WaitForSeconds(0.17f);
        WeaponSwap.Attacking = false;
        // ShieldBackUp raises the torch a second later unless another attack is running then,
        // keeping it down through chained swings.
        StartCoroutine(ShieldBackUp());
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
        if (offhandDown == false && WeaponSwap.WeaponEquip == 2)
        {
            TheTorch.GetComponent<Animation>().Play("TorchBackAnimDOWN");
        }
        offhandDown = true;
        ClubSwing1.pitch = Random.Range(0.75f, 0.86f);
        ClubSwing1.Play();
        SwingGen = Random.Range(1, 3);
        if (SwingGen == 1)
        {
            TheClub.GetComponent<Animation>().Play("ClubSwingP");
        }
        if (SwingGen == 2)
        {
            TheClub.GetComponent<Animation>().Play("ClubSwingP2");
        }
        // Same sequence as SwingingSword with lower pitch and 0.19 s phases; Attacking clears at
        // 0.57 s and the torch timer starts at 0.77 s, so the torch can rise no earlier than 1.77
        // s after the press.
        yield return new WaitForSeconds(0.19f);
        if (parryAttack == true)
        {
            ParryDamager.SetActive(true);
        }
        WeaponDamager.SetActive(true);
        WeaponTrails.SetActive(true);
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
    IEnumerator BashDelay()
    {
        KnockBackDamage = GlobalStats.BaseDamage + 4 + GlobalStats.KnockbackBonus;
        // The ray has no length limit; AllowedRange is applied afterwards. Example: BaseDamage 10
        // and KnockbackBonus 3 give 17, sent to a target hit 1.5 units ahead but not to one at
        // 2.5.
        if (Physics.Raycast(transform.position, transform.TransformDirection((Vector3.forward)), out RaycastHit hit))
        {
            TargetDistance = hit.distance;
            if (TargetDistance <= AllowedRange)
            {
                // The target found at press time receives the hit 0.2 s later even if it has
                // moved; DontRequireReceiver skips objects without a BashEnemy method instead of
                // logging an error.
                yield return new WaitForSeconds(0.2f);
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.31f);
            }
        }
    }
    IEnumerator BashFist()
    {
        swingOn = true;
        MonkLeg.SetActive(true);
        WeaponSwap.Attacking = true;
        KickBash.pitch = Random.Range(0.95f, 1.05f);
        KickBash.Play();
        TheMonkSet.GetComponent<Animation>().Play("FistsBackAnim");
        MonkLeg.GetComponent<Animation>().Play("MonkLegKickAnim");
        yield return new WaitForSeconds(0.7f);
        MonkLeg.SetActive(false);
        // The kick ends with the torch counted as raised, so the next swing plays the lowering
        // animation again.
        offhandDown = false;
        swingOn = false;
        WeaponSwap.Attacking = false;
    }
    IEnumerator ShieldBackUp()
    {
        yield return new WaitForSeconds(1);
        if (WeaponSwap.Attacking == false && offhandDown == true)
        {
            TheTorch.GetComponent<Animation>().Play("TorchBackAnimUP");
            offhandDown = false;
        }
    }
    IEnumerator Unshield()
    {
        yield return new WaitForSeconds(0.25f);
        if (blockOn == false)
        {
            WeaponSwap.Blocking = false;
        }
    }
}
