/*
 * Runs a one-item shop that sells one of five weapons for souls. The weapon offered is held in the
 * static genWeapon: Start restores it or rolls a new one, and Update rerolls until the roll
 * matches a weapon that GlobalInventory marks as unowned. When the player's "PlayerArea" collider
 * is inside the trigger, OnTriggerStay shows the prompt and price, and the Action input buys the
 * weapon. The crossbow and throwing axe also come with extra ammunition. After a purchase,
 * genWeapon is set to 69, and later Starts read that value as sold out and deactivate
 * TheShopManager.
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

public class WeaponShop : MonoBehaviour
{
    bool openShop = false;
    /// <summary>
    /// Soul price. Character 2 pays half through integer division, so 100 becomes 50.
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

    /// <summary>
    /// Static, so the offer is shared by all instances and survives into the next Start. 0 means
    /// not rolled, 1 to 5 pick Weapon1 to Weapon5, and 69 means sold out.
    /// </summary>
    public static int genWeapon;

    bool startShop = false;

    PlayerInputActions obj_PlayerInputActions;

    void Start()
    {
        if(CharacterConfig.CharacterInPlay == 2){
            calcSoulNo = calcSoulNo/2;
        }
        // Restores a stored offer as-is. Bought weapons are never restored because a purchase
        // overwrites the value with 69.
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
        // Random.Range with ints excludes 6, giving 1 to 5. If all five flags are true, the shop
        // closes instead of rolling.
        if(genWeapon == 0){
            if(GlobalInventory.Crossbow == false || GlobalInventory.MagicStaff == false || GlobalInventory.GreatSword == false || GlobalInventory.ThrowAxe == false || GlobalInventory.PoleArm == false)
            {
                genWeapon = Random.Range(1, 6);
                startShop = true;
            }else{
                openShop = false;
                TheItemForSale.SetActive(false);
                genWeapon = 69;
                
            }
        }
        // Placed after the zero check so that a freshly assigned 69 is handled in the same Start.
        if(genWeapon == 69){
            TheItemForSale.SetActive(false);
            TheShopManager.SetActive(false);
        }
    }
    /// <summary>
    /// Awake precedes OnEnable, so the actions object exists when it is enabled. Presses reach
    /// Action() from anywhere, and openShop and activate filter them.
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
        // Branches are evaluated in sequence against the live genWeapon, so a reroll in one branch
        // can be accepted by a later branch in the same frame. Otherwise the reroll is checked on
        // the next frame.
        if(startShop == true)
        {
            if(genWeapon == 1){
                if(GlobalInventory.Crossbow == false){
                    Weapon1.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    // The coroutine's assignment runs immediately on StartCoroutine, before its
                    // first yield.
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 2){
                if(GlobalInventory.MagicStaff == false){
                    Weapon2.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 3){
                if(GlobalInventory.GreatSword == false){
                    Weapon3.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 4){
                if(GlobalInventory.ThrowAxe == false){
                    Weapon4.SetActive(true);
                    TheItemForSale.SetActive(true);
                    openShop = true;
                    startShop = false;
                }else{
                    StartCoroutine(RunShopGen());
                }
            }
            if(genWeapon == 5){
                if(GlobalInventory.PoleArm == false){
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
    /// <summary>
    /// Set by OnTriggerStay while an offer is open and cleared on exit, so purchases require the
    /// player to be in range.
    /// </summary>
    bool activate = false;
    void Action()
    {
        if(openShop == true && activate == true)
        {
            // With a price of 50, 70 souls buys the weapon and leaves 20. With 40 souls, only the
            // refusal sound plays.
            if(GlobalInventory.Souls >= calcSoulNo)
            {
                if(genWeapon == 1){
                    GlobalInventory.Crossbow = true;
                    // Buying the crossbow adds 100 to the shared bolt count, so 0 becomes 100.
                    FireCrossbow.BoltCount = FireCrossbow.BoltCount+100;
                }
                if(genWeapon == 2){
                    GlobalInventory.MagicStaff = true;
                }
                if(genWeapon == 3){
                    GlobalInventory.GreatSword = true;
                }
                if(genWeapon == 4){
                    GlobalInventory.ThrowAxe = true;
                    // Buying the throwing axe adds 50 axes to the shared axe count.
                    ThrowAxe.AxeCount = ThrowAxe.AxeCount+50;
                }
                if(genWeapon == 5){
                    GlobalInventory.PoleArm = true;
                }
                GlobalInventory.Souls = GlobalInventory.Souls - calcSoulNo;
                UpgradeUI.Play();
                TheItemForSale.SetActive(false);
                ExtraCross.SetActive(false);
                ActionDisplay.SetActive(false);
                SoulBuyDisplay.SetActive(false);
                
                // Keeps the shop sold out for later Starts, because the static value persists.
                genWeapon = 69;
                
                openShop = false;
                TheShopManager.SetActive(false);
            }else{
                DiabledUI.Play();
            }
            
        }
    }
    /// <summary>
    /// Runs every physics step while the player stays, refreshing the label for the current
    /// genWeapon and the price.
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
                    ActionText.text = "Purchase Crossbow";
                }
                if(genWeapon == 2){
                    ActionText.text = "Purchase Magic Staff";
                }
                if(genWeapon == 3){
                    ActionText.text = "Purchase Greatsword";
                }
                if(genWeapon == 4){
                    ActionText.text = "Purchase Throwing Axe";
                }
                if(genWeapon == 5){
                    ActionText.text = "Purchase Polearm";
                }
                SoulBuyNoText.text = calcSoulNo.ToString();
                activate = true;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // After a purchase openShop is false and the prompt is already hidden, so exits do
        // nothing.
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
    /// Only draws a new index. The ownership check happens in Update.
    /// </summary>
    IEnumerator RunShopGen()
    {
        genWeapon = Random.Range(1, 6);
        yield return null;
    }
}
