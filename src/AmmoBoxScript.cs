/*
 * Each frame, shows or hides the ammo panel based on the static WeaponEquip value. Only values 3
 * and 6 show it: the icon is swapped and the number is copied from the crossbow bolt count or the
 * thrown-axe count. Every other value hides the panel.
 */
using UnityEngine;
using TMPro;

public class AmmoBoxScript : MonoBehaviour
{
    public GameObject AmmoBox;

    public GameObject AxeIcon;
    public GameObject BoltIcon;

    public TMP_Text AmmoNumber;

    public int AmmoNo;

    private void Update()
    {
        if (WeaponSwap.WeaponEquip <= 2 )
        {
            AmmoBox.SetActive(false);
        }

        if (WeaponSwap.WeaponEquip == 3 )
        {
            AmmoBox.SetActive(true);
            AxeIcon.SetActive(false);
            BoltIcon.SetActive(true);
            // The count is read again every frame, so the label tracks changes without needing
            // events.
            AmmoNo = FireCrossbow.BoltCount;
            AmmoNumber.text = AmmoNo.ToString();
        }

        if (WeaponSwap.WeaponEquip == 4 )
        {
            AmmoBox.SetActive(false);
        }

        if (WeaponSwap.WeaponEquip == 5 )
        {
            AmmoBox.SetActive(false);
        }

        if (WeaponSwap.WeaponEquip == 6 )
        {
            AmmoBox.SetActive(true);
            BoltIcon.SetActive(false);
            AxeIcon.SetActive(true);
            AmmoNo = ThrowAxe.AxeCount;
            AmmoNumber.text = AmmoNo.ToString();
        }

        if (WeaponSwap.WeaponEquip >= 7 )
        {
            AmmoBox.SetActive(false);
        }
    
    }
}
