/*
 * Redraws the weapon upgrade screen every frame from shared static state. Update shows a notice
 * when no weapon is owned, fills DescriptionText according to UpgradeButtonDesc, shows the
 * remaining upgrade points, and lights the level-2 and level-3 markers for each weapon.
 * UpgradeButtonDesc is written by the small setter methods here and by WeaponUpgradeButton on
 * selection, while WeaponUpgradeManager changes the levels and points, so any of those changes
 * appears on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class WeaponUpgradeUI : MonoBehaviour
{
    /// <summary>
    /// Shows the point count; it is written only while points are above zero, so it keeps its last
    /// number while hidden.
    /// </summary>
    public TMP_Text WeaponUpgradePtsNo;
    /// <summary>
    /// Copy of the point balance taken just before formatting it.
    /// </summary>
    int WPNo;

    /// <summary>
    /// Shown while at least one point remains, hidden at zero or below.
    /// </summary>
    public GameObject WeaponUpgradePointsAvail;
    /// <summary>
    /// Level markers: WeaponN uses the same index as UpgradeButtonDesc N, with L2 lit from level 2
    /// and L3 from level 3.
    /// </summary>
    public GameObject Weapon1L2;
    public GameObject Weapon1L3;
    public GameObject Weapon2L2;
    public GameObject Weapon2L3;
    public GameObject Weapon3L2;
    public GameObject Weapon3L3;
    public GameObject Weapon4L2;
    public GameObject Weapon4L3;
    public GameObject Weapon5L2;
    public GameObject Weapon5L3;
    public GameObject Weapon6L2;
    public GameObject Weapon6L3;
    public GameObject Weapon7L2;
    public GameObject Weapon7L3;
    public GameObject Weapon8L2;
    public GameObject Weapon8L3;
    public GameObject Weapon9L2;
    public GameObject Weapon9L3;
    public GameObject Weapon10L2;
    public GameObject Weapon10L3;

    /// <summary>
    /// Static, so one value is shared by every instance and survives scene loads; 0 clears the
    /// text, 1 to 10 pick a weapon, and any other value leaves the text as it was last set.
    /// </summary>
    public static int UpgradeButtonDesc;
    public TMP_Text DescriptionText;
    /// <summary>
    /// Shown only when none of the ten inventory flags is set.
    /// </summary>
    public GameObject NoWeaponsAvailable;

    /// <summary>
    /// Rebuilds the whole screen state each frame rather than on change, so edits made by the
    /// manager or by button selection need no notification.
    /// </summary>
    void Update()
    {
        // All ten flags must be false for the notice; owning any one weapon hides it.
        if (!GlobalInventory.Crossbow && !GlobalInventory.MagicStaff && !GlobalInventory.GreatSword && !GlobalInventory.ThrowAxe && 
            !GlobalInventory.PoleArm && !GlobalInventory.GhostSwords && !GlobalInventory.GhostDagger &&
            !GlobalInventory.MagicBurst && !GlobalInventory.GhostFlame && !GlobalInventory.GhostSpirit)
        {
            NoWeaponsAvailable.SetActive(true);
        }
        else
        {
            NoWeaponsAvailable.SetActive(false);
        }

        // Index 0 blanks the text, as set by DescEmpty.
        if (UpgradeButtonDesc == 0)
        {
            DescriptionText.text = "";
        }

        // Each weapon block checks points first, so with 0 points the level-up prompt replaces
        // even the max-level text: CrossbowLevel 3 with 0 points shows the level-up line, and with
        // 1 point it shows the maximum message.
        if (UpgradeButtonDesc == 1)
        {
            // Tested with == 0, so a negative balance skips this prompt and shows the level text,
            // while the manager's > 0 test still refuses upgrades.
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (FireCrossbow.CrossbowLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, bolts explode on impact.";
            }
            else if (FireCrossbow.CrossbowLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, bolts explode even bigger on impact.";
            }
            else if (FireCrossbow.CrossbowLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 2 follows SwingWand.WandLevel.
        if (UpgradeButtonDesc == 2)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (SwingWand.WandLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, shoot three magic bolts at once.";
            }
            else if (SwingWand.WandLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, shoot five magic bolts at once.";
            }
            else if (SwingWand.WandLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 3 follows SwingSword.GreatswordLevel.
        if (UpgradeButtonDesc == 3)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (SwingSword.GreatswordLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, gain a passive fire fairy and shoots fireballs on bash.";
            }
            else if (SwingSword.GreatswordLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, gain another passive fire fairy and shoots fireballs on bash.";
            }
            else if (SwingSword.GreatswordLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 4 follows ThrowAxe.AxeLevel.
        if (UpgradeButtonDesc == 4)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (ThrowAxe.AxeLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, axes have a wider range to hit with increased damage.";
            }
            else if (ThrowAxe.AxeLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, axes have an even wider range to hit with increased damage.";
            }
            else if (ThrowAxe.AxeLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 5 follows SwingPolearm.PolearmLevel.
        if (UpgradeButtonDesc == 5)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (SwingPolearm.PolearmLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, polearm has longer range and shoots two ice magic bolts.";
            }
            else if (SwingPolearm.PolearmLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, polearm has even longer range and shoots four ice magic bolts.";
            }
            else if (SwingPolearm.PolearmLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 6 follows GhostWeapons.GhostSwordLevel.
        if (UpgradeButtonDesc == 6)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (GhostWeapons.GhostSwordLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, gain a total of four ghost swords.";
            }
            else if (GhostWeapons.GhostSwordLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, gain a total of six ghost swords.";
            }
            else if (GhostWeapons.GhostSwordLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 7 follows GhostMagic.GhostMagicLevel.
        if (UpgradeButtonDesc == 7)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (GhostMagic.GhostMagicLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, bursts of ghost magic more frequently.";
            }
            else if (GhostMagic.GhostMagicLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, bursts of ghost magic constantly.";
            }
            else if (GhostMagic.GhostMagicLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 8 follows GhostWeapons.GhostFlameLevel.
        if (UpgradeButtonDesc == 8)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (GhostWeapons.GhostFlameLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, gain a total of four ghost flames.";
            }
            else if (GhostWeapons.GhostFlameLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, gain a total of six ghost flames.";
            }
            else if (GhostWeapons.GhostFlameLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 9 follows GhostWeapons.GhostSpiritLevel.
        if (UpgradeButtonDesc == 9)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (GhostWeapons.GhostSpiritLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, spirit visits more frequently.";
            }
            else if (GhostWeapons.GhostSpiritLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, spirit visits more frequently.";
            }
            else if (GhostWeapons.GhostSpiritLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // Index 10 follows GhostDaggers.GhostDaggerLevel and is the highest index any setter here
        // writes.
        if (UpgradeButtonDesc == 10)
        {
            if (GlobalStats.WeaponUpgradePoints == 0)
            {
                DescriptionText.text = "Level up to gain weapon upgrade points.";
            }
            else if (GhostDaggers.GhostDaggerLevel < 2)
            {
                DescriptionText.text = "Upon Level 2, shoot ghost daggers more frequently.";
            }
            else if (GhostDaggers.GhostDaggerLevel == 2)
            {
                DescriptionText.text = "Upon Level 3, shoot ghost daggers constantly.";
            }
            else if (GhostDaggers.GhostDaggerLevel == 3)
            {
                DescriptionText.text = "Maximum capacity reached.";
            }
        }

        // For example, 3 points writes "3" and shows the panel; at 0 the panel is hidden and the
        // text is left as it was.
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            WPNo = GlobalStats.WeaponUpgradePoints;
            WeaponUpgradePtsNo.text = WPNo.ToString();
            WeaponUpgradePointsAvail.SetActive(true);
        }
        else
            WeaponUpgradePointsAvail.SetActive(false);

        // This script only switches markers on, never off, so a marker stays lit here once its
        // level has been reached.
        if (FireCrossbow.CrossbowLevel >= 2)
        {
            Weapon1L2.SetActive(true);
        }
        // Checked with >= apart from the L2 test, so level 3 lights both markers of a weapon.
        if (FireCrossbow.CrossbowLevel >= 3)
        {
            Weapon1L3.SetActive(true);
        }
        if (SwingWand.WandLevel >= 2)
        {
            Weapon2L2.SetActive(true);
        }
        if (SwingWand.WandLevel >= 3)
        {
            Weapon2L3.SetActive(true);
        }
        if (SwingSword.GreatswordLevel >= 2)
        {
            Weapon3L2.SetActive(true);
        }
        if (SwingSword.GreatswordLevel >= 3)
        {
            Weapon3L3.SetActive(true);
        }
        if (ThrowAxe.AxeLevel >= 2)
        {
            Weapon4L2.SetActive(true);
        }
        if (ThrowAxe.AxeLevel >= 3)
        {
            Weapon4L3.SetActive(true);
        }
        if (SwingPolearm.PolearmLevel >= 2)
        {
            Weapon5L2.SetActive(true);
        }
        if (SwingPolearm.PolearmLevel >= 3)
        {
            Weapon5L3.SetActive(true);
        }
        // Indices 6, 8 and 9 all read from GhostWeapons, each from its own level field.
        if (GhostWeapons.GhostSwordLevel >= 2)
        {
            Weapon6L2.SetActive(true);
        }
        if (GhostWeapons.GhostSwordLevel >= 3)
        {
            Weapon6L3.SetActive(true);
        }
        if (GhostMagic.GhostMagicLevel >= 2)
        {
            Weapon7L2.SetActive(true);
        }
        if (GhostMagic.GhostMagicLevel >= 3)
        {
            Weapon7L3.SetActive(true);
        }
        if (GhostWeapons.GhostFlameLevel >= 2)
        {
            Weapon8L2.SetActive(true);
        }
        if (GhostWeapons.GhostFlameLevel >= 3)
        {
            Weapon8L3.SetActive(true);
        }
        if (GhostWeapons.GhostSpiritLevel >= 2)
        {
            Weapon9L2.SetActive(true);
        }
        if (GhostWeapons.GhostSpiritLevel >= 3)
        {
            Weapon9L3.SetActive(true);
        }
        if (GhostDaggers.GhostDaggerLevel >= 2)
        {
            Weapon10L2.SetActive(true);
        }
        if (GhostDaggers.GhostDaggerLevel >= 3)
        {
            Weapon10L3.SetActive(true);
        }
    }

    /// <summary>
    /// Setters for UI events; each stores a fixed index that the next Update turns into description
    /// text.
    /// </summary>
    public void DescEmpty()
    {
        UpgradeButtonDesc = 0;
    }

    /// <summary>
    /// Index 1, the crossbow block.
    /// </summary>
    public void Crossbow()
    {
        UpgradeButtonDesc = 1;
    }

    public void MagicStaff()
    {
        UpgradeButtonDesc = 2;
    }

    public void Greatsword()
    {
        UpgradeButtonDesc = 3;
    }

    public void Throwaxe()
    {
        UpgradeButtonDesc = 4;
    }

    public void Polearm()
    {
        UpgradeButtonDesc = 5;
    }

    public void GSword()
    {
        UpgradeButtonDesc = 6;
    }

    public void GMagic()
    {
        UpgradeButtonDesc = 7;
    }

    public void GFlame()
    {
        UpgradeButtonDesc = 8;
    }

    public void GSpirit()
    {
        UpgradeButtonDesc = 9;
    }

    /// <summary>
    /// Index 10, the highest index Update handles.
    /// </summary>
    public void GDagger()
    {
        UpgradeButtonDesc = 10;
    }
}
