/*
 * Blends this Rig's weight toward 1 while PlayerOnEnable.InfrontOfCharacter equals
 * CharacterNumber, and toward 0 otherwise.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Animations.Rigging;
using TMPro;

public class LookAtPlayer : MonoBehaviour
{
  Rig rig;
  float targetWeight;

  [SerializeField] private int CharacterNumber;

  void Awake()
  {
    rig = GetComponent<Rig>();
  }

  void Update()
  {
    // Moves Time.deltaTime*10 of the remaining gap each frame. At 0.02 s that is a fifth, so the
    // weight goes from 0 to 0.2.
    rig.weight = Mathf.Lerp(rig.weight, targetWeight, Time.deltaTime * 10f);

    if(PlayerOnEnable.InfrontOfCharacter == CharacterNumber)
    {
      targetWeight = 1f;
    }
    else
    {
      targetWeight = 0f;
    }
  }
}
