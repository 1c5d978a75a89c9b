/*
 * Damage area for enemy magic. When the player's area overlaps it and no shield is present, it
 * plays a hit sound and hands a difficulty-scaled damage value to GlobalHealth.
 */
using System.Collections;
using UnityEngine;

public class EnemyMagicCollisionBox : MonoBehaviour
{
    public bool RedMagic;

    /// <summary>
    /// Base damage from the inspector, scaled once in Start. For example, 10 becomes 40 on
    /// difficulty 3, then 200 if RedMagic applies without protection.
    /// </summary>
    public int CallDamageNumber;

    public AudioSource OnHit;
    public bool shieldUp;
    /// <summary>
    /// Static, so after any box deals damage, every box skips damage until other code clears it.
    /// </summary>
    public static bool BoxCheck;

    void Start()
    {
        if (GlobalStats.DifficultyLvl == 1)
        {
            // Integer division rounds down, so 7 becomes 3 on difficulty 1.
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
        if (RedMagic == true && GlobalStats.EvilMagicProtection == false)
        {
            CallDamageNumber = CallDamageNumber * 5;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Shield")
        {
            // shieldUp stays set for half a second, or until the shield leaves, and blocks player
            // damage in the meantime.
            if (shieldUp == false)
            {
                StartCoroutine(ShieldUpCheck());
                shieldUp = true;
            }
        }
        if (other.gameObject.tag == "PlayerArea" && shieldUp == false && BoxCheck == false)
        {
            OnHit.pitch = Random.Range(.95f, 1.1f);
            OnHit.Play();
            GlobalHealth.CallDamage = CallDamageNumber;
            if (RedMagic == true)
            {
                GlobalHealth.DoDamageREDMagicBall = true;
            }
            else
            {
                GlobalHealth.DoDamageMagicBall = true;
            }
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
        yield return new WaitForSeconds(.5f);
        shieldUp = false;
    }
}
