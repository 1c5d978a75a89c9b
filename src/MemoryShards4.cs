/*
 * Plays a two-page memory at a shard and then counts it as read. Trigger callbacks set the
 * activate flag, and the Action callback checks it with activateDone and QuestManager.SSCQuest. At
 * 10 or more it runs MemoryEvent1 and locks the camera and movement; below 10 it shows CantChannel
 * for five seconds without spending the shard. The public NextButton1 moves to the second page
 * through MemoryEvent2. The public ButtonExit runs EndDreamEvent, which hides both pages, restores
 * the controls and sets SnowSpireManager.MemoryShard4Read.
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

public class MemoryShards4: MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    bool MemoryEventDone;
    public GameObject ItemGroup;
    bool activate;
    /// <summary>
    /// Set when the memory plays and never cleared here; from then on it blocks the prompt and both
    /// Action branches.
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
    public GameObject TheMemoryGroup2;
    public GameObject TextBox9;
    public GameObject TextBox10;
    public GameObject TextBox11;
    public GameObject TextBox12;
    public GameObject TextBox13;
    public GameObject NextGroup1;
    public GameObject NextGroup2;
    public GameObject CantChannel;
    public string PickUpMessage;

    private PlayerInputActions obj_PlayerInputActions;
 
    void Awake() 
    {
      obj_PlayerInputActions = new PlayerInputActions();
      obj_PlayerInputActions.Actions.Enable();
      // Every instance subscribes to the same action, so all shards hear each press; activate
      // confines the effect to the one the player is in.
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
        // This branch clears activate before the second check runs, so a single press cannot run
        // both branches.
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
            StartCoroutine(MemoryEventX());
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            // Only activate is cleared, so while the player stays, the next OnTriggerStay restores
            // the prompt and another try is possible.
            activate = false;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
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

    public void NextButton1()
    {
        // The cursor is locked again for the second page and is freed only when MemoryEvent2
        // finishes.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // Only the first page is hidden here; NextGroup1 is left as it is.
        TheMemoryGroup.SetActive(false);
        StartCoroutine(MemoryEvent2());
    }

    IEnumerator EndDreamEvent()
    {
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        EnemyFreeze.SetActive(true);
        PlayCanvas.SetActive(true);
        // Both pages are hidden, so exiting works the same from either page.
        TheMemoryGroup.SetActive(false);
        TheMemoryGroup2.SetActive(false);
        SnowSpireManager.MemoryShard4Read = 1;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        yield return new WaitForSeconds(.1f);
        GlobalStats.Experience += 100;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        UpgradeMenu.SoulStoneActive = false;
        // This is the last step, so if ItemGroup contains this object, the stopped coroutine and
        // disabled input lose nothing.
        ItemGroup.SetActive(false);
    }

    /// <summary>
    /// Eight boxes at one-second steps after the fade-in starts: box 1 at 1 s, box 8 at 8 s, then
    /// the cursor and NextGroup1 at 9 s.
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

    /// <summary>
    /// Five boxes and no fade: box 9 at 1 s, box 13 at 5 s, then the cursor unlocks and NextGroup2
    /// shows at 6 s.
    /// </summary>
    IEnumerator MemoryEvent2()
    {
        TheMemoryGroup2.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox9.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox10.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox11.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox12.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        TextBox13.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        NextGroup2.SetActive(true);
    }

    /// <summary>
    /// Overlapping runs share the one object, so the earliest to end hides it even while a later
    /// press is still counting down.
    /// </summary>
    IEnumerator MemoryEventX()
    {
        CantChannel.SetActive(true);
        yield return new WaitForSeconds(5.0f);
        CantChannel.SetActive(false);
    }
}
