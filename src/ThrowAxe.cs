/*
 * Drives the throwing axe, the weapon in slot 6, which holds a limited stock in the static
 * AxeCount. A press or a released hold runs Attack, a completed hold runs PowerAttack, and Attack2
 * runs Bash. The throws need stock, set BaseDamage by AxeLevel and run a coroutine that hides the
 * axe in hand, spawns a projectile and lowers the count. When the stock reaches 0 they raise
 * WeaponSwap.AxeZero. Bash needs no stock: it plays a melee animation and sends BashEnemy to
 * whatever its forward ray hits within range. Update keeps the visuals, the stock cap and the hit
 * sound in step with the static state.
 */
using System.Collections;
using UnityEngine;

public class ThrowAxe : MonoBehaviour
{
    /// <summary>
    /// Set per throw: normal throws add 15 or 25 to GlobalStats.BaseDamage, and power throws add 4
    /// or 8. At level 3, MagicDamage is added as well, with a bonus of 35 for a normal throw or 10
    /// for a power throw.
    /// </summary>
    public static int BaseDamage = 0;
    /// <summary>
    /// Set at the start of each bash from BaseDamage, a fixed 3 and KnockbackBonus, then passed as
    /// the BashEnemy argument.
    /// </summary>
    public static int KnockBackDamage;

    public GameObject TheAxe;
    public GameObject AxeInHand;
    public AudioSource AxeThrow;
    public AudioSource AxeBash;
    public GameObject AxeL2;
    public GameObject AxeL3;

    /// <summary>
    /// The furthest distance a bash ray hit may be from this object and still receive BashEnemy.
    /// </summary>
    private float AllowedRange = 2f;
    private float TargetDistance;

    public Transform TASpawnPoint;
    public GameObject PlayerTAPrefab;
    public float TARngSpeed = 50f;

    public static int AxeLevel = 0;
    /// <summary>
    /// The stock of throwable axes. It is checked above 0 before a throw, lowered by one when the
    /// projectile spawns and capped by Update at MaxAxeCount.
    /// </summary>
    public static int AxeCount = 5;
    /// <summary>
    /// A one-shot signal: Update plays the crash sound when it sees the flag and clears it, so
    /// several sets within one frame give one sound.
    /// </summary>
    public static bool AxeHit = false;
    public static int MaxAxeCount = 50;

    public AudioSource AxeCrash;

    //The new input action sytem
    private PlayerInputActions obj_PlayerInputActions;

    private bool HoldPerformed = false;

    //The new input action sytem
    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        obj_PlayerInputActions.Actions.HoldAttack.performed += i => PowerAttack();
        // Releasing a hold also calls Attack, unless the hold already performed a power throw,
        // so a completed hold does not throw a second axe.
        obj_PlayerInputActions.Actions.HoldAttack.canceled += i => { if (!HoldPerformed) Attack(); HoldPerformed = false; };
        obj_PlayerInputActions.Actions.Attack.performed += i => Attack();

        obj_PlayerInputActions.Actions.Attack2.performed += i => Bash();

        obj_PlayerInputActions.Actions.Enable();
    }

    //The new input action sytem
    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    //The new input action sytem
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    /// <summary>
    /// Applies AxeLevel to the visuals, as the wand does. It also caps the stock every frame, so a
    /// count pushed above 50 is cut back before the next frame.
    /// </summary>
    void Update()
    {
        if (AxeLevel <= 1)
        {
            AxeL2.SetActive(false);
            AxeL3.SetActive(false);
        }
        if (AxeLevel == 2)
        {
            AxeL2.SetActive(true);
            AxeL3.SetActive(false);
        }
        if (AxeLevel == 3)
        {
            AxeL2.SetActive(true);
            AxeL3.SetActive(true);
        }

        if (AxeCount > MaxAxeCount)
        {
            AxeCount = MaxAxeCount;
        }

        // The pitch range here is 0.95 to 1, only slightly below normal, unlike the symmetric
        // range used for the throw sound.
        if (AxeHit == true)
        {
            AxeCrash.pitch = Random.Range(0.95f, 1f);
            AxeCrash.Play();
            AxeHit = false;
        }
    }

    public void Attack()
    {
        if (GlobalHealth.PlayerDied == false)
        {
            if (PauseMenu1.PauseMenuActive == false)
            {
                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                {
                    if (UpgradeMenu.SoulStoneActive == false)
                    {
                        if (WeaponSwap.WeaponEquip == 6)
                        {
                            if (WeaponSwap.Attacking == false && AxeCount > 0)
                            {
                                // For example, with BaseDamage 20 and MagicDamage 10, a level 3
                                // throw sets 20 + 10 + 35 = 65, and a level 1 throw sets 35.
                                if (AxeLevel <= 1)
                                {
                                    BaseDamage = GlobalStats.BaseDamage + 15;
                                }
                                if (AxeLevel == 2)
                                {
                                    BaseDamage = GlobalStats.BaseDamage + 25;
                                }
                                if (AxeLevel == 3)
                                {
                                    BaseDamage = GlobalStats.BaseDamage + GlobalStats.MagicDamage + 35;
                                }

                                // Only thrown while AxeCount is above 0. Once the count is 0,
                                // WeaponSwap is told through AxeZero.
                                StartCoroutine(ThrowingAxe());

                                WeaponSwap.Attacking = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike the throws, this does not require AxeCount above 0, so an empty stock can still bash.
    /// </summary>
    public void Bash()
    {

        if (GlobalHealth.PlayerDied == false)
        {
            if (PauseMenu1.PauseMenuActive == false)
            {
                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                {
                    if (UpgradeMenu.SoulStoneActive == false)
                    {
                        if (WeaponSwap.WeaponEquip == 6)
                        {
                            if (WeaponSwap.Attacking == false)
                            {

                                // Both coroutines start together. BashAxe sets Attacking before
                                // its first yield, so the flag is already set by the time Bash
                                // returns.
                                StartCoroutine(BashAxe());
                                StartCoroutine(BashAxeDelay());

                            }
                        }
                    }
                }
            }
        }
    }

    public void PowerAttack()
    {
        if (GlobalHealth.PlayerDied == false)
        {
            if (PauseMenu1.PauseMenuActive == false)
            {
                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                {
                    if (UpgradeMenu.SoulStoneActive == false)
                    {
                        if (WeaponSwap.WeaponEquip == 6)
                        {
                            // The same guards as Attack, including the stock check, but with
                            // smaller bonuses. HoldPerformed is set so that the release does not
                            // add a normal throw.
                            if (WeaponSwap.Attacking == false && AxeCount > 0)
                            {
                                if (AxeLevel <= 1)
                                {
                                    BaseDamage = GlobalStats.BaseDamage + 4;
                                }
                                if (AxeLevel == 2)
                                {
                                    BaseDamage = GlobalStats.BaseDamage + 8;
                                }
                                if (AxeLevel == 3)
                                {
                                    BaseDamage = GlobalStats.BaseDamage + GlobalStats.MagicDamage + 10;
                                }
                                HoldPerformed = true;
                                StartCoroutine(ThrowingAxeP());
                                WeaponSwap.Attacking = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Timeline: the axe in hand hides at 0.1 seconds, the sound plays at 0.3, the projectile
    /// spawns and the stock drops at 0.4, the axe reappears at 0.6 if any stock remains, and the
    /// lock ends at 0.9.
    /// </summary>
    IEnumerator ThrowingAxe()
    {
        TheAxe.GetComponent<Animation>().Play("ThrowAxeAnim");

        yield return new WaitForSeconds(0.1f);

        AxeInHand.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        AxeThrow.pitch = Random.Range(0.95f, 1.05f);
        AxeThrow.Play();

        yield return new WaitForSeconds(0.1f);

        Instantiate(PlayerTAPrefab, TASpawnPoint.position, TASpawnPoint.rotation).GetComponent<Rigidbody>().velocity = TASpawnPoint.forward * TARngSpeed;

        AxeCount -= 1;

        yield return new WaitForSeconds(0.2f);

        if (AxeCount > 0)
        {
            AxeInHand.SetActive(true);
        }

        yield return new WaitForSeconds(0.3f);

        // Reached only when this throw used the last axe. AxeZero is left for WeaponSwap to act
        // on.
        if (AxeCount == 0)
        {
            WeaponSwap.Attacking = false;
            WeaponSwap.AxeZero = true;
        }

        WeaponSwap.Attacking = false;
    }
    /// <summary>
    /// A slower, stronger throw: the axe hides at 0.2 seconds, the sound plays higher at 0.4, the
    /// projectile flies at 125 and spawns at 0.5, and the lock ends at 1.1 seconds.
    /// </summary>
    IEnumerator ThrowingAxeP()
    {
        // Changes the shared instance field for the duration of the throw, and the field is set
        // back to 50 at the end. After a power throw, normal throws use 50 whatever value the
        // field held before.
        TARngSpeed = 125;

        TheAxe.GetComponent<Animation>().Play("ThrowAxePAnim");

        yield return new WaitForSeconds(0.2f);

        AxeInHand.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        AxeThrow.pitch = Random.Range(1.05f, 1.15f);
        AxeThrow.Play();

        yield return new WaitForSeconds(0.1f);

        Instantiate(PlayerTAPrefab, TASpawnPoint.position, TASpawnPoint.rotation).GetComponent<Rigidbody>().velocity = TASpawnPoint.forward * TARngSpeed;

        AxeCount -= 1;

        yield return new WaitForSeconds(0.2f);

        if (AxeCount > 0)
        {
            AxeInHand.SetActive(true);
        }

        yield return new WaitForSeconds(0.4f);

        if (AxeCount == 0)
        {
            WeaponSwap.Attacking = false;
            WeaponSwap.AxeZero = true;
        }

        TARngSpeed = 50;

        WeaponSwap.Attacking = false;
    }

    /// <summary>
    /// The ray is cast and its target chosen at the moment of the press; only the message waits 0.2
    /// seconds.
    /// </summary>
    IEnumerator BashAxeDelay()
    {
        // For example, BaseDamage 20 with KnockbackBonus 2 gives 25.
        KnockBackDamage = GlobalStats.BaseDamage + 3 + GlobalStats.KnockbackBonus;

        RaycastHit hit;
        //Does the ray intersect any objects
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            TargetDistance = hit.distance;
            if (TargetDistance <= AllowedRange)
            {
                yield return new WaitForSeconds(0.2f);
                // With DontRequireReceiver, an object without a BashEnemy method is skipped
                // silently instead of raising an error.
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);

                yield return new WaitForSeconds(0.31f);
            }
        }
    }
    /// <summary>
    /// Holds Attacking for 0.51 seconds, which blocks further throws and bashes while the bash
    /// animation plays.
    /// </summary>
    IEnumerator BashAxe()
    {
        WeaponSwap.Attacking = true;

        AxeBash.pitch = Random.Range(0.85f, 0.95f);
        AxeBash.Play();
        TheAxe.GetComponent<Animation>().Play("AxeBashAnim");
        yield return new WaitForSeconds(0.51f);
        WeaponSwap.Attacking = false;


    }
}
