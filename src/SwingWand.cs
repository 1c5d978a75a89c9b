/*
 * Drives the wand weapon. Input callbacks registered in Awake call Attack on a press or a released
 * hold, and PowerAttack once a hold completes. Both check the same shared static game flags, set
 * the static BaseDamage for the wand's level, start a coroutine and set WeaponSwap.Attacking. That
 * flag blocks further attacks until the coroutine clears it at the end of its timeline. Each
 * coroutine plays the animation and sound, waits through a wind-up, spends mana and spawns magic
 * bolts whose number grows with WandLevel.
 */
using UnityEngine;
using System.Collections;

public class SwingWand : MonoBehaviour
{
    /// <summary>
    /// Written by every accepted wand attack before its coroutine starts. A normal attack adds 15,
    /// 30 or 45 to GlobalStats.MagicDamage by level, and a power attack adds 2, 4 or 6.
    /// </summary>
    public static int BaseDamage;

    public GameObject TheWand;
    public AudioSource WandSwing1;

    /// <summary>
    /// Extra wand visuals that Update switches on as WandLevel rises: WandL2 from level 2 and
    /// WandL3 at level 3.
    /// </summary>
    public GameObject WandL2;
    public GameObject WandL3;

    /// <summary>
    /// The five points used by the normal volley: level 1 or below fires from the first only, level
    /// 2 adds the second and third, and level 3 adds the fourth and fifth.
    /// </summary>
    public Transform MBSpawnPoint;
    public Transform MBSpawnPoint2;
    public Transform MBSpawnPoint3;
    public Transform MBSpawnPoint4;
    public Transform MBSpawnPoint5;

    /// <summary>
    /// Used only by the power attack, which fires from MBSpawnPoint first and then from these in
    /// order, one every 0.1 seconds.
    /// </summary>
    public Transform MBSpawnPoint2x;
    public Transform MBSpawnPoint3x;
    public Transform MBSpawnPoint4x;
    public Transform MBSpawnPoint5x;

    public GameObject PlayerMBPrefab;

    /// <summary>
    /// Static, so every instance shares it. It sets the bonus damage, the wand visuals and the
    /// number of bolts in each attack.
    /// </summary>
    public static int WandLevel;

    /// <summary>
    /// Multiplied by a spawn point's forward vector and assigned straight to the new bolt's
    /// Rigidbody velocity.
    /// </summary>
    public float MBRngSpeed = 30f;

    //The new input action sytem
    private PlayerInputActions obj_PlayerInputActions;

    private bool HoldPerformed = false;

    //The new input action sytem
    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        // A hold runs PowerAttack, and releasing that hold also raises canceled, which calls
        // Attack. HoldPerformed, set by PowerAttack, is what stops the release from firing a
        // second volley.
        obj_PlayerInputActions.Actions.HoldAttack.performed += i => PowerAttack();
        obj_PlayerInputActions.Actions.HoldAttack.canceled += i => { if (!HoldPerformed) Attack(); HoldPerformed = false; };
        obj_PlayerInputActions.Actions.Attack.performed += i => Attack();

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
    /// Applies WandLevel to the visuals every frame. A value above 3 matches no branch, so the
    /// objects keep whatever state they last had.
    /// </summary>
    void Update()
    {
        if (WandLevel <= 1)
        {
            WandL2.SetActive(false);
            WandL3.SetActive(false);
        }
        if (WandLevel == 2)
        {
            WandL2.SetActive(true);
            WandL3.SetActive(false);
        }
        if (WandLevel == 3)
        {
            WandL2.SetActive(true);
            WandL3.SetActive(true);
        }
    }

    /// <summary>
    /// Every guard must pass, so a press during death, pause, an upgrade screen or another attack
    /// does nothing. WeaponEquip must be 4, the wand's slot.
    /// </summary>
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
                        if (WeaponSwap.WeaponEquip == 4)
                        {
                            if (WeaponSwap.Attacking == false)
                            {
                                // For example, with MagicDamage 10 a level 2 swing sets BaseDamage
                                // to 40. A level above 3 matches none of these branches and leaves
                                // the value from the previous attack.
                                if (WandLevel <= 1)
                                {
                                    BaseDamage = GlobalStats.MagicDamage + 15;
                                }
                                if (WandLevel == 2)
                                {
                                    BaseDamage = GlobalStats.MagicDamage + 30;
                                }
                                if (WandLevel == 3)
                                {
                                    BaseDamage = GlobalStats.MagicDamage + 45;
                                }

                                StartCoroutine(SwingingWand());

                                WeaponSwap.Attacking = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same guards as Attack, but with smaller per-level bonuses. It sets HoldPerformed so that the
    /// release that follows does not also run Attack.
    /// </summary>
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
                        if (WeaponSwap.WeaponEquip == 4)
                        {
                            if (WeaponSwap.Attacking == false)
                            {
                                if (WandLevel <= 1)
                                {
                                    BaseDamage = GlobalStats.MagicDamage + 2;
                                }
                                if (WandLevel == 2)
                                {
                                    BaseDamage = GlobalStats.MagicDamage + 4;
                                }
                                if (WandLevel == 3)
                                {
                                    BaseDamage = GlobalStats.MagicDamage + 6;
                                }
                                HoldPerformed = true;
                                StartCoroutine(SwingingWandP());
                                WeaponSwap.Attacking = true;
                            }
                        }
                    }
                }
            }
        }
    }

    IEnumerator SwingingWand()
    {
        TheWand.GetComponent<Animation>().Play("MagicWandAnim");

        // Varies the pitch by up to 5% either way so that repeated swings do not sound identical.
        WandSwing1.pitch = Random.Range(0.95f, 1.05f);
        WandSwing1.Play();

        // Mana is checked after this wind-up, not when the button is pressed, so mana spent in the
        // meantime counts.
        yield return new WaitForSeconds(0.4f);

        // The cost is a flat 5 per volley, whatever the number of bolts. With less than 5 mana the
        // animation and sound still play and the lock still lasts, but nothing is fired.
        if (GlobalMana.CurrentMana >= 5)
        {
             Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;

            // A level above 3 passes this check but not the next one, so it fires three bolts.
            if (WandLevel >= 2)
            {
                Instantiate(PlayerMBPrefab, MBSpawnPoint2.position, MBSpawnPoint2.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint2.forward * MBRngSpeed;
                Instantiate(PlayerMBPrefab, MBSpawnPoint3.position, MBSpawnPoint3.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint3.forward * MBRngSpeed;
            }
            if (WandLevel == 3)
            {
                Instantiate(PlayerMBPrefab, MBSpawnPoint4.position, MBSpawnPoint4.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint4.forward * MBRngSpeed;
                Instantiate(PlayerMBPrefab, MBSpawnPoint5.position, MBSpawnPoint5.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint5.forward * MBRngSpeed;
            }

            GlobalMana.CurrentMana -= 5.0f;
        }



        // Together with the wind-up, this keeps Attacking set for 0.9 seconds after the press.
        yield return new WaitForSeconds(0.5f);

        WeaponSwap.Attacking = false;
    }
    /// <summary>
    /// Fires the power volley as a stream rather than all at once. Each extra bolt waits 0.1
    /// seconds and replays the swing sound at a new pitch.
    /// </summary>
    IEnumerator SwingingWandP()
    {
        TheWand.GetComponent<Animation>().Play("MagicWandPowerAnim");

        WandSwing1.pitch = Random.Range(0.95f, 1.05f);
        WandSwing1.Play();

        yield return new WaitForSeconds(0.3f);

        if (GlobalMana.CurrentMana >= 5)
        {
            Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;

            if (WandLevel >= 2)
            {
                // These waits sit inside the mana branch, so they lengthen the attack only when
                // bolts are actually fired.
                yield return new WaitForSeconds(0.1f);
                WandSwing1.pitch = Random.Range(0.95f, 1.05f);
                WandSwing1.Play();
                Instantiate(PlayerMBPrefab, MBSpawnPoint2x.position, MBSpawnPoint2x.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint2x.forward * MBRngSpeed;
                yield return new WaitForSeconds(0.1f);
                WandSwing1.pitch = Random.Range(0.95f, 1.05f);
                WandSwing1.Play();
                Instantiate(PlayerMBPrefab, MBSpawnPoint3x.position, MBSpawnPoint3x.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint3x.forward * MBRngSpeed;
            }
            if (WandLevel == 3)
            {
                yield return new WaitForSeconds(0.1f);
                WandSwing1.pitch = Random.Range(0.95f, 1.05f);
                WandSwing1.Play();
                Instantiate(PlayerMBPrefab, MBSpawnPoint4x.position, MBSpawnPoint4x.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint4x.forward * MBRngSpeed;
                yield return new WaitForSeconds(0.1f);
                WandSwing1.pitch = Random.Range(0.95f, 1.05f);
                WandSwing1.Play();
                Instantiate(PlayerMBPrefab, MBSpawnPoint5x.position, MBSpawnPoint5x.rotation).GetComponent<Rigidbody>().velocity = MBSpawnPoint5x.forward * MBRngSpeed;
            }

            GlobalMana.CurrentMana -= 5.0f;
        }

        // The total lock is 0.61 seconds at level 1 or without mana, 0.81 seconds at level 2 and
        // 1.01 seconds at level 3.
        yield return new WaitForSeconds(0.31f);

        WeaponSwap.Attacking = false;
    }
}
