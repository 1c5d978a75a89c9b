/*
 * Hides TheObject while a PlayerArea collider is inside this trigger and shows it again when that
 * collider leaves.
 */
using UnityEngine;

public class DisableOnEnter : MonoBehaviour
{
    public GameObject TheObject;
    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            TheObject.SetActive(false);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {

            TheObject.SetActive(true);
        }
    }
}
