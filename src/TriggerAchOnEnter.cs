/*
 * Unlocks Steam achievements for reaching map areas while the player area stays inside this
 * trigger. Each int field acts as a one-shot switch: 1 arms that area's achievement, and any other
 * value leaves it untouched.
 */
using UnityEngine;
using Steamworks;

public class TriggerAchOnEnter : MonoBehaviour
{
    public int OldRoad;
    public int NorthPlains;
    public int SnowSpires;
    public int Moonshadow;

    /// <summary>
    /// OnTriggerStay fires every physics step during the overlap, so the switches below keep each
    /// unlock to a single attempt.
    /// </summary>
    void OnTriggerStay (Collider other) {
         
        if(other.gameObject.tag == "PlayerArea") {
            if(OldRoad == 1){
                // The Steam calls run only when the Steam manager reports initialized; StoreStats
                // pushes the change to the Steam servers.
                if (SteamManager.Initialized) {
                    SteamUserStats.SetAchievement("NECROSLAYER_OLDROAD");
                    SteamUserStats.StoreStats();
                }
                // Set to 2 even when Steam was not initialized, so the attempt is not repeated for
                // this component instance.
                OldRoad = 2;
            }
            if(NorthPlains == 1){
                 if (SteamManager.Initialized) {
                    SteamUserStats.SetAchievement("NECROSLAYER_NORTHPLAINS");
                    SteamUserStats.StoreStats();
                }
                NorthPlains = 2;
            }
            if(SnowSpires == 1){
                if (SteamManager.Initialized) {
                    SteamUserStats.SetAchievement("NECROSLAYER_ICEBRIDGE");
                    SteamUserStats.StoreStats();
                }
                SnowSpires = 2;
            }
            if(Moonshadow == 1){
                if (SteamManager.Initialized) {
                    SteamUserStats.SetAchievement("NECROSLAYER_MOONSHADOW");
                    SteamUserStats.StoreStats();
                }
                Moonshadow = 2;
            }
        }

    }
}
