/*
 * Raises BalthorBattleAI's shared alert flag while an Enemy-tagged collider stays inside this
 * trigger.
 */
using UnityEngine;

public class BalthorCombatCatch : MonoBehaviour
{

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            BalthorBattleAI.IsAlert = true;
        }
    }
}
