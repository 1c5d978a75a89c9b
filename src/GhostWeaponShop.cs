/*
 * Runs a one-item shop that sells one of five ghost weapons for souls. Start either restores the
 * offer kept in the static genWeapon or rolls a new one, and Update keeps rerolling until the roll
 * lands on a weapon that GlobalInventory shows as not yet owned. While the player's "PlayerArea"
 * collider is inside the trigger, the prompt and price are shown and the Action input makes the
 * purchase. A purchase sets genWeapon to 69, which later Starts treat as sold out: they swap the
 * ghost's chat to the sold version and deactivate TheShopManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;

public class GhostWeaponShop : MonoBehaviour
{
    /// <summary>
    /// True once a weapon is on display and not yet bought. Action and OnTriggerExit ignore input
    /// while it is false.
    /// </summary>
    bool openShop = false;
    /// <summary>
    /// Price in souls. Start halves it for character 2 using integer division, so 100 becomes 50.
    /// </summary>
    int calcSoulNo = 100;
    public GameObject TheItemForSale;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public GameObject SoulBuyDisplay;
    public TMP_Text ActionText;
    public TMP_Text SoulBuyNoText;
    public GameObject TheShopManager;
    public AudioSource DiabledUI;
    public AudioSource UpgradeUI;
    public GameObject Weapon1;
    public GameObject Weapon2;
    public GameObject Weapon3;
    public GameObject Weapon4;
    public GameObject Weapon5;
    public GameObject GhostChatForSale;
    public GameObject GhostChatSold;

    /// <summary>
    /// Static, so every instance of this class shares one value and the next Start reuses it
    /// instead of rolling again. 0 means no offer yet, 1 to 5 select Weapon1 to Weapon5 and their
    /// GlobalInventory flags, and 69 means nothing is left to sell.
    /// </summary>
    public static int genWeapon;

    bool startShop = false;

    PlayerInputActions obj_PlayerInputActions;

    void Start()
    {
        if(CharacterConfig.CharacterInPlay == 2){
            calcSoulNo = calcSoulNo/2;
        }
        // A stored 1 to 5 reopens the same offer without rechecking ownership. A bought weapon
        // never reaches here because Action replaces its value with 69.
        if(genWeapon == 1){
            Weapon1.SetActive(true);
            TheItemForSale.SetActive(true);
            openShop = true;
            startShop = false;
        }
        if(genWeapon == 2){
            Weapon2.SetActive(true);
            TheItemForSale.SetActive(true);
            openShop = true;
            startShop = false;
        }
        if(genWeapon == 3){
            Weapon3.SetActive(true);
            TheItemForSale.SetActive(true);
            openShop = true;
            startShop = false;
        }
        if(genWeapon == 4){
            Weapon4.SetActive(true);
            TheItemForSale.SetActive(true);
            openShop = true;
            startShop = false;
        }
        if(genWeapon == 5){
            Weapon5.SetActive(true);
            TheItemForSale.SetActive(true);
            openShop = true;
            startShop = false;
        }
        // Integer Random.Range excludes its upper bound, so (1, 6) gives 1 to 5. A roll happens
        // only when at least one of the five flags is false. Otherwise the shop is marked sold
        // out.
        if(genWeapon == 0){
            if(GlobalInventory.GhostSwords == false || GlobalInventory.MagicBurst == false || GlobalInventory.GhostFlame == false || GlobalInventory.GhostSpirit == false || GlobalInventory.GhostDagger == false)
            {
                genWeapon = Random.Range(1, 6);
                startShop = true;
            }else{
                GhostChatForSale.SetActive(false);
                GhostChatSold.SetActive(true);
                openShop = false;
                TheItemForSale.SetActive(false);
                genWeapon = 69;
                
            }
        }
        // This check comes after the zero check, so it also catches the 69 assigned just above.
        if(genWeapon == 69){
            TheItemForSale.SetActive(false);
            GhostChatForSale.SetActive(false);
            GhostChatSold.SetActive(true);
            TheShopManager.SetActive(false);
        }
    }
    /// <summary>
    /// Awake runs before OnEnable, so the actions object exists by the time OnEnable enables it.
    /// Every press calls Action(), and the openShop and activate flags decide whether that call
    /// does anything.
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

    // Update is called once per frame
    void Update()
    {
        // Each branch compares against the current genWeapon. If a reroll in this frame changes
        // the value, a later branch in the same pass can accept the new one. Rerolls repeat every
        // frame until an unowned weapon comes up.
        if(startShop == true)
        {
            if(genWeapon == 1){
                if(GlobalInventory.GhostSwords == false){
                    Weapon1.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    // Starting the coroutine assigns the new genWeapon at once, because its body
                    // runs up to the yield before StartCoroutine returns.
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 2){
                if(GlobalInventory.MagicBurst == false){
                    Weapon2.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 3){
                if(GlobalInventory.GhostFlame == false){
                    Weapon3.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 4){
                if(GlobalInventory.GhostSpirit == false){
                    Weapon4.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 5){
                if(GlobalInventory.GhostDagger == false){
                    Weapon5.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    StartCoroutine(RunShopGen());
                }
            }
        }
    }
    bool activate = false;
    void Action()
    {
        if(openShop == true && activate == true)
        {
            // With a price of 100, 120 souls buys the weapon and leaves 20. With 99 souls, only
            // the refusal sound plays.
            if(GlobalInventory.Souls >= calcSoulNo)
            {
                if(genWeapon == 1){
                    GlobalInventory.GhostSwords = true;
                }
                if(genWeapon == 2){
                    GlobalInventory.MagicBurst = true;
                }
                if(genWeapon == 3){
                    GlobalInventory.GhostFlame = true;
                }
                if(genWeapon == 4){
                    GlobalInventory.GhostSpirit = true;
                }
                if(genWeapon == 5){
                    GlobalInventory.GhostDagger = true;
                }
                GlobalInventory.Souls = GlobalInventory.Souls - calcSoulNo;
                UpgradeUI.Play();
                TheItemForSale.SetActive(false);
                GhostChatForSale.SetActive(false);
                GhostChatSold.SetActive(true);
                ExtraCross.SetActive(false);
                ActionDisplay.SetActive(false);
                SoulBuyDisplay.SetActive(false);
                
                genWeapon = 69;
                
                openShop = false;
                TheShopManager.SetActive(false);
            }else{
                DiabledUI.Play();
            }
            
        }
    }
    /// <summary>
    /// Runs every physics step while the player stays inside, rewriting the label and price and
    /// re-arming activate for as long as openShop holds.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "PlayerArea")
        {
            if(openShop == true){
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                SoulBuyDisplay.SetActive(true);
                if(genWeapon == 1){
                    ActionText.text = "Purchase Ghost Swords";
                }
                if(genWeapon == 2){
                    ActionText.text = "Purchase Ghost Magic";
                }
                if(genWeapon == 3){
                    ActionText.text = "Purchase Ghost Flame";
                }
                if(genWeapon == 4){
                    ActionText.text = "Purchase Ghost Spirit";
                }
                if(genWeapon == 5){
                    ActionText.text = "Purchase Ghost Daggers";
                }
                SoulBuyNoText.text = calcSoulNo.ToString();
                activate = true;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // After a purchase, Action has already hidden the prompt, so exits are ignored.
        if(openShop == true)
        {
            if(other.gameObject.tag == "PlayerArea")
            {
                ExtraCross.SetActive(false);
                ActionDisplay.SetActive(false);
                SoulBuyDisplay.SetActive(false);
                activate = false;
            }
        }
    }
    /// <summary>
    /// Only picks a new index. Update checks ownership on its next pass.
    /// </summary>
    IEnumerator RunShopGen()
    {
        genWeapon = Random.Range(1, 6);
        yield return null;
    }
}
