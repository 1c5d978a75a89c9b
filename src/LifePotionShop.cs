/*
 * Sells a life potion for 50 souls on each Action press while the player's "PlayerArea" collider
 * is inside the trigger. On every physics step, OnTriggerStay compares GlobalInventory.LifePotion
 * with MaxLifePotion and sets the activate or cantactivate flag, and Action reads those flags to
 * buy the potion or refuse.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

public class LifePotionShop : MonoBehaviour
{
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public GameObject SoulBuyDisplay;
    public TMP_Text ActionText;
    public TMP_Text SoulBuyNoText;
    public AudioSource DiabledUI;
    public AudioSource UpgradeUI;

    PlayerInputActions obj_PlayerInputActions;
    /// <summary>
    /// Awake runs before OnEnable, so the actions object exists before it is enabled. The handler
    /// fires on every press, and the flags decide whether a press does anything.
    /// </summary>
    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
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
    bool activate = false;
    /// <summary>
    /// Set while the player is in range but already holds the maximum, so a press only plays the
    /// refusal sound.
    /// </summary>
    bool cantactivate = false;
    void Action()
    {
        if(cantactivate == true){DiabledUI.Play();}
        if(activate == true)
        {
            // The cap is not checked here. The next OnTriggerStay switches the flags instead. For
            // example, with 2 of 3 potions a purchase brings the count to 3, and the prompt then
            // shows the maximum message.
            if(GlobalInventory.Souls >= 50)
            {
                GlobalInventory.Souls = GlobalInventory.Souls - 50;
                GlobalInventory.LifePotion = GlobalInventory.LifePotion+1;
                UpgradeUI.Play();
            }else{
                DiabledUI.Play();
            }
        }
    }
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            if(GlobalInventory.LifePotion < GlobalInventory.MaxLifePotion)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                SoulBuyDisplay.SetActive(true);
                ActionText.text = "Purchase Life Potion";
                SoulBuyNoText.text = "50";
                activate = true;
                cantactivate = false;
            }else{
                ExtraCross.SetActive(true);
                SoulBuyDisplay.SetActive(false);
                ActionDisplay.SetActive(true);
                ActionText.text = "Maximum Life Potions Reached";
                cantactivate = true;
                activate = false;
            }
        }
    }
    /// <summary>
    /// Clearing both flags stops presses made away from the shop from buying or playing sounds.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            SoulBuyDisplay.SetActive(false);
            activate = false;
            cantactivate = false;
        }
    }
}
