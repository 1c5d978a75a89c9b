/*
 * Activates a fixed set of three NPCs and five object groups the first time the player area enters
 * this trigger, revealing a building's contents.
 */
using UnityEngine;

public class TownBuildingObjectsEnable : MonoBehaviour
{
    public GameObject NPC1;
    public GameObject NPC2;
    public GameObject NPC3;
    public GameObject Objects1;
    public GameObject Objects2;
    public GameObject Objects3;
    public GameObject Objects4;
    public GameObject Objects5;

    void OnTriggerEnter (Collider other) {
         
        // Nothing here deactivates them again, so later entries only re-activate objects that are
        // already active.
        if(other.gameObject.tag == "PlayerArea") {
            NPC1.SetActive(true);
            NPC2.SetActive(true);
            NPC3.SetActive(true);
            Objects1.SetActive(true);
            Objects2.SetActive(true);
            Objects3.SetActive(true);
            Objects4.SetActive(true);
            Objects5.SetActive(true);
        }

    }
}
