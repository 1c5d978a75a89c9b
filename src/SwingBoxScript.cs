/*
 * Scales a hitbox's damage by difficulty when it starts. While it overlaps "PlayerArea" with no
 * shield in contact, it hands that damage to GlobalHealth through static fields. BoxCheck is
 * static and only set true here, so after one box reports, every box skips reporting while it
 * stays true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwingBoxScript : MonoBehaviour
{
    public int CallDamageNumber;
    public bool shieldUp;
    public static bool BoxCheck;
    public bool RedMagic;
    public bool IceMagic;
    public bool FireMagic;
    void Start()
    {
        // For example, base 10 becomes 5, 20 or 40 on levels 1, 2 and 3, and integer division
        // turns 5 into 2 on level 1. Red magic without protection multiplies by 5 again: 20
        // becomes 100.
        if (GlobalStats.DifficultyLvl == 1)
        {
            CallDamageNumber = CallDamageNumber / 2;
        }
        if (GlobalStats.DifficultyLvl == 2)
        {
            CallDamageNumber = CallDamageNumber * 2;
        }
        if (GlobalStats.DifficultyLvl == 3)
        {
            CallDamageNumber = CallDamageNumber * 4;
        }
        if (RedMagic == true &&  GlobalStats.EvilMagicProtection == false)
        {
            CallDamageNumber = CallDamageNumber * 5;
        }

    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Shield" && shieldUp == false)
        {
            StartCoroutine(ShieldUpCheck());
            shieldUp = true;
        }
        if (other.gameObject.tag == "PlayerArea" && shieldUp == false && BoxCheck == false)
        {
            GlobalHealth.CallDamage = CallDamageNumber;
            GlobalHealth.DoSwingBoxDamage = true;
            BoxCheck = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Shield")
        {
            shieldUp = false;
        }
    }
    IEnumerator ShieldUpCheck()
    {
        yield return new WaitForSeconds(0.5f);
        shieldUp = false;
    }
}
