/*
 * Raises the chosen GlobalHealth magic damage flag one second after the player area enters this
 * trigger, repeating at most every two seconds while it stays.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class HurtOnEnter : MonoBehaviour
{
  bool doDamage;

  public bool RegularMagicDamage;
  public bool RedMagicDamage;

  void OnTriggerStay(Collider other)
  {
    if(other.gameObject.tag == "PlayerArea" && doDamage == false)
    {
      StartCoroutine(DamageEvent());
      // Set right after starting the coroutine, so later physics steps of OnTriggerStay do not
      // start a second one.
      doDamage = true;
    }
  }

 IEnumerator DamageEvent()
  {
    yield return new WaitForSeconds(1);

    if(RegularMagicDamage == true)
    {
      GlobalHealth.DoDamageMagicBall = true;
    }

    if(RedMagicDamage == true)
    {
      GlobalHealth.DoDamageREDMagicBall = true;
    }

    yield return new WaitForSeconds(1);
    
    doDamage = false;
  }
}
