/*
 * Spawns a copy of ThePrefab at TheSpawnPoint's position and rotation whenever a collider tagged
 * MagicBall enters this trigger; each entry adds another copy.
 */
using UnityEngine;

public class SpawnOnEnter : MonoBehaviour
{
    public GameObject ThePrefab;
    public Transform TheSpawnPoint;
    

    void OnTriggerEnter (Collider other) {
         
        if(other.gameObject.tag == "MagicBall") {
            Instantiate (ThePrefab, TheSpawnPoint.position, TheSpawnPoint.rotation);
            
        }

     }

  
}
