/*
 * Plays a one-time memory at a shard and then counts it as read. The trigger callbacks keep the
 * activate flag in step with the player's presence. The Input System callback subscribed in Awake
 * reads that flag together with activateDone and QuestManager.SSCQuest. A played memory runs
 * MemoryEvent1, which reveals its text boxes over time. The public ButtonExit later starts
 * EndDreamEvent, which brings back the play canvas, camera look and movement, so those stay
 * disabled between the two calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MalbersAnimations;
using UnityEngine.AI;
using UnityEngine.Rendering;
using Pathfinding;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

/// <summary>
/// Interaction script for one memory shard. Standing in the player trigger shows the prompt.
/// Pressing Action plays the memory when QuestManager.SSCQuest is 10 or more, and otherwise shows
/// the can't-channel notice for five seconds. Only a played memory spends the shard.
/// </summary>
public class MemoryShards3: MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    bool MemoryEventDone;
    public GameObject ItemGroup;
    /// <summary>
    /// True only while a PlayerArea collider overlaps the trigger and the shard is unspent; Action
    /// needs it, so presses made elsewhere do nothing.
    /// </summary>
    bool activate;
    /// <summary>
    /// Set to true when the memory plays and never cleared here, so the prompt and both Action
    /// branches stay off from then on.
    /// </summary>
    bool activateDone;
    public GameObject PlayCanvas;
    public GameObject EnemyFreeze;
    public GameObject DreamCanvas;
    public GameObject TheMemoryGroup;
    public GameObject TextBox1;
    public GameObject TextBox2;
    public GameObject TextBox3;
    public GameObject TextBox4;
    public GameObject TextBox5;
    public GameObject TextBox6;
    public GameObject TextBox7;
    public GameObject TextBox8;
    public GameObject NextGroup1;
    public GameObject CantChannel;
    public string PickUpMessage;

    private PlayerInputActions obj_PlayerInputActions;
 
    void Awake() 
    {
      obj_PlayerInputActions = new PlayerInputActions();
      obj_PlayerInputActions.Actions.Enable();
      // Each shard builds its own action set, so every instance hears every press; the activate
      // flag limits the effect to the shard the player stands in.
      obj_PlayerInputActions.Actions.Action.performed += ctx => Action();
    }

    void OnEnable()
    {
      obj_PlayerInputActions.Enable();
    }
    
    void OnDisable()
    {
      obj_PlayerInputActions.Disable();
    }
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");       
    }

    void Action()
    {
        // When this branch runs it clears activate, so the second check fails in the same call and
        // one press never runs both branches.
        if (activate && !activateDone && QuestManager.SSCQuest >= 10)
        {
            StartCoroutine(MemoryEvent1());
            UpgradeMenu.SoulStoneActive = true;
            ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
            ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
            activateDone = true;
        }

        if (activate && !activateDone && QuestManager.SSCQuest < 10)
        {
            // Below the threshold the shard is not spent, so it can be tried again later.
            StartCoroutine(MemoryEventX());
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            // Only activate is cleared and activateDone stays false, so the next OnTriggerStay
            // while the player remains sets it again and brings the prompt back.
            activate = false;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            // Once the shard is spent, staying in the trigger no longer shows the prompt.
            if (!activateDone)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = PickUpMessage;
                activate = true;
            }          
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
        }
    }

    public void ButtonExit()
    {
        DreamCanvas.GetComponent<Animation>().Play("LargeBoxFadeOut");
        StartCoroutine(EndDreamEvent());      
    }

    IEnumerator EndDreamEvent()
    {
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        EnemyFreeze.SetActive(true);
        PlayCanvas.SetActive(true);
        TheMemoryGroup.SetActive(false);
        SnowSpireManager.MemoryShard3Read = 1;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        yield return new WaitForSeconds(.1f);
        GlobalStats.Experience += 100;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        UpgradeMenu.SoulStoneActive = false;
        // Kept last: if ItemGroup holds this object, deactivating it stops the coroutine and
        // disables input, and no step is left undone.
        ItemGroup.SetActive(false);
    }

    /// <summary>
    /// Boxes appear one per second after the fade-in starts: box 1 at 1 s, box 8 at 8 s, then the
    /// cursor unlocks and NextGroup1 shows at 9 s, so the cursor stays locked through the reveal.
    /// </summary>
    IEnumerator MemoryEvent1()
    {
        TheMemoryGroup.SetActive(true);
        PlayCanvas.SetActive(false);
        EnemyFreeze.SetActive(false);
        DreamCanvas.SetActive(true);
        DreamCanvas.GetComponent<Animation>().Play("LargeBoxFadeIn");
        yield return new WaitForSeconds(1.0f);
        TextBox1.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox2.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox3.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox4.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox5.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox6.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox7.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox8.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        NextGroup1.SetActive(true);
    }

    IEnumerator MemoryEventX()
    {
        // Repeated presses start overlapping runs on one object, so the earliest to finish hides
        // it: presses at 0 s and 3 s leave it hidden from 5 s.
        CantChannel.SetActive(true);
        yield return new WaitForSeconds(5.0f);
        CantChannel.SetActive(false);
    }

}
