/*
 * Tracks in a static flag whether the player area is inside a water trigger, readable from
 * anywhere without a reference.
 */
using UnityEngine;

public class WaterTrig : MonoBehaviour
{
    /// <summary>
    /// Shared by every WaterTrig, so overlapping water volumes all write the same flag.
    /// </summary>
    public static bool IsInWater;

    void OnTriggerEnter (Collider other) {
         
         if(other.gameObject.tag == "PlayerArea") {
             IsInWater = true;
         }

    }

     void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
             // Reasserting here sets the flag back to true on the next step if leaving another
             // overlapping volume cleared it.
             IsInWater = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
             IsInWater = false;
        }

    }
}
