/*
 * Teleports the player between two points when the player area enters this trigger.
 * TwoWayManager.Location picks the destination: 0 sends the player to From0, and any other value
 * sends them to From1. The player object is found by its PlayerMaster tag at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TwoWayCatch : MonoBehaviour
{
    public GameObject ThePlayer;
    public Transform From0;
    public Transform From1;
    public AudioSource PortalFx;
  

    private void Start()
    {
        // Overrides any value assigned in the inspector; if no object has the tag, this stays
        // null.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
    }
     void OnTriggerEnter (Collider other) {

         if(other.gameObject.tag == "PlayerArea") {
            if(TwoWayManager.Location == 0){
                // The coroutine body runs up to its first yield at once, so the move happens
                // within this trigger callback.
                StartCoroutine(LoadLoc0());
            } else {
                StartCoroutine(LoadLoc1());
            }
         }
    }

     private IEnumerator LoadLoc0(){
        PortalFx.Play();
        ThePlayer.transform.position = From0.transform.position;
        // Copying the Euler angles also matches the destination's facing.
        ThePlayer.transform.eulerAngles = From0.transform.eulerAngles;
        yield return null;
    }

     private IEnumerator LoadLoc1(){
        PortalFx.Play();
        ThePlayer.transform.position = From1.transform.position;
        ThePlayer.transform.eulerAngles = From1.transform.eulerAngles;
        yield return null;
    }
}
