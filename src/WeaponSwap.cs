/*
 * Swaps the player's equipped weapon set by turning groups of scene objects on and off. Update
 * reads static flags and legacy input buttons each frame, picks a slot number from 1 to 7 in
 * WeaponEquip, and calls DoWeaponSelect. That method hides every weapon object, clears attack,
 * block and parry state, then starts one ChangeTo coroutine chosen by the slot and
 * CharacterConfig.CharacterInPlay. Slots 1 and 2 depend on the character, while slots 3 to 7 are
 * shared and need the matching GlobalInventory flag. Each coroutine plays a sound, shows its
 * objects and may start their intro animations.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponSwap : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by all instances; when Update finds it true it forces slot 1
    /// and then clears it.
    /// </summary>
    public static bool NewCharacterFlip;
    /// <summary>
    /// Slot number, set by this class to 1 to 7; 0 is the static default and a value that lasts
    /// only during the wrap in DoWeaponSelect.
    /// </summary>
    public static int WeaponEquip;
    /// <summary>
    /// Attacking and Blocking each block every weapon change in Update, and DoWeaponSelect resets
    /// both to false.
    /// </summary>
    public static bool Attacking;
    public static bool Blocking;
    /// <summary>
    /// Copied from Blocking at the start of every Update.
    /// </summary>
    private bool ShieldingUp;
    /// <summary>
    /// Every weapon change in Update requires this to be false.
    /// </summary>
    private bool EquipCheck;

    /// <summary>
    /// ShieldWall is only ever switched off, in DoWeaponSelect.
    /// </summary>
    public GameObject ShieldWall;
    public GameObject PlayerSword1H;
    public GameObject PlayerShield;
    public GameObject PlayerTorch;
    public GameObject PlayerMonkSet;
    public GameObject PlayerFistsL;
    public GameObject PlayerFistsR;
    public GameObject PlayerClub;
    public GameObject PlayerTorchAna;
    public GameObject PlayerDaggerR;
    public GameObject PlayerDaggerL;
    public GameObject PlayerDaggerTorch;
    public GameObject PlayerMageGroup;
    public GameObject PlayerMagicMissiles;
    /// <summary>
    /// MysanaCastHand and MysanaShieldHand are not hidden by DoWeaponSelect; the two mage
    /// coroutines only play idle clips on them.
    /// </summary>
    public GameObject MysanaCastHand;
    public GameObject PlayerMagicShield;
    public GameObject MysanaShieldHand;
    public GameObject PlayerMagicTorch;
    public GameObject PlayerWarlockGroup;
    public GameObject PlayerHexblade;
    public GameObject PlayerMagicMissileWar;
    public GameObject PlayerMagicTorchWar;
    public GameObject PlayerCrusaderGreatSword;
    public GameObject PlayerCrusaderHammer;
    public GameObject PlayerCrusaderTorch;
    public GameObject PlayerSword;
    public GameObject PlayerCrossbow;
    public GameObject PlayerMagicWand;
    public GameObject PlayerAxe;
    public GameObject PlayerAxeInHand;
    /// <summary>
    /// When set, Update returns to slot 1 and clears it, the same way as NewCharacterFlip.
    /// </summary>
    public static bool AxeZero;
    public GameObject PlayerPolearm;

    /// <summary>
    /// The torch variants of several characters share Sword1hTSound rather than having their own
    /// sound.
    /// </summary>
    public AudioSource Sword1hSSound, Sword1hTSound, FistsSound, DaggersSound, MagicMissileSound, HexbladeSound, CrossbowSound, MagicWandSound, SwordSound, AxeSound, PoleSound;

    /// <summary>
    /// Created in Awake, which Unity runs before OnEnable, so OnEnable finds it already built.
    /// </summary>
    PlayerInputActions obj_PlayerInputActions;
    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        // Only the Actions map is enabled here; OnEnable then enables the whole asset and
        // OnDisable disables it.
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

    void Update()
    {
        // A character change resets to slot 1 before any input is read, so the new character
        // starts with its first-slot set.
        if(NewCharacterFlip == true)
        {
            WeaponEquip = 1;
            DoWeaponSelect();
            NewCharacterFlip = false;
        }

        if(Blocking == true)
        {
            ShieldingUp = true;
        }else{ShieldingUp = false;}

        // Checked after the character flag, so if both flags are set in one frame DoWeaponSelect
        // runs twice, ending on slot 1 either way.
        if (AxeZero == true)
        {
            WeaponEquip = 1;
            DoWeaponSelect();
            AxeZero = false;
        }

        // Fire2 cycles slots, but not while EquipCheck is set, while the pause, level-up upgrade
        // or soul stone menu is open, or while attacking or blocking.
        if (EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false  && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false && Input.GetButtonDown("Fire2"))
        {
            // Steps 1 to 2 and on up to 7, and any value of 7 or above wraps to 1; unowned slots
            // are skipped inside DoWeaponSelect, not here.
            if (WeaponEquip < 7)
            {
                WeaponEquip++;
            }
            else{WeaponEquip = 1;}
            DoWeaponSelect();
        }

        // Number keys pick a slot directly under the same gates as Fire2; the != test stops a
        // press on the equipped slot from replaying its sound and animation.
        if (Input.GetButtonDown("No1") && WeaponEquip != 1 && EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false)
        {
            WeaponEquip = 1;
            DoWeaponSelect();
        }
        if (Input.GetButtonDown("No2") && WeaponEquip != 2 && EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false)
        {
            WeaponEquip = 2;
            DoWeaponSelect();
        }

        // Slots 3 to 7 also require their GlobalInventory item here, so a direct pick never
        // reaches the skip-ahead branches in DoWeaponSelect.
        if (Input.GetButtonDown("No3") && WeaponEquip != 3 && GlobalInventory.Crossbow == true && EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false)
        {
            WeaponEquip = 3;
            DoWeaponSelect();
        }

        if (Input.GetButtonDown("No4") && WeaponEquip != 4 && GlobalInventory.MagicStaff == true && EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false)
        {
            WeaponEquip = 4;
            DoWeaponSelect();
        }

        if (Input.GetButtonDown("No5") && WeaponEquip != 5 && GlobalInventory.GreatSword == true && EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false)
        {
            WeaponEquip = 5;
            DoWeaponSelect();
        }

        // The axe also needs ThrowAxe.AxeCount above 0, the same test DoWeaponSelect applies to
        // slot 6.
        if (Input.GetButtonDown("No6") && WeaponEquip != 6 && GlobalInventory.ThrowAxe == true && ThrowAxe.AxeCount > 0 && EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false)
        {
            WeaponEquip = 6;
            DoWeaponSelect();
        }

        if (Input.GetButtonDown("No7") && WeaponEquip != 7 && GlobalInventory.PoleArm == true && EquipCheck == false && PauseMenu1.PauseMenuActive == false && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && Blocking == false && Attacking == false)
        {
            WeaponEquip = 7;
            DoWeaponSelect();
        }
    }

    /// <summary>
    /// Hides everything first so only the chosen set stays visible, then equips by WeaponEquip. The
    /// slot checks are separate ifs, not else-ifs, so an unowned slot bumps WeaponEquip and the
    /// next block runs in the same call.
    /// </summary>
    void DoWeaponSelect()
    {
        ShieldWall.SetActive(false);
        Swing1HSword.offhandDown = false;
        ClubandTorch.offhandDown = false;
        Daggers.offhandDown = false;
        PlayerSword1H.SetActive(false);
        PlayerShield.SetActive(false);
        PlayerMonkSet.SetActive(false);
        PlayerFistsL.SetActive(false);
        PlayerFistsR.SetActive(false);
        PlayerDaggerR.SetActive(false);
        PlayerDaggerL.SetActive(false);
        PlayerDaggerTorch.SetActive(false);
        PlayerMageGroup.SetActive(false);
        PlayerMagicMissiles.SetActive(false);
        PlayerMagicShield.SetActive(false);
        PlayerMagicTorch.SetActive(false);
        PlayerWarlockGroup.SetActive(false);
        PlayerHexblade.SetActive(false);
        PlayerMagicMissileWar.SetActive(false);
        PlayerMagicTorchWar.SetActive(false);
        PlayerCrusaderGreatSword.SetActive(false);
        PlayerCrusaderHammer.SetActive(false);
        PlayerCrusaderTorch.SetActive(false);
        PlayerClub.SetActive(false);
        PlayerTorchAna.SetActive(false);
        PlayerTorch.SetActive(false);
        PlayerSword.SetActive(false);
        PlayerCrossbow.SetActive(false);
        PlayerMagicWand.SetActive(false);
        PlayerAxe.SetActive(false);
        PlayerAxeInHand.SetActive(false);
        PlayerPolearm.SetActive(false);
        // Clearing the parry flags and Attacking and Blocking keeps any parry, attack or block
        // state from carrying over to the new weapon.
        ShieldManager.ParryTrigger = false;
        ShieldManager.Parry = false;
        Attacking = false;
        Blocking = false;

        // Slot 1 maps CharacterInPlay to a primary set: 2 or lower, 5 and 8 get sword and shield;
        // 3 fists; 4 daggers; 6 magic missiles and shield; 7 hexblade; 9 crusader great sword. Any
        // other value equips nothing.
        if (WeaponEquip == 1)
        {
            if (CharacterConfig.CharacterInPlay <= 2 || CharacterConfig.CharacterInPlay == 5 || CharacterConfig.CharacterInPlay == 8 )
            {
                StartCoroutine(ChangeToSword1HS());
            }
            if (CharacterConfig.CharacterInPlay == 3)
            {
                StartCoroutine(ChangeToFists());
            }
            if (CharacterConfig.CharacterInPlay == 4)
            {
                StartCoroutine(ChangeToDaggers());
            }
            if (CharacterConfig.CharacterInPlay == 6)
            {
                StartCoroutine(ChangeToMagicMisShield());
            }
            if (CharacterConfig.CharacterInPlay == 7)
            {
                StartCoroutine(ChangeToHexblade());
            }
            if (CharacterConfig.CharacterInPlay == 9)
            {
                StartCoroutine(ChangeToCrusaderGreatSword());
            }
        }

        // Slot 2 uses the same character groups, each getting its torch or warlock missile
        // variant.
        if (WeaponEquip == 2)
        {
            if (CharacterConfig.CharacterInPlay <= 2 || CharacterConfig.CharacterInPlay == 5 || CharacterConfig.CharacterInPlay == 8)
            {
                StartCoroutine(ChangeToSword1HT());
            }
            if (CharacterConfig.CharacterInPlay == 3)
            {
                StartCoroutine(ChangeToClubnTorch());
            }
            if (CharacterConfig.CharacterInPlay == 4)
            {
                StartCoroutine(ChangeToDaggerTorch());
            }
            if (CharacterConfig.CharacterInPlay == 6)
            {
                StartCoroutine(ChangeToMagicMisTorch());
            }
            if (CharacterConfig.CharacterInPlay == 7)
            {
                StartCoroutine(ChangeToWarlockMM());
            }
            if (CharacterConfig.CharacterInPlay == 9)
            {
                StartCoroutine(ChangeToCrusaderHammerTorch());
            }
        }

        // Example: slot 3 with no crossbow but a staff owned becomes 4, and the wand is equipped
        // in this same call.
        if (WeaponEquip == 3)
        {
            if (GlobalInventory.Crossbow == true)
            {
                StartCoroutine(ChangeToCrossbow());
            }
            else{
                WeaponEquip = WeaponEquip + 1;
            }
        }

        if (WeaponEquip == 4)
        {
            if (GlobalInventory.MagicStaff == true)
            {
                StartCoroutine(ChangeToMagicWand());
            }
            else
            {
                WeaponEquip = WeaponEquip + 1;
            }
        }

        if (WeaponEquip == 5)
        {
            if (GlobalInventory.GreatSword == true)
            {
                StartCoroutine(ChangeToSword());
            }
            else
            {
                WeaponEquip = WeaponEquip + 1;
            }
        }

        // The axe needs both the inventory flag and at least one axe left; otherwise the chain
        // moves on to slot 7.
        if (WeaponEquip == 6)
        {
            if (GlobalInventory.ThrowAxe == true && ThrowAxe.AxeCount > 0)
            {
                StartCoroutine(ChangeToAxe());
            }
            else
            {
                WeaponEquip = WeaponEquip + 1;
            }
        }

        // An unowned polearm sets 0 so the block below wraps to slot 1; if none of slots 3 to 7 is
        // owned, cycling from 2 runs 3, 4, 5, 6, 7, 0 and lands on 1.
        if (WeaponEquip == 7)
        {
            if (GlobalInventory.PoleArm == true)
            {
                StartCoroutine(ChangeToPolearm());
            }
            else
            {
                WeaponEquip = 0;
            }
        }

        // Only reached through that wrap; it sets slot 1 and repeats the slot 1 character mapping,
        // because the slot 1 block above has already been passed.
        if (WeaponEquip == 0)
        {
            WeaponEquip = WeaponEquip + 1;
            if (CharacterConfig.CharacterInPlay <= 2 || CharacterConfig.CharacterInPlay == 5 || CharacterConfig.CharacterInPlay == 8 )
            {
                StartCoroutine(ChangeToSword1HS());
            }
            if (CharacterConfig.CharacterInPlay == 3)
            {
                StartCoroutine(ChangeToFists());
            }
            if (CharacterConfig.CharacterInPlay == 4)
            {
                StartCoroutine(ChangeToDaggers());
            }
            if (CharacterConfig.CharacterInPlay == 6)
            {
                StartCoroutine(ChangeToMagicMisShield());
            }
            if (CharacterConfig.CharacterInPlay == 7)
            {
                StartCoroutine(ChangeToHexblade());
            }
            if (CharacterConfig.CharacterInPlay == 9)
            {
                StartCoroutine(ChangeToCrusaderGreatSword());
            }
        }
    }

    /// <summary>
    /// StartCoroutine runs each of these up to its first yield at once, so all activation and
    /// animation starts happen during DoWeaponSelect; the coroutine ends a frame later.
    /// </summary>
    IEnumerator ChangeToSword1HS()
    {
        Sword1hSSound.Play();
        PlayerSword1H.SetActive(true);
        PlayerSword1H.GetComponent<Animation>().Play("SwordStartAnim");
        // For these characters the shield shows in slot 1; ChangeToSword1HT pairs the same sword
        // with the torch instead.
        PlayerShield.SetActive(true);
        PlayerShield.GetComponent<Animation>().Play("ShieldStartAnim");
        yield return null;
    }

    IEnumerator ChangeToSword1HT()
    {
        Sword1hTSound.Play();
        PlayerSword1H.SetActive(true);
        PlayerSword1H.GetComponent<Animation>().Play("SwordStartAnim");
        PlayerTorch.SetActive(true);
        PlayerTorch.GetComponent<Animation>().Play("TorchStartAnim");
        yield return null;
    }

    IEnumerator ChangeToFists()
    {
        FistsSound.Play();
        // PlayerMonkSet is shown for both of character 3's sets, alongside the hand objects.
        PlayerMonkSet.SetActive(true);
        PlayerFistsL.SetActive(true);
        PlayerFistsL.GetComponent<Animation>().Play("FistLStartAnim");
        PlayerFistsR.SetActive(true);
        PlayerFistsR.GetComponent<Animation>().Play("FistRStartAnim");
        yield return null;
    }

    IEnumerator ChangeToClubnTorch()
    {
        Sword1hTSound.Play();
        PlayerMonkSet.SetActive(true);
        PlayerClub.SetActive(true);
        PlayerClub.GetComponent<Animation>().Play("ClubStartAnim");
        PlayerTorchAna.SetActive(true);
        PlayerTorchAna.GetComponent<Animation>().Play("TorchStartAnim");
        yield return null;
    }

    IEnumerator ChangeToDaggers()
    {
        DaggersSound.Play();
        PlayerDaggerR.SetActive(true);
        PlayerDaggerR.GetComponent<Animation>().Play("DaggerRStartAnim");
        PlayerDaggerL.SetActive(true);
        PlayerDaggerL.GetComponent<Animation>().Play("DaggerLStartAnim");
        yield return null;
    }

    IEnumerator ChangeToDaggerTorch()
    {
        Sword1hTSound.Play();
        PlayerDaggerR.SetActive(true);
        PlayerDaggerR.GetComponent<Animation>().Play("DaggerRStartAnim");
        PlayerDaggerTorch.SetActive(true);
        // This torch plays its own clip, unlike PlayerTorch, PlayerTorchAna and
        // PlayerCrusaderTorch, which play TorchStartAnim.
        PlayerDaggerTorch.GetComponent<Animation>().Play("TorchStartAldrenAnim");
        yield return null;
    }

    IEnumerator ChangeToMagicMisShield()
    {
        MagicMissileSound.Play();
        // The mage sets enable the group object first, then the missile hand, and start idle clips
        // on the cast and shield hands.
        PlayerMageGroup.SetActive(true);
        PlayerMagicMissiles.SetActive(true);
        PlayerMagicMissiles.GetComponent<Animation>().Play("MysanaCastHandStart");
        MysanaCastHand.GetComponent<Animation>().Play("MysanaCastHandIdle");
        PlayerMagicShield.SetActive(true);
        PlayerMagicShield.GetComponent<Animation>().Play("MysanaShieldHandStart");
        MysanaShieldHand.GetComponent<Animation>().Play("IdleMysanaLCast");
        yield return null;
    }

    IEnumerator ChangeToMagicMisTorch()
    {
        Sword1hTSound.Play();
        PlayerMageGroup.SetActive(true);
        PlayerMagicMissiles.SetActive(true);
        PlayerMagicMissiles.GetComponent<Animation>().Play("MysanaCastHandStart");
        MysanaCastHand.GetComponent<Animation>().Play("MysanaCastHandIdle");
        PlayerMagicTorch.SetActive(true);
        PlayerMagicTorch.GetComponent<Animation>().Play("MysanaTorchStartAnim");
        yield return null;
    }

    /// <summary>
    /// The hexblade, warlock missile, crusader great sword, crossbow, wand, great sword, axe and
    /// polearm sets only activate objects and play no start animation here.
    /// </summary>
    IEnumerator ChangeToHexblade()
    {
        HexbladeSound.Play();
        PlayerWarlockGroup.SetActive(true);
        PlayerHexblade.SetActive(true);
        yield return null;
    }

    IEnumerator ChangeToWarlockMM()
    {
        Sword1hTSound.Play();
        PlayerWarlockGroup.SetActive(true);
        PlayerMagicMissileWar.SetActive(true);
        PlayerMagicTorchWar.SetActive(true);
        yield return null;
    }

    IEnumerator ChangeToCrusaderGreatSword()
    {
        SwordSound.Play();
        PlayerCrusaderGreatSword.SetActive(true);
        yield return null;
    }

    IEnumerator ChangeToCrusaderHammerTorch()
    {
        Sword1hTSound.Play();
        PlayerCrusaderHammer.SetActive(true);
        PlayerCrusaderTorch.SetActive(true);
        PlayerCrusaderTorch.GetComponent<Animation>().Play("TorchStartAnim");
        yield return null;
    }

    IEnumerator ChangeToCrossbow()
    {
        CrossbowSound.Play();
        PlayerCrossbow.SetActive(true);
        yield return null;
    }

    IEnumerator ChangeToMagicWand()
    {
        MagicWandSound.Play();
        PlayerMagicWand.SetActive(true);
        yield return null;
    }

    IEnumerator ChangeToSword()
    {
        SwordSound.Play();
        PlayerSword.SetActive(true);
        yield return null;
    }

    IEnumerator ChangeToAxe()
    {
        AxeSound.Play();
        PlayerAxe.SetActive(true);
        // The axe set shows both PlayerAxe and the in-hand object; DoWeaponSelect hides both on
        // any swap.
        PlayerAxeInHand.SetActive(true);
        yield return null;
    }

    IEnumerator ChangeToPolearm()
    {
        PoleSound.Play();
        // This is the last slot in the Fire2 cycle, and the next press wraps to slot 1.
        PlayerPolearm.SetActive(true);
        yield return null;
    }
}
