/*
 * Shows TravelMessage in the shared action display while an object tagged PlayerArea stays in this
 * trigger, and hides the display when it leaves.
 */
using TMPro;
using UnityEngine;

public class PreEnterMessage : MonoBehaviour
{
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public string TravelMessage;

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ActionDisplay.SetActive(true);
            ActionText.text = TravelMessage;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ActionDisplay.SetActive(false);
        }
    }
}
