/*
 * Drives the dagger and torch combat set for the character whose CharacterInPlay id is 4. Input
 * callbacks wired in Awake call Attack, PowerAttack, Bash, Block and Unblock, which check shared
 * game state and start timed coroutines that switch hitbox objects, trails, sounds and animations.
 * The static WeaponSwap.Attacking flag is the main lock: a swing or bash sets it and clears it
 * only after its timed sequence, and the attack entry points refuse to start while it is set.
 * Block and Unblock only raise request flags, and Update turns them into StartBlock and EndBlock
 * once the gating state allows. Damage values are published in static fields as each attack
 * starts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public class Daggers : MonoBehaviour
{
    /// <summary>
    /// Maximum raycast hit distance, in world units, at which BashDelay delivers the kick.
    /// </summary>
    float AllowedRange = 1.5f;

    /// <summary>
    /// Written just before a swing starts: Attack adds 7 and PowerAttack adds 14 to
    /// GlobalStats.BaseDamage, so a stat of 10 gives 17 or 24.
    /// </summary>
    public static int BaseDamage;
    /// <summary>
    /// Written by BashDelay before its raycast.
    /// </summary>
    public static int KnockBackDamage;
    

    public GameObject TheDaggerR;
    public GameObject TheDaggerL;
    public GameObject TheDaggers;
    public GameObject TheTorch;
    public GameObject ShieldWall;
    public GameObject RogueLeg;

    public GameObject WeaponDamagerL;
    public GameObject WeaponDamagerR;
    public GameObject ParryDamagerL;
    public GameObject ParryDamagerR;
    public GameObject WeaponTrailsL;
    public GameObject WeaponTrailsR;

    public AudioSource DaggerSwing1;
    public AudioSource DaggerSwing2;
    public AudioSource DaggerSwing3;
    public AudioSource DaggerBash;
    public AudioSource DaggerDraw;
    public AudioSource TorchBash;
    public AudioSource ShieldUp;
    public AudioSource Knockback;
    private float TargetDistance;
    private int SwingGen;
    private int SoundGen;
    private int recoilGen;
    /// <summary>
    /// Static and shared by the swing, bash and raise coroutines: true while the torch is lowered,
    /// so chained torch swings play the lowering animation only once and OffhandBackUp knows
    /// whether to raise it.
    /// </summary>
    public static bool offhandDown;

    /// <summary>
    /// Latched from ShieldManager.ParryTrigger at swing start and cleared at swing end; while set,
    /// the matching ParryDamager objects are enabled along with the normal hitboxes.
    /// </summary>
    private bool parryAttack;
    /// <summary>
    /// True while a swing or bash is in its active window; Update holds a pending block request
    /// until it clears.
    /// </summary>
    private bool swingOn;
    /// <summary>
    /// True from StartBlock until EndBlock lowers the guard; Attack and PowerAttack refuse to run
    /// while it is set.
    /// </summary>
    private bool blockOn;
    /// <summary>
    /// Pending requests set by Block and Unblock and consumed by Update.
    /// </summary>
    private bool blocking;
    private bool blockActivated;
    private bool unblock;

    /// <summary>
    /// Set when a hold reaches PowerAttack, so the release of that same press does not also fire a
    /// regular Attack.
    /// </summary>
    private bool holdPerformed;

    PlayerInputActions obj_PlayerInputActions;
    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        // A completed hold fires performed and then canceled on release; a short press only fires
        // canceled, which is how a quick tap becomes a regular Attack. If PowerAttack refuses,
        // holdPerformed stays false and the release still tries Attack.
        obj_PlayerInputActions.Actions.HoldAttack.performed += i => PowerAttack();
        obj_PlayerInputActions.Actions.HoldAttack.canceled += i => { if (!holdPerformed) Attack(); holdPerformed = false; };
        obj_PlayerInputActions.Actions.Attack.performed += i => Attack();
        obj_PlayerInputActions.Actions.Attack2.performed += i => Bash();
        obj_PlayerInputActions.Actions.Secondary.performed += i => Block();
        obj_PlayerInputActions.Actions.Secondary.canceled += i => Unblock();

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
        // Gate: player alive, character 4 in play, no menu open, dagger set (1) or torch set (2)
        // equipped, no swing running and guard not up.
        if (!GlobalHealth.PlayerDied && CharacterConfig.CharacterInPlay == 4 && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip <= 2 && WeaponSwap.Attacking == false && blockOn == false)
        {
            BaseDamage = GlobalStats.BaseDamage + 7;
            StartCoroutine(WeaponSwingRegular());
        }
    }
    public void Bash()
    {
        // Unlike Attack this checks WeaponSwap.Blocking, not blockOn, so a bash stays locked out
        // for the 0.25 s that Unshield keeps Blocking set after the guard drops.
        if (!GlobalHealth.PlayerDied && CharacterConfig.CharacterInPlay == 4 && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip <= 2 && !WeaponSwap.Attacking && !WeaponSwap.Blocking)
        {
            // The raycast kick and the animation run as two parallel coroutines; only BashDagger
            // holds the Attacking lock.
            StartCoroutine(BashDelay());
            StartCoroutine(BashDagger());
        }
    }
    public void PowerAttack( )
    {
        // Only the dual-dagger set (WeaponEquip 1) has a power swing.
        if (!GlobalHealth.PlayerDied && CharacterConfig.CharacterInPlay == 4 && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 1 && WeaponSwap.Attacking == false && blockOn == false)
        {
            BaseDamage = GlobalStats.BaseDamage + 14;
            holdPerformed = true;
            StartCoroutine(WeaponSwingPower());
        }
    }

    private void Update()
    {
        // A block request waits here frame after frame until any swing ends and the player is not
        // swimming; the request is cleared only once StartBlock has been started.
        if (blocking == true && swingOn == false && CharacterConfig.CharacterInPlay == 4 && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && !SwimEffectScript.Swimming)
        {
            StartCoroutine(StartBlock());
            blocking = false;
        }
        // Lowering the guard waits on WeaponSwap.Attacking instead, so it can also be deferred
        // past a bash.
        if (unblock == true && !WeaponSwap.Attacking && CharacterConfig.CharacterInPlay == 4 && !PauseMenu1.PauseMenuActive && !GlobalHealth.PlayerDied && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive)
        {
            StartCoroutine(EndBlock());
            unblock = false;
        }
    }

    public void Block()
    {
        blocking = true;
        // Drops a release that is still pending, so pressing again before Update handles it keeps
        // the guard up.
        unblock = false;
    }

    IEnumerator StartBlock()
    {
        // Stops a delayed Blocking reset left pending by an earlier EndBlock; the string form
        // matches the string-started coroutine, so raising the guard again within 0.25 s keeps
        // Blocking set.
        StopCoroutine("Unshield");
        blockOn = true;
        offhandDown = false;
        WeaponSwap.Blocking = true;
        ShieldManager.Parry = true;
        ShieldWall.SetActive(true);
        // Dagger set raises both daggers; torch set raises the torch and the right dagger.
        if (WeaponSwap.WeaponEquip == 1)
        {
            ShieldUp.Play();
            TheDaggerL.GetComponent<Animation>().Play("DaggerLBlockUp");
            TheDaggerR.GetComponent<Animation>().Play("DaggerRBlockUp");
        }
        if (WeaponSwap.WeaponEquip == 2)
        {
            TorchBash.Play();
            TheTorch.GetComponent<Animation>().Play("TorchBlockAldrenUp");
            TheDaggerR.GetComponent<Animation>().Play("DaggerRBlockUp");
        }
        // Only after a block has actually started will Unblock queue a release.
        blockActivated = true;
        yield return null;
    }

    public void Unblock()
    {
        // A release before any block has started queues nothing, and clearing blocking below also
        // drops a block request Update has not yet honored.
        if (blockActivated == true)
        {
            unblock = true;
        }
        blocking = false;
    }

    IEnumerator EndBlock()
    {
        // WeaponSwap.Blocking stays true for another 0.25 s through Unshield unless StartBlock
        // stops it first.
        StartCoroutine("Unshield");
        offhandDown = false;
        ShieldWall.SetActive(false);
        if (WeaponSwap.WeaponEquip == 1)
        {
            // Down animations play only if the guard is actually up, so a repeated EndBlock shows
            // nothing.
            if (blockOn)
            {
                TheDaggerL.GetComponent<Animation>().Play("DaggerLBlockDown");
                TheDaggerR.GetComponent<Animation>().Play("DaggerRBlockDown");
            }
            blockOn = false;
        }
        if (WeaponSwap.WeaponEquip == 2)
        {
            if (blockOn)
            {
                TheTorch.GetComponent<Animation>().Play("TorchBlockAldrenDown");
                TheDaggerR.GetComponent<Animation>().Play("DaggerRBlockDown");
            }
            blockOn = false;
        }

        yield return null;
    }

    IEnumerator WeaponSwingRegular()//Attack
    {
        swingOn = true;
        // ParryTrigger is sampled once, at swing start, and the result holds for the whole swing.
        if (ShieldManager.ParryTrigger)
        {
            parryAttack = true;
        }
        WeaponSwap.Attacking = true;
        // Starting a swing drops the shield wall and the Blocking flag at once.
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;

        if (WeaponSwap.WeaponEquip == 1)
        {
            // Random.Range with int bounds excludes the maximum, so SwingGen is 1 to 6 and
            // recoilGen 1 or 2. Values 1 to 3 strike with the right dagger while the left recoils,
            // 4 to 6 mirror that; e.g. SwingGen 5 plays DaggerSwing2 and DaggerLAttack2, and
            // recoilGen 2 plays DaggerRRecoil2.
            SwingGen = Random.Range(1, 7);
            recoilGen = Random.Range(1, 3);
            if (SwingGen == 1)
            {
                if (parryAttack)
                {
                    ParryDamagerR.SetActive(true);
                }
                WeaponDamagerR.SetActive(true);
                WeaponTrailsR.SetActive(true);
                // Pitch varies by up to 5% either way on each swing.
                DaggerSwing1.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing1.Play();
                TheDaggerR.GetComponent<Animation>().Play("DaggerRAttack1");
                if (recoilGen == 1)
                {
                    TheDaggerL.GetComponent<Animation>().Play("DaggerLRecoil1");
                }
                else
                {
                    TheDaggerL.GetComponent<Animation>().Play("DaggerLRecoil2");
                }
            }
            if (SwingGen == 2)
            {
                if (parryAttack)
                {
                    ParryDamagerR.SetActive(true);
                }
                WeaponDamagerR.SetActive(true);
                WeaponTrailsR.SetActive(true);
                DaggerSwing2.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing2.Play();
                TheDaggerR.GetComponent<Animation>().Play("DaggerRAttack2");
                if (recoilGen == 1)
                {
                    TheDaggerL.GetComponent<Animation>().Play("DaggerLRecoil1");
                }
                else
                {
                    TheDaggerL.GetComponent<Animation>().Play("DaggerLRecoil2");
                }
            }
            if (SwingGen == 3)
            {
                if (parryAttack)
                {
                    ParryDamagerR.SetActive(true);
                }
                WeaponDamagerR.SetActive(true);
                WeaponTrailsR.SetActive(true);
                DaggerSwing3.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing3.Play();
                TheDaggerR.GetComponent<Animation>().Play("DaggerRAttack3");
                if (recoilGen == 1)
                {
                    TheDaggerL.GetComponent<Animation>().Play("DaggerLRecoil1");
                }
                else
                {
                    TheDaggerL.GetComponent<Animation>().Play("DaggerLRecoil2");
                }
            }
            if (SwingGen == 4)
            {
                if (parryAttack)
                {
                    ParryDamagerL.SetActive(true);
                }
                WeaponDamagerL.SetActive(true);
                WeaponTrailsL.SetActive(true);
                DaggerSwing1.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing1.Play();
                TheDaggerL.GetComponent<Animation>().Play("DaggerLAttack1");
                if (recoilGen == 1)
                {
                    TheDaggerR.GetComponent<Animation>().Play("DaggerRRecoil1");
                }
                else
                {
                    TheDaggerR.GetComponent<Animation>().Play("DaggerRRecoil2");
                }
            }
            if (SwingGen == 5)
            {
                if (parryAttack)
                {
                    ParryDamagerL.SetActive(true);
                }
                WeaponDamagerL.SetActive(true);
                WeaponTrailsL.SetActive(true);
                DaggerSwing2.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing2.Play();
                TheDaggerL.GetComponent<Animation>().Play("DaggerLAttack2");
                if (recoilGen == 1)
                {
                    TheDaggerR.GetComponent<Animation>().Play("DaggerRRecoil1");
                }
                else
                {
                    TheDaggerR.GetComponent<Animation>().Play("DaggerRRecoil2");
                }
            }
            if (SwingGen == 6)
            {
                if (parryAttack)
                {
                    ParryDamagerL.SetActive(true);
                }
                WeaponDamagerL.SetActive(true);
                WeaponTrailsL.SetActive(true);
                DaggerSwing3.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing3.Play();
                TheDaggerL.GetComponent<Animation>().Play("DaggerLAttack3");
                if (recoilGen == 1)
                {
                    TheDaggerR.GetComponent<Animation>().Play("DaggerRRecoil1");
                }
                else
                {
                    TheDaggerR.GetComponent<Animation>().Play("DaggerRRecoil2");
                }
            }
        }

        if (WeaponSwap.WeaponEquip == 2)
        {
            // With the torch set the torch is lowered once; offhandDown makes later swings skip
            // that animation until OffhandBackUp or a bash resets it.
            if (!offhandDown)
            {
                TheTorch.GetComponent<Animation>().Play("TorchBackAnimDOWN");
            }
            offhandDown = true;
            if (parryAttack)
            {
                ParryDamagerR.SetActive(true);
            }
            WeaponDamagerR.SetActive(true);
            WeaponTrailsR.SetActive(true);
            // 1 to 3, choosing one of three right-dagger swings, each with its own sound.
            SwingGen = Random.Range(1, 4);
            if (SwingGen == 1)
            {
                DaggerSwing1.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing1.Play();
                TheDaggerR.GetComponent<Animation>().Play("DaggerRAttack1");
            }
            if (SwingGen == 2)
            {
                DaggerSwing2.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing2.Play();
                TheDaggerR.GetComponent<Animation>().Play("DaggerRAttackSingle1");
            }
            if (SwingGen == 3)
            {
                DaggerSwing3.pitch = Random.Range(0.95f, 1.05f);
                DaggerSwing3.Play();
                TheDaggerR.GetComponent<Animation>().Play("DaggerRAttackSingle2");
            }
        }

        // Hitboxes and trails stay on for 0.1 + 0.2 = 0.3 s, then the lock lasts another 0.16 s,
        // so a regular swing keeps Attacking set for 0.46 s.
        yield return new WaitForSeconds(0.1f);

        yield return new WaitForSeconds(0.2f);
        // Every damager and trail is switched off, whichever side swung.
        WeaponDamagerR.SetActive(false);
        WeaponDamagerL.SetActive(false);
        WeaponTrailsL.SetActive(false);
        WeaponTrailsR.SetActive(false);
        ParryDamagerR.SetActive(false);
        ParryDamagerL.SetActive(false);
        swingOn = false;
        yield return new WaitForSeconds(0.16f);
        WeaponSwap.Attacking = false;
        if (WeaponSwap.WeaponEquip == 2)
        {
            // Each torch-set swing schedules its own raise check one second later.
            StartCoroutine(OffhandBackUp());
        }
        parryAttack = false;
    }
    IEnumerator WeaponSwingPower()
    {
        swingOn = true;
        if (ShieldManager.ParryTrigger)
        {
            parryAttack= true;
        }
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        // Both daggers strike together with two swing sounds over a wider, lower pitch range of
        // 0.88 to 1.05.
        if (WeaponSwap.WeaponEquip == 1)
        {
            DaggerSwing3.pitch = Random.Range(0.88f, 1.05f);
            DaggerSwing3.Play();
            DaggerSwing2.pitch = Random.Range(0.88f, 1.05f);
            DaggerSwing2.Play();
            if (parryAttack)
            {
                ParryDamagerR.SetActive(true);
                ParryDamagerL.SetActive(true);
            }
            WeaponDamagerR.SetActive(true);
            WeaponDamagerL.SetActive(true);
            TheDaggerR.GetComponent<Animation>().Play("DaggerRPower1");
            TheDaggerL.GetComponent<Animation>().Play("DaggerLPower1");
            // Trails appear 0.1 s after the hitboxes; hitboxes stay on 0.28 s and Attacking clears
            // 0.1 s later, 0.38 s in all.
            yield return new WaitForSeconds(0.1f);
            WeaponTrailsR.SetActive(true);
            WeaponTrailsL.SetActive(true);
            yield return new WaitForSeconds(0.18f);
            WeaponDamagerR.SetActive(false);
            WeaponDamagerL.SetActive(false);
            WeaponTrailsL.SetActive(false);
            WeaponTrailsR.SetActive(false);
            ParryDamagerR.SetActive(false);
            ParryDamagerL.SetActive(false);
            swingOn = false;
            yield return new WaitForSeconds(0.1f);
            WeaponSwap.Attacking = false;
        }
        parryAttack = false;
    }
    IEnumerator BashDelay()
    {
        // Computed before the raycast; e.g. base 10 with knockback bonus 3 gives 20.
        KnockBackDamage = GlobalStats.BaseDamage + 7 + GlobalStats.KnockbackBonus;
        RaycastHit hit;
        // Casts from this object along its forward axis; only a hit within AllowedRange receives
        // the kick.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            TargetDistance = hit.distance;
            
            if (TargetDistance <= AllowedRange)
            {
                // The message goes 0.2 s later to the object hit at cast time, even if it has
                // moved; DontRequireReceiver avoids an error when it has no BashEnemy method.
                yield return new WaitForSeconds(0.2f);
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.5f);
            }
            
        }

    }
    IEnumerator BashDagger()
    {
        // Holds swingOn and the Attacking lock for 0.7 s while the daggers pull back and the leg
        // kick plays.
        swingOn = true;
        RogueLeg.SetActive(true);
        WeaponSwap.Attacking = true;
        Knockback.pitch = Random.Range(0.95f, 1.05f);
        Knockback.Play();
        TheDaggers.GetComponent<Animation>().Play("DaggersBackAnim");
        RogueLeg.GetComponent<Animation>().Play("MonkLegKickAnim");
        yield return new WaitForSeconds(0.7f);
        RogueLeg.SetActive(false);
        // Clearing offhandDown makes the next torch swing play the lowering animation again.
        offhandDown = false;
        swingOn = false;
        WeaponSwap.Attacking = false;
    }

    IEnumerator OffhandBackUp()
    {
        
        yield return new WaitForSeconds(1f);
        // Raises the torch only if no swing is running and it is still lowered; a swing in
        // progress leaves it to the check that swing schedules.
        if (!WeaponSwap.Attacking && offhandDown)
        {
            TheTorch.GetComponent<Animation>().Play("TorchBackAnimUP");
            offhandDown = false;
        }
    }

    IEnumerator Unshield()
    {
        // Keeps WeaponSwap.Blocking set briefly after the guard drops; StartBlock can stop it by
        // name.
        yield return new WaitForSeconds(0.25f);
        WeaponSwap.Blocking= false; 
    }
 
}
