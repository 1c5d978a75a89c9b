/*
 * Reports a dragon breath hit to GlobalHealth when the player touches this object, by trigger or
 * by collision.
 */
using UnityEngine;

public class DragonBreathScr : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance: once any breath has flagged damage, all further
    /// contacts are ignored until other code clears it.
    /// </summary>
    public static bool DBCheck;
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" || other.gameObject.tag == "PlayerMaster")
        {
            if (DBCheck == false)
            {
                GlobalHealth.DoDragonBreathDamage = true;
                DBCheck = true;
            }
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "PlayerArea" || collision.gameObject.tag == "PlayerMaster")
        {
            if (DBCheck == false)
            {
                GlobalHealth.DoDragonBreathDamage = true;
                DBCheck = true;
            }
        }
    }
}
