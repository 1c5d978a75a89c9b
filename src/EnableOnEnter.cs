/*
 * Shows TheObject while a PlayerArea collider is inside this trigger and hides it again when that
 * collider leaves.
 */
using UnityEngine;

public class EnableOnEnter : MonoBehaviour
{
    public GameObject TheObject;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            TheObject.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {

            TheObject.SetActive(false);
        }
    }
}
