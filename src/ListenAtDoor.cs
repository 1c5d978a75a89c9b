/*
 * Lets the player overhear a one-time conversation at a door. While the player area is inside the
 * trigger, a prompt is shown and activate is set. Pressing the Action input then starts whichever
 * listen events are flagged and marks the door as used. Leaving the trigger after that cuts the
 * conversation short and hides the dialogue box.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class ListenAtDoor : MonoBehaviour
{
  public GameObject ExtraCross;
  public GameObject ActionDisplay;
  public TMP_Text ActionText;

  public GameObject DialogueBox;
  public TMP_Text DialogueNameText;
  public TMP_Text DialogueText;
  public AudioSource StrangeSound1;

  bool activate;
  /// <summary>
  /// Once true it is never cleared, so the prompt no longer appears and the events run only once
  /// per instance.
  /// </summary>
  bool activateDone;

  public bool ListenEvent1;
  public bool ListenEvent2;

  PlayerInputActions obj_PlayerInputActions;
  public string PickUpMessage;

  void Start()
  {
    if (this != null)
    {
      obj_PlayerInputActions = new PlayerInputActions();
      obj_PlayerInputActions.Actions.Enable();
      obj_PlayerInputActions.Actions.Action.performed += inputAction =>
      {
        Action();            
      };
    }
  }

  void Action()
  {
    // Unity's overloaded equality makes this false once the component is destroyed, so a later
    // input callback does nothing on a destroyed component.
    if (this != null && activate == true && activateDone == false)
    {
      // If both flags are set, both coroutines run at once and write to the same dialogue box and
      // texts.
      if(ListenEvent1 == true)
      {
        StartCoroutine(DoListenEvent1());
      }
      
      if(ListenEvent2 == true)
      {
        StartCoroutine(DoListenEvent2());
      }

      activate = false;
      activateDone = true;      
    }
  }

  void OnTriggerStay(Collider other)
  {
    if (this != null && other.gameObject.tag == "PlayerArea" && activateDone == false)
    {
      ExtraCross.SetActive(true);
      ActionDisplay.SetActive(true);
      ActionText.text = PickUpMessage;
      activate = true;
    }
  }

  void OnTriggerExit(Collider other)
  {
    if (this != null)
    {
      if (other.gameObject.tag == "PlayerArea" && activateDone == false)
      {
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        activate = false;
      }

      if (other.gameObject.tag == "PlayerArea" && activateDone == true)
      {
        // Stops the running conversation mid-line. Without hiding the box as well, it would stay
        // open showing the last text.
        StopAllCoroutines();
        DialogueBox.SetActive(false);
      }
    }
  }

  IEnumerator DoListenEvent1()
  {
    ExtraCross.SetActive(false);
    ActionDisplay.SetActive(false);
    
    DialogueBox.SetActive(true);
    DialogueNameText.text = "Necromancer 1";
    DialogueText.text = "I'm just so sad and depressed...";
    // Four lines at four seconds each, so the full exchange takes 16 seconds before the box
    // closes.
    yield return new WaitForSeconds(4);

    DialogueNameText.text = "Necromancer 2";
    DialogueText.text = "What seems to be the problem?";
    yield return new WaitForSeconds(4);

    DialogueNameText.text = "Necromancer 1";
    DialogueText.text = "I wasn't invited to the last party! Do you think the other necromancers just don't like me?";
    yield return new WaitForSeconds(4);

    DialogueNameText.text = "Necromancer 2";
    DialogueText.text = "I... I wouldn't worry about it. They probably just forgot.";
    yield return new WaitForSeconds(4);

    DialogueBox.SetActive(false);
  }

  IEnumerator DoListenEvent2()
  {
    ExtraCross.SetActive(false);
    ActionDisplay.SetActive(false);

    DialogueBox.SetActive(true);
    DialogueNameText.text = "Strange Creature";
    DialogueText.text = "*Moaning*";
    StrangeSound1.Play();
    yield return new WaitForSeconds(4);
    
    DialogueBox.SetActive(false);
  }
}
