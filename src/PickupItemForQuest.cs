/*
 * Grants a quest item once when the player presses Action inside its trigger. Each boolean set in
 * the Inspector adds its own grant, and every true one is applied in order on a single press, so
 * one object can give several. Progress goes into QuestManager's static ints and into
 * GlobalInventory. QuestStart or QuestUpdate is raised for QuestManager.Update to announce on its
 * next frame. Afterwards the prompt is hidden and ItemGroup deactivated.
 */
using System;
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

public class PickupItemForQuest: MonoBehaviour
  {
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public AudioSource ItemSound;
    public GameObject ItemGroup;
    bool activate;
    bool activateDone;
    public string PickUpMessage;
    public bool TobiasQuest;
    public bool AldrenQuest;
    public bool FarmerCatQuest;
    public bool RedMagicQuest;
    public bool SSQuest;
    public bool GlyphKey;
    public bool IceShard;
    public bool FireShard;
    public bool ThunderShard;
    public bool Rope;
    public bool Mushroom;
    public bool Herb;
    public bool Flower;

    private PlayerInputActions obj_PlayerInputActions;
 
    void Awake() 
    {
      obj_PlayerInputActions = new PlayerInputActions();
      obj_PlayerInputActions.Actions.Enable();
      // All pickups hear every press; only one with activate true and activateDone false acts on
      // it.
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
    void Action()
    {
        // activateDone is set after the first grant, so a second press cannot give the item again
        // even while the trigger still fires.
        if (activate && !activateDone)
        {
            // The sound starts in the same call that deactivates ItemGroup, so it is cut off if
            // the AudioSource sits under that group.
            ItemSound.Play();
            if (TobiasQuest)
            {
                QuestManager.TobiasQuest = 10;
                GlobalInventory.RelicSword = true;
                // If the flags raise both QuestStart and QuestUpdate on one press, QuestManager
                // plays both announcements in the same frame.
                QuestManager.QuestStart = true;
            }
            if (AldrenQuest)
            {
                QuestManager.AldrenQuest = 10;
                GlobalInventory.BoxofHerbs = true;
                QuestManager.QuestStart = true;
            }
            if (FarmerCatQuest)
            {
                QuestManager.FayMeadowsFarmQuest = 20;
                GlobalInventory.DeadCat = true;
                QuestManager.QuestUpdate = true;
            }
            if (RedMagicQuest)
            {
                QuestManager.FayMeadowsRedMagicQuest = 20;
                GlobalInventory.EmptyBottle = false;
                GlobalInventory.FullBottle = true;
                QuestManager.QuestUpdate = true;
            }
            if (GlyphKey)
            {
                // Only the glyph key and the three element shards are written to PlayerPrefs here;
                // every other grant changes static fields only.
                GlobalInventory.GlyphKey = 1;
                PlayerPrefs.SetInt("SaveGlyphKey", 1);
            }
            if (SSQuest)
            {
                // Below 10 the quest starts at 25; at 10 or more it is set to 20 as an update.
                // SSQuest 0 gives 25 with QuestStart, and SSQuest 15 gives 20 with QuestUpdate.
                if (QuestManager.SSQuest < 10)
                {
                    QuestManager.SSQuest = 25;
                    GlobalInventory.IceStaff = true;
                    QuestManager.QuestStart = true;
                }
                else
                {
                    QuestManager.SSQuest = 20;
                    GlobalInventory.IceStaff = true;
                    QuestManager.QuestUpdate = true;
                }
            }
            if (IceShard)
            {
                GlobalInventory.IceShard = 1;
                PlayerPrefs.SetInt("SaveIceShard", 1);
            }
            if (FireShard)
            {
                GlobalInventory.FireShard = 1;
                PlayerPrefs.SetInt("SaveFireShard", 1);
            }
            if (ThunderShard)
            {
                GlobalInventory.ThunderShard = 1;
                PlayerPrefs.SetInt("SaveThunderShard", 1);
            }
            if (Rope)
            {
                GlobalInventory.Rope = 1;
            }
            if (Mushroom)
            {
                QuestManager.AlchQuest1 = 20;
                QuestManager.QuestUpdate = true;
                GlobalInventory.AlchMushroom = 1;
            }
            if (Herb)
            {
                QuestManager.AlchQuest2 = 20;
                QuestManager.QuestUpdate = true;
                GlobalInventory.AlchHerb = 1;
            }
            if (Flower)
            {
                QuestManager.AlchQuest3 = 20;
                QuestManager.QuestUpdate = true;
                GlobalInventory.AlchFlower = 1;
            }
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
            activateDone = true;
            ItemGroup.SetActive(false);
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = PickUpMessage;
            // Unlike the memory shards, this does not check activateDone; the check in Action is
            // what stops a second grant.
            activate = true;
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
}
