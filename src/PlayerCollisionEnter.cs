/*
 * Filters trigger enter, stay and exit events down to colliders tagged Enemy, but each matching
 * branch takes no action.
 */
using UnityEngine;

public class PlayerCollisionEnter : MonoBehaviour
{

private void OnTriggerEnter(Collider other)
    {
    if(other.gameObject.tag == "Enemy")
        {

        }
    }

    private void OnTriggerStay(Collider other)
    {
    if(other.gameObject.tag == "Enemy")
        {

        }
    }

        private void OnTriggerExit(Collider other)
    {
    if(other.gameObject.tag == "Enemy")
        {
        
        }
    }

}
