/*
 * While a PlayerArea collider is in this trigger, the static InfrontOfCharacter holds this
 * instance's CharacterNumber, and any exit resets it to 0. All instances share that static value,
 * so the last one to write it wins.
 */
using UnityEngine;

public class PlayerOnEnable : MonoBehaviour
{
    public static int InfrontOfCharacter;
    [SerializeField] private int CharacterNumber;
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            InfrontOfCharacter = CharacterNumber;
        }    
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            InfrontOfCharacter = 0;
        }
    }
}
