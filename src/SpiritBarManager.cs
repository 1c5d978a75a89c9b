/*
 * Manages a static spirit pool that powers the ghost passive abilities. The PassiveAbilities input
 * toggles the passive only when the game is not paused or in an upgrade screen, spirit is above 0
 * and at least one of five ghost abilities is owned. Turning the passive on sets the static
 * switches on GhostDaggers, GhostMagic and GhostWeapons. While it is on, Update keeps one drain
 * coroutine running that removes 0.1 spirit per 0.1 s, and the passive shuts off with a sound once
 * spirit reaches 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.InputSystem;

public class SpiritBarManager : MonoBehaviour

{
    /// <summary>
    /// These are static, so the pool and the passive state carry over to the fresh instance a new
    /// scene creates.
    /// </summary>
    public static float CurrentSpirit = 100f;
    public static float MaxSpirit = 100f;
    /// <summary>
    /// A static latch: once it holds 1, the passive tutorial is not started again.
    /// </summary>
    public static int DoOnce;
    public Slider SpiritSlider;
    public AudioSource GhostCast1;
    public AudioSource GhostCast2;
    public AudioSource GhostCast3;
    public AudioSource GhostCast4;
    public AudioSource GhostCast5;
    public AudioSource GhostMagicDrained;
    public GameObject GhostBar;
    public GameObject GhostBarOnEffect;
    public GameObject GhostBarOnEffect2;
    public GameObject TutorialPassive;
    /// <summary>
    /// Guards SpiritUsingX so only one drain step is pending at a time.
    /// </summary>
    bool doSpiritDrain;
    int soundGen;
    public static bool GhostPassiveTrig;
    PlayerInputActions obj_PlayerInputActions;

    void Awake() 
    {
        obj_PlayerInputActions = new PlayerInputActions(); // New input system
        obj_PlayerInputActions.Actions.PassiveAbilities.performed += i => TogglePassives();
        obj_PlayerInputActions.Actions.Enable();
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
        // Turns the active effects back on without a cast sound when the static state says the
        // passive was left on.
        if(CurrentSpirit > 0 && GhostPassiveTrig)
        {   
            StartCoroutine(GhostBarOnNoSound());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if( GlobalInventory.GhostSwords == false && GlobalInventory.MagicBurst == false 
        && GlobalInventory.GhostFlame == false && GlobalInventory.GhostSpirit == false 
        && GlobalInventory.GhostDagger == false ) 
        {   
            GhostBar.SetActive(false);
        }

        else
        {  
            if(DoOnce == 0 && GlobalStats.DifficultyLvl <= 1){
            StartCoroutine(PassiveTutorialPlay());
            DoOnce = 1;
            }
            GhostBar.SetActive(true);
        }

        if(CurrentSpirit > MaxSpirit)
        {
            CurrentSpirit = MaxSpirit;
        }

        // GhostBarOff clears GhostPassiveTrig before its first yield, so this branch fires only
        // once each time the spirit drains out.
        if(CurrentSpirit <= 0 && GhostPassiveTrig)
        {
            CurrentSpirit = 0;
            StartCoroutine(GhostBarOff());
        }

        // At about one step per 0.1 s, a full bar of 100 lasts roughly 100 s; steps taken while
        // SoulStoneActive is set still wait but subtract nothing.
        if(GhostPassiveTrig && doSpiritDrain == false && PauseMenu1.PauseMenuActive == false)
        {
            StartCoroutine(SpiritUsingX());
        }

        // maxValue is set before value so the slider does not clamp the current amount against an
        // old maximum.
        SpiritSlider.maxValue = MaxSpirit;
        SpiritSlider.value = CurrentSpirit;
    }

void TogglePassives()
{
   if(PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false
   && PauseMenu1.PauseMenuActive == false && CurrentSpirit > 0)
    {
        if( GlobalInventory.GhostSwords == true || GlobalInventory.MagicBurst == true 
        || GlobalInventory.GhostFlame == true || GlobalInventory.GhostSpirit == true 
        || GlobalInventory.GhostDagger == true )
        {   
            if(GhostPassiveTrig == false)
            {
                 StartCoroutine(GhostBarOn());
            }
            else
            StartCoroutine(GhostBarOff());
        }
    }
}

 IEnumerator GhostBarOn()
 {
    // The int overload leaves out its upper bound, so soundGen is 1 to 5 and exactly one cast
    // sound plays.
    soundGen = Random.Range(1,6);
            if(soundGen == 1)
            {
                GhostCast1.Play();
            }
            if(soundGen == 2)
            {
                GhostCast2.Play();
            }
            if(soundGen == 3)
            {
                GhostCast3.Play();
            }
            if(soundGen == 4)
            {
                GhostCast4.Play();
            }
            if(soundGen == 5)
            {
                GhostCast5.Play();
            }
    CurrentSpirit = CurrentSpirit - 0.1f;
    GhostBarOnEffect.SetActive(true);
    GhostBarOnEffect2.SetActive(true);
    GhostDaggers.shootGhostDaggers = true;
    GhostMagic.shootGhostMagic = true;
    GhostWeapons.ghostWeaponActive = true;
    GhostWeapons.summonSpiritGhosts = true;
    GhostPassiveTrig = true;
    yield return null;
 }

  IEnumerator GhostBarOnNoSound()
 {
    GhostBarOnEffect.SetActive(true);
    GhostBarOnEffect2.SetActive(true);
    GhostDaggers.shootGhostDaggers = true;
    GhostMagic.shootGhostMagic = true;
    GhostWeapons.ghostWeaponActive = true;
    GhostWeapons.summonSpiritGhosts = true;
    yield return null;
 }

 IEnumerator GhostBarOff()
 {
    GhostBarOnEffect.SetActive(false);
    GhostBarOnEffect2.SetActive(false);
    GhostDaggers.shootGhostDaggers = false;
    GhostMagic.shootGhostMagic = false;
    GhostWeapons.ghostWeaponActive = false;
    GhostWeapons.summonSpiritGhosts = false;
    GhostPassiveTrig = false;
    GhostMagicDrained.Play();
    yield return null;
 }

 IEnumerator SpiritUsingX()
 {
    doSpiritDrain = true;
    if(UpgradeMenu.SoulStoneActive == false)
    CurrentSpirit = CurrentSpirit - 0.1f;
    yield return new WaitForSeconds(0.1f);
    doSpiritDrain = false;
 }

  IEnumerator PassiveTutorialPlay()
 {
    TutorialPassive.SetActive(true);
    yield return new WaitForSeconds(7);
    TutorialPassive.SetActive(false);
 }
}
