/*
 * Turns the greatsword passive objects on by level while weapon slot 5 is equipped, and turns all
 * three off once another weapon is equipped.
 */
using UnityEngine;

public class GSPassiveManger : MonoBehaviour
{
    public GameObject Passive1;
    public GameObject Passive2;
    public GameObject FireSwingBox;


    void Update()
    {
        if (WeaponSwap.WeaponEquip == 5)
        {
            // Objects are never switched off while slot 5 stays equipped, so a level drop shows
            // only after a swap.
            if (SwingSword.GreatswordLevel >= 2)
            {
                Passive1.SetActive(true);
            }
            if (SwingSword.GreatswordLevel >= 3)
            {
                Passive2.SetActive(true);
                FireSwingBox.SetActive(true);
            }
        }
        else
        {
            Passive1.SetActive(false);
            Passive2.SetActive(false);
            FireSwingBox.SetActive(false);
        }
    }
}
