/*
 * Lets the player light one of several candles. Standing in the trigger shows a "Light Candle"
 * prompt, and the Action input lights the candle. Leaving the trigger then adds to the static
 * CandleLitCount, which every candle shares. When the count reaches 3, the candle the player just
 * left shows GhostLady. Candles whose Start sees a count of 3 come up already lit, with GhostLady
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using UnityEngine.InputSystem;
using TMPro;

public class  CandleQuest : MonoBehaviour {
   
    // Stats
    bool CandleLit;
    /// <summary>
    /// This is static, so every CandleQuest shares it and it keeps its value between instances; the
    /// exit logic caps it at 3.
    /// </summary>
    public static int CandleLitCount;

    //Objects
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    public TMP_Text ActionText;
    public GameObject CandleLight;
    public GameObject GhostLady;

    bool activate;
    /// <summary>
    /// Set once this candle is counted, or when the quest is already complete; it blocks both the
    /// prompt and any further lighting.
    /// </summary>
    bool activateDone;
    PlayerInputActions obj_PlayerInputActions;

    void Awake() 
    {
        obj_PlayerInputActions = new PlayerInputActions(); // New input system
        obj_PlayerInputActions.Actions.Enable();
        // The handler fires on every Action press anywhere; Action itself checks that the player
        // is inside this candle's trigger.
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
        if(CandleLitCount == 3)
        {
        GhostLady.SetActive(true);
        CandleLight.SetActive(true);
        activateDone = true;
        }
    }
     void Action()
     {
        if(activate && activateDone == false && CandleLit == false)
        {
            StartCoroutine(LightCandleEvent());
            CandleLit = true;
        }
     }

    void OnTriggerStay(Collider other)
        {
         if(other.gameObject.tag == "PlayerArea")
         {
            if(CandleLit == false && activateDone == false)
            {
                ExtraCross.SetActive(true);
                ActionDisplay.SetActive(true);
                ActionText.text = "Light Candle";
                activate =true;
            }
         }
        }

    void OnTriggerExit(Collider other)
        {
         if(other.gameObject.tag == "PlayerArea")
         {
            if(activateDone == false)
            {
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            }

            // The count goes up only when the player walks away, so lighting does not count
            // until the player leaves.
            if(CandleLit == true && activateDone == false && CandleLitCount < 3)
            {
            CandleLitCount = CandleLitCount + 1;
            activateDone = true;
            }

            // The third candle brings out GhostLady on exit.
            if(CandleLit == true && CandleLitCount == 3)
            {
            GhostLady.SetActive(true);
            CandleLit = false;
            }
            activate = false;
         }
        }
 
    IEnumerator LightCandleEvent()
    {
        // This is only true when three other candles are already counted. In that case this
        // lighting is marked done at once, and OnTriggerExit skips the increment but still shows
        // GhostLady.
        if(CandleLitCount == 3)
        {
        activateDone = true;
        }
        CandleLight.SetActive(true);
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        yield return null;
    }
}
