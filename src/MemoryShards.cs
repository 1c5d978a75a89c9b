/*
 * Runs a memory-shard cutscene. While the player is inside the trigger, a prompt with
 * PickUpMessage is shown. The Action input either plays the memory or, before quest stage 10,
 * shows CantChannel for 5 s. The memory turns off mouse look and movement, swaps PlayCanvas for
 * DreamCanvas, and reveals nine text boxes one second apart before freeing the cursor and showing
 * NextGroup1. The public ButtonExit fades the canvas out, and EndDreamEvent then restores play,
 * records the shard as read on SnowSpireManager and awards 100 experience.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using UnityEngine.InputSystem;

public class MemoryShards : MonoBehaviour
{
    //Stats
    bool MemoryEventDone;

    //Objects
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public GameObject ItemGroup;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    /// <summary>
    /// True only while the player is inside the trigger and the shard is unused; Action requires
    /// it, so presses elsewhere do nothing.
    /// </summary>
    bool activate;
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
    public GameObject TextBox9;
    public GameObject NextGroup1;
    public GameObject CantChannel;
    public string PickUpMessage;

    PlayerInputActions obj_PlayerInputActions;

    void Awake() 
    {
        obj_PlayerInputActions = new PlayerInputActions(); // New input system
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += i => Action();

    }

    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
    // Start is called before the first frame update
    void Start()
    {
        // These tag lookups replace whatever was assigned in the Inspector, so objects tagged
        // PlayerMaster and CameraRoot must exist when Start runs.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }
     /// <summary>
     /// Only the first branch sets activateDone, so a successful press uses up the shard; pressing
     /// too early shows CantChannel and the shard can be tried again later.
     /// </summary>
     void Action()
     {
      
            if(activate && activateDone == false && QuestManager.SSCQuest >= 10)
            {   
                StartCoroutine(MemoryEvent1());
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
                ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = false;
                ExtraCross.SetActive(false);
                ActionDisplay.SetActive(false);
                // Clearing activate here also stops the second branch from running on the same
                // press.
                activate = false;
                activateDone = true;
            }

            if(activate && activateDone == false && QuestManager.SSCQuest < 10)
            {
                StartCoroutine(MemoryEventX());
                ExtraCross.SetActive(false);
                ActionDisplay.SetActive(false);
                activate = false;
            }

     }

    void OnTriggerStay(Collider other)
        {

         if(other.gameObject.tag == "PlayerArea")
         {
             // OnTriggerStay repeats every physics step, so the prompt and its text are set again
             // for as long as the player stays and the shard is unused.
             if(activateDone == false)
             {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = PickUpMessage;
                activate =true;
             }
         }
        }

     void OnTriggerExit(Collider other)
        {

         if(other.gameObject.tag == "PlayerArea")
         {
            // This runs whatever the value of activateDone, so leaving the trigger always hides
            // the prompt.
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
     SnowSpireManager.MemoryShard1Read = 1;
     // Locking and hiding the cursor gives the mouse back to first-person control, undoing the
     // unlock at the end of MemoryEvent1.
     Cursor.visible = false;
     Cursor.lockState = CursorLockMode.Locked;
     yield return new WaitForSeconds(0.1f);
     // Experience is awarded after the 0.1 s wait, in the same step that restores controls and
     // SoulStoneActive.
     GlobalStats.Experience = GlobalStats.Experience + 100;
     ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
     ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
     UpgradeMenu.SoulStoneActive = false;
     ItemGroup.SetActive(false);
 }

 IEnumerator MemoryEvent1()
    {
     TheMemoryGroup.SetActive(true);
     PlayCanvas.SetActive(false);
     EnemyFreeze.SetActive(false);
     DreamCanvas.SetActive(true);
     DreamCanvas.GetComponent<Animation>().Play("LargeBoxFadeIn");
     // Timeline: the fade-in starts at 0 s and TextBox1 appears at 1 s. Each later box follows one
     // second after the last, so TextBox9 appears at 9 s, and the cursor unlock and NextGroup1
     // come at 10 s.
     yield return new WaitForSeconds(1f);
     TextBox1.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox2.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox3.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox4.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox5.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox6.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox7.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox8.SetActive(true);
     yield return new WaitForSeconds(1f);
     TextBox9.SetActive(true);
     yield return new WaitForSeconds(1f);
     Cursor.visible = true;
     Cursor.lockState = CursorLockMode.None;
     NextGroup1.SetActive(true);
    }

 IEnumerator MemoryEventX()
    {
     CantChannel.SetActive(true);
     yield return new WaitForSeconds(5f);
     CantChannel.SetActive(false);
    }
}
