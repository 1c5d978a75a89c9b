/*
 * Button callbacks that spend weapon upgrade points. Each callback checks
 * GlobalStats.WeaponUpgradePoints, and if at least one remains it raises one weapon's static level
 * by one step up to 3, deducting a point and playing UpgradeSound; with no points, or at level 3,
 * it plays DisabledSound and changes nothing. WeaponUpgradeUI reads the same static levels and
 * points each frame, so the screen reflects a purchase on its next Update.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WeaponUpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Played only when a level actually rises and a point is spent.
    /// </summary>
    public AudioSource UpgradeSound;
    /// <summary>
    /// Played when a press is refused: no points left, or the weapon is already at level 3.
    /// </summary>
    public AudioSource DisabledSound;
   

    /// <summary>
    /// Worked case: with 2 points and CrossbowLevel 1, a press sets level 2 and points 1, a second
    /// sets level 3 and points 0, and a third plays DisabledSound from the outer else.
    /// </summary>
    public void UpButtonCB()
    {
        // The test is > 0, so a zero or negative balance refuses every upgrade.
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            // Uses < 2, so any lower value, such as 0 or 1, jumps straight to 2 for a single
            // point.
            if (FireCrossbow.CrossbowLevel < 2)
            {
                UpgradeSound.Play();
                FireCrossbow.CrossbowLevel = 2;
                // The deduction happens in the same call as the level change, so no frame sees the
                // new level with the old balance.
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (FireCrossbow.CrossbowLevel == 2)
            {
                UpgradeSound.Play();
                FireCrossbow.CrossbowLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (FireCrossbow.CrossbowLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            // Zero points: refused whatever the weapon's level is.
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder as UpButtonCB, applied to SwingWand.WandLevel; its description is
    /// UpgradeButtonDesc 2 in WeaponUpgradeUI.
    /// </summary>
    public void UpButtonMW()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (SwingWand.WandLevel < 2)
            {
                UpgradeSound.Play();
                SwingWand.WandLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (SwingWand.WandLevel == 2)
            {
                UpgradeSound.Play();
                SwingWand.WandLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (SwingWand.WandLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for SwingSword.GreatswordLevel (description index 3).
    /// </summary>
    public void UpButtonGS()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (SwingSword.GreatswordLevel < 2)
            {
                UpgradeSound.Play();
                SwingSword.GreatswordLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (SwingSword.GreatswordLevel == 2)
            {
                UpgradeSound.Play();
                SwingSword.GreatswordLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (SwingSword.GreatswordLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for ThrowAxe.AxeLevel, which AxeProj reads as each thrown axe spawns to pick its
    /// Level2 or Level3 visuals.
    /// </summary>
    public void UpButtonTA()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            // An AxeLevel below 2 becomes 2 here, so the next spawned axe shows its Level2
            // visuals.
            if (ThrowAxe.AxeLevel < 2)
            {
                UpgradeSound.Play();
                ThrowAxe.AxeLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (ThrowAxe.AxeLevel == 2)
            {
                UpgradeSound.Play();
                ThrowAxe.AxeLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (ThrowAxe.AxeLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for SwingPolearm.PolearmLevel (description index 5).
    /// </summary>
    public void UpButtonPA()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (SwingPolearm.PolearmLevel < 2)
            {
                UpgradeSound.Play();
                SwingPolearm.PolearmLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (SwingPolearm.PolearmLevel == 2)
            {
                UpgradeSound.Play();
                SwingPolearm.PolearmLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (SwingPolearm.PolearmLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for GhostWeapons.GhostSwordLevel; GhostWeapons also holds the flame and spirit
    /// levels handled below.
    /// </summary>
    public void UpButtonGhostS()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (GhostWeapons.GhostSwordLevel < 2)
            {
                UpgradeSound.Play();
                GhostWeapons.GhostSwordLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostWeapons.GhostSwordLevel == 2)
            {
                UpgradeSound.Play();
                GhostWeapons.GhostSwordLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostWeapons.GhostSwordLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for GhostMagic.GhostMagicLevel (description index 7).
    /// </summary>
    public void UpButtonGhostMagic()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (GhostMagic.GhostMagicLevel < 2)
            {
                UpgradeSound.Play();
                GhostMagic.GhostMagicLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostMagic.GhostMagicLevel == 2)
            {
                UpgradeSound.Play();
                GhostMagic.GhostMagicLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostMagic.GhostMagicLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for GhostWeapons.GhostFlameLevel (description index 8).
    /// </summary>
    public void UpButtonGhostFlame()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (GhostWeapons.GhostFlameLevel < 2)
            {
                UpgradeSound.Play();
                GhostWeapons.GhostFlameLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostWeapons.GhostFlameLevel == 2)
            {
                UpgradeSound.Play();
                GhostWeapons.GhostFlameLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostWeapons.GhostFlameLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for GhostWeapons.GhostSpiritLevel (description index 9).
    /// </summary>
    public void UpButtonGhostSpirit()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (GhostWeapons.GhostSpiritLevel < 2)
            {
                UpgradeSound.Play();
                GhostWeapons.GhostSpiritLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostWeapons.GhostSpiritLevel == 2)
            {
                UpgradeSound.Play();
                GhostWeapons.GhostSpiritLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostWeapons.GhostSpiritLevel == 3)
            {
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }

    /// <summary>
    /// Same ladder for GhostDaggers.GhostDaggerLevel (description index 10).
    /// </summary>
    public void UpButtonGhostDag()
    {
        if (GlobalStats.WeaponUpgradePoints > 0)
        {
            if (GhostDaggers.GhostDaggerLevel < 2)
            {
                UpgradeSound.Play();
                GhostDaggers.GhostDaggerLevel = 2;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostDaggers.GhostDaggerLevel == 2)
            {
                UpgradeSound.Play();
                GhostDaggers.GhostDaggerLevel = 3;
                GlobalStats.WeaponUpgradePoints = GlobalStats.WeaponUpgradePoints - 1;
            }
            else if (GhostDaggers.GhostDaggerLevel == 3)
            {
                // At level 3 no point is taken, so the balance stays available for other weapons.
                DisabledSound.Play();
            }

        }
        else
        {
            DisabledSound.Play();
        }
    }
}
