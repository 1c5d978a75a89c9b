/*
 * Plays a locked sound when the player presses Action while inside this door's trigger. For the
 * graveyard church door it also shows a line of dialogue and may advance a quest stage. The input
 * actions are created in Awake and are enabled and disabled along with the component.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class LockedDoor : MonoBehaviour
{
  public GameObject ExtraCross;
  public GameObject ActionDisplay;
  public TMP_Text ActionText;
  public AudioSource LockedSound;
  bool activate;

  PlayerInputActions obj_PlayerInputActions;
  public string PickUpMessage;

  //EVENTS
  public bool GraveyardChurchDoor;
  public GameObject DialogueBox;
  public TMP_Text DialogueNameText;
  public TMP_Text DialogueText;

  /// <summary>
  /// Awake runs before OnEnable, so the actions object exists when OnEnable first enables it.
  /// </summary>
  void Awake()
  {
    obj_PlayerInputActions = new PlayerInputActions();
    obj_PlayerInputActions.Actions.Enable();
    obj_PlayerInputActions.Actions.Action.performed += inputAction =>
    {
      Action();            
    };
  }

  void OnEnable()
  {
    obj_PlayerInputActions.Enable();
  }

  void OnDisable()
  {
    obj_PlayerInputActions.Disable();
  }

  void Action()
  {
    // Cleared after use, but OnTriggerStay sets it again on the next physics step while the player
    // stays. Each press therefore repeats the sound and the event.
    if(activate == true)
    {
      LockedSound.Play();

      if(GraveyardChurchDoor == true)
      {
        StartCoroutine(GraveyardChurchDoorEvent());
      }

      activate = false;
    }
  }

  void OnTriggerStay(Collider other)
  {
    if(other.gameObject.tag == "PlayerArea")
    {
      ExtraCross.SetActive(true);
      ActionDisplay.SetActive(true);
      ActionText.text = PickUpMessage;
      activate = true;
    }
  }

  void OnTriggerExit(Collider other)
  {
    if(other.gameObject.tag == "PlayerArea")
    {
      ExtraCross.SetActive(false);
      ActionDisplay.SetActive(false);
      activate = false;
    }
  }

  IEnumerator GraveyardChurchDoorEvent()
  {
    JournalMenu.JournalOff = true;
    DialogueNameText.text = "Gavin";
    DialogueText.text = "Hello? I'm keeping the door locked until the monsters are taken care of... I'm not taking any chances.";
    DialogueBox.SetActive(true);

    // Advances only from stage 10, so later visits show the dialogue without changing the quest
    // again.
    if(QuestManager.DahkilQuest == 10)
    {
      QuestManager.DahkilQuest = 12;
      QuestManager.QuestUpdate = true;
    }

    yield return new WaitForSeconds(7);
    DialogueBox.SetActive(false);
  }
}
