/*
 * Plays the second memory-shard cutscene with the same flow as MemoryShards: a trigger prompt, a
 * quest-stage 10 gate on the Action input, nine boxes revealed one second apart, and a public
 * ButtonExit that hands control back. Finishing it does more than the first shard. Besides the 100
 * experience, EndDreamEvent records MemoryShard2Read, sets QuestManager.SSCQuest to 20, puts the
 * memory shard in GlobalInventory and raises QuestManager.QuestUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using UnityEngine.InputSystem;

public class MemoryShards2 : MonoBehaviour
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
    bool activate;
    /// <summary>
    /// Becomes true only after a successful press; once it is set, the prompt never comes back and
    /// Action ignores further presses.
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
    public GameObject TextBox9;
    public GameObject NextGroup1;
    public GameObject CantChannel;
    public string PickUpMessage;

    PlayerInputActions obj_PlayerInputActions;
    
    void Awake() 
    {
        obj_PlayerInputActions = new PlayerInputActions(); // New input system
        obj_PlayerInputActions.Actions.Enable();
        // Subscribed once in Awake; OnEnable and OnDisable then switch the whole action asset on
        // and off along with this component.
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
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }
     /// <summary>
     /// Only the first branch sets activateDone, so one press at stage 10 or more uses up the shard,
     /// and an early press can be retried later.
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
                activate = false;
                activateDone = true;
            }

            // Reached only when the first branch did not run, since the two stage conditions
            // exclude each other. activateDone stays false, so the player can come back once stage
            // 10 is reached.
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
             if(activateDone == false)
             {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                // PickUpMessage is set on each shard in the Inspector, so this class can show
                // different prompt text per shard.
                ActionText.text = PickUpMessage;
                activate =true;
             }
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
     SnowSpireManager.MemoryShard2Read = 1;
     // SSCQuest is assigned 20 outright, so finishing this shard sets the quest to that stage
     // whatever value of 10 or more let the memory start.
     QuestManager.SSCQuest = 20;
     GlobalInventory.MemoryShard = true;
     QuestManager.QuestUpdate = true;
     Cursor.visible = false;
     Cursor.lockState = CursorLockMode.Locked;
     // A tenth of a second passes between restoring the play canvas and turning look and movement
     // back on, while the cursor is already locked.
     yield return new WaitForSeconds(0.1f);
     GlobalStats.Experience = GlobalStats.Experience + 100;
     ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
     ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
     UpgradeMenu.SoulStoneActive = false;
     ItemGroup.SetActive(false);
 }

 IEnumerator MemoryEvent1()
    {
     // PlayCanvas and EnemyFreeze are turned off here and back on in EndDreamEvent, so these two
     // coroutines must stay paired.
     TheMemoryGroup.SetActive(true);
     PlayCanvas.SetActive(false);
     EnemyFreeze.SetActive(false);
     DreamCanvas.SetActive(true);
     DreamCanvas.GetComponent<Animation>().Play("LargeBoxFadeIn");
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
     // The cursor is freed only after the last box, at 10 s; EndDreamEvent locks and hides it
     // again.
     Cursor.visible = true;
     Cursor.lockState = CursorLockMode.None;
     NextGroup1.SetActive(true);
    }

 IEnumerator MemoryEventX()
    {
     // CantChannel shows for 5 s, but OnTriggerStay brings the prompt back on the next physics
     // step while the player stays inside.
     CantChannel.SetActive(true);
     yield return new WaitForSeconds(5f);
     CantChannel.SetActive(false);
    }
}
