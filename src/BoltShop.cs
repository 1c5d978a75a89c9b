/*
 * Sells a crossbow-bolt refill for souls to a player inside this object's trigger. The shop opens
 * in Start only when GlobalInventory.Crossbow is set. Update keeps the number of missing bolts
 * current, OnTriggerStay prices it and shows either the purchase prompt or the maximum message,
 * and the Action input handler charges the price. The activate and cantactivate flags written by
 * the trigger callbacks are the only link between a press and the player's position. OnTriggerExit
 * clears both flags and hides the prompt.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class BoltShop : MonoBehaviour
{
    private bool openShop;
    public GameObject TheBolts;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public GameObject SoulBuyDisplay;
    public TMP_Text ActionText;
    public TMP_Text SoulBuyNoText;
    private int calcBolts;
    /// <summary>
    /// Holds the price last shown; Action deducts this value, so OnTriggerStay must set it before a
    /// purchase.
    /// </summary>
    private int calcSoulNo;   
    public AudioSource DiabledUI;
    public AudioSource UpgradeUI;
    private bool activate;
    private bool cantactivate;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        obj_PlayerInputActions.Actions.Enable();

        obj_PlayerInputActions.Actions.Action.performed += ctx => Action();
    }

    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Evaluated once per scene load; later changes to Crossbow have no effect here.
        if(GlobalInventory.Crossbow)
        {
            openShop = true;
            TheBolts.SetActive(true);
        }
        else
        {
            openShop = false;
            TheBolts.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        calcBolts = FireCrossbow.MaxBoltCount - FireCrossbow.BoltCount;
    }

    void Action()
    {
        if (openShop)
        {

                if (cantactivate)
                {
                    DiabledUI.Play();
                }
                if (activate)
                {                    
                        // A purchase needs Souls at least equal to the price; with exactly enough,
                        // Souls ends at 0.
                        if (GlobalInventory.Souls < calcSoulNo)
                        {
                            DiabledUI.Play();                    
                        }
                        else
                        {
                            GlobalInventory.Souls -= calcSoulNo;
                            // Refilling to the maximum drives calcBolts to 0 on the next Update,
                            // which swaps in the maximum-reached prompt.
                            FireCrossbow.BoltCount = FireCrossbow.MaxBoltCount;
                            UpgradeUI.Play();
                        }                
                }
        }        
    }

    void OnTriggerStay(Collider other)
    {
        if (openShop)
        {
            if (other.gameObject.tag == "PlayerArea")
            {
                if(calcBolts > 0)
                {
                    ExtraCross.SetActive(true);
                    ActionDisplay.SetActive(true);
                    SoulBuyDisplay.SetActive(true);
                    ActionText.text = "Purchase Crossbow Bolts";
                    if (CharacterConfig.CharacterInPlay == 2)
                    {
                        // Character 2 pays 1 soul per missing bolt and any other character pays 2,
                        // so 5 missing bolts cost 5 or 10.
                        calcSoulNo = calcBolts;
                    }
                    else
                    {
                        calcSoulNo = calcBolts * 2;
                    }
                    SoulBuyNoText.text = calcSoulNo.ToString();
                    activate = true;
                    cantactivate = false;
                }
                else
                {                
                    ExtraCross.SetActive(true);
                    SoulBuyDisplay.SetActive(false);
                    ActionDisplay.SetActive(true);
                    ActionText.text = "Maximum Crossbow Bolts Reached";
                    // Kept opposite to activate so a press plays only the disabled sound.
                    cantactivate = true;
                    activate = false;
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (openShop)
        {
            if (other.gameObject.tag == "PlayerArea")
            {
                ExtraCross.SetActive(false);
                ActionDisplay.SetActive(false);
                SoulBuyDisplay.SetActive(false);
                activate = false;
                cantactivate = false;
            }
        }
    }
}
