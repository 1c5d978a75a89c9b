/*
 * Sells a refill of throwing axes for souls while the player stands in this object's trigger.
 * Start decides once whether the shop is open, based on GlobalInventory.ThrowAxe. Update counts
 * the missing axes each frame, OnTriggerStay turns that count into a price and prompt, and Action,
 * bound to the Action input, spends the souls. OnTriggerStay and OnTriggerExit set the activate
 * and cantactivate flags, which tell Action whether the player is in range and whether anything is
 * missing. With both flags false, a press does nothing.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class AxeShop : MonoBehaviour
{
    private bool openShop;
    public GameObject TheAxe;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public GameObject SoulBuyDisplay;
    public TMP_Text ActionText;
    public TMP_Text SoulBuyNoText;
    private int calcAxes;
    /// <summary>
    /// Action charges the price stored by the latest OnTriggerStay, not a fresh calculation.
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
        // Read only here, so getting the axe later in the same scene leaves the shop closed.
        if (GlobalInventory.ThrowAxe)
        {
            openShop = true;
            TheAxe.SetActive(true);
        }
        else
        {
            openShop = false;
            TheAxe.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        calcAxes = ThrowAxe.MaxAxeCount - ThrowAxe.AxeCount;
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
                        // Exact funds are enough: 12 souls against a price of 12 leaves 0.
                        if (GlobalInventory.Souls < calcSoulNo)
                        {
                            DiabledUI.Play();                    
                        }
                        else
                        {
                            GlobalInventory.Souls -= calcSoulNo;
                            // Filling to the maximum makes calcAxes 0 on the next Update, so the
                            // trigger then switches to the maximum-reached prompt.
                            ThrowAxe.AxeCount = ThrowAxe.MaxAxeCount;
                            UpgradeUI.Play();
                        }                
                }
        }        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            if (openShop)
            {
                if (calcAxes > 0)
                {
                    ExtraCross.SetActive(true);
                    ActionDisplay.SetActive(true);
                    SoulBuyDisplay.SetActive(true);
                    ActionText.text = "Purchase Throwing Axes";
                    if (CharacterConfig.CharacterInPlay == 2)
                    {
                        // Character 2 pays 2 souls per missing axe and any other character pays 4,
                        // so 3 missing axes cost 6 or 12.
                        calcSoulNo = calcAxes * 2;
                    }
                    else
                    {
                        calcSoulNo = calcAxes * 4;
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
                    ActionText.text = "Maximum Throwing Axes Reached";
                    // The two flags are never both true, so one press plays at most one sound.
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
