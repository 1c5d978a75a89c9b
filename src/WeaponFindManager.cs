/*
 * Runs a weapon-offer menu that opens when another class sets the static WeaponFind to true.
 * Update then pauses the game, frees the cursor and rolls a number from 1 to 10 each frame. It
 * keeps rolling until the roll names a weapon that GlobalInventory does not own and that is not
 * flagged as the one just rerolled away, then shows that weapon and clears WeaponFind. The player
 * then picks Take, which grants the weapon, Reroll, which flags the current weapon and asks
 * WeaponFindRoll for another find, or Destroy, which pays souls instead. Every choice ends in
 * ExitWFMenu, which restores the cursor lock, camera look and time scale. The Button0/1/2 methods
 * and the ButtonSelected branches of Update set the same description text.
 */
using UnityEngine;
using TMPro;
using System.Collections;

public class WeaponFindManager : MonoBehaviour
{
    /// <summary>
    /// Whatever is assigned in the Inspector is replaced in Start by the object tagged CameraRoot.
    /// Its SmoothLook component is turned off while the menu is open and back on when it closes.
    /// </summary>
    public GameObject ThePlayerCam;
    /// <summary>
    /// Copy of the latest roll for other classes to read. It is written on every roll, including
    /// rejected ones, so once a weapon is accepted it holds that weapon's number.
    /// </summary>
    public static int WeaponGenCheck;
    public GameObject EventManagerRegular;
    public GameObject WFHolder;
    /// <summary>
    /// Static selection read every frame by Update: 0 clears the description, 1 shows reroll text
    /// and 2 shows the destroy reward. Any other value leaves the text untouched.
    /// </summary>
    public static int ButtonSelected;
    public GameObject ButtonHide;
    /// <summary>
    /// Souls paid for Destroy, always 10 times GlobalStats.Level at the moment it is computed.
    /// </summary>
    private int destroyCalc;
    private int iLevel;
    public TMP_Text WeaponFindText;
    public TMP_Text WFDesc;
    public TMP_Text WFDestroyGain;
    public GameObject DestroyText1;
    public GameObject DestroyText2;
    public GameObject DestroyText3;
    /// <summary>
    /// Number of weapons GlobalInventory reports as owned, counted by DoWeaponCount. It stays 0
    /// until the first weapon is offered.
    /// </summary>
    private int WeaponCounter;
    /// <summary>
    /// Setting this true from outside opens the menu and starts rolling. It stays true, and Update
    /// keeps rolling, until a roll is accepted.
    /// </summary>
    public static bool WeaponFind;
    /// <summary>
    /// True from the first rolling frame until ExitWFMenu runs, so other code can tell the menu is
    /// open.
    /// </summary>
    public static bool InWeaponFind;    
    public GameObject pCrossbow;
    public GameObject pMagicStaff;
    public GameObject pGreatSword;
    public GameObject pThrowAxe;
    public GameObject pPoleArm;
    public GameObject pGhostSwords;
    public GameObject pMagicBurst;
    public GameObject pGhostFlame;
    public GameObject pGhostSpirit;
    public GameObject pGhostDagger;
    /// <summary>
    /// At most one of these flags is set at a time, by WFRerollButton, to reject the weapon just
    /// passed over on the next roll. Take and Destroy clear them all.
    /// </summary>
    private bool CrossbowFlag;
    private bool MagicStaffFlag;
    private bool GreatSwordFlag;
    private bool ThrowAxeFlag;
    private bool PoleArmFlag;
    private bool GhostSwordsFlag;
    private bool MagicBurstFlag;
    private bool GhostFlameFlag;
    private bool GhostSpiritFlag;
    private bool GhostDaggerFlag;
    public AudioSource WeaponRollsound;
    public AudioSource CBsound;
    public AudioSource MSsound;
    public AudioSource GSsound;
    public AudioSource TAsound;
    public AudioSource PAsound;
    public AudioSource GhostSwordsound;
    public AudioSource MagicBurstsound;
    public AudioSource GhostDagggersound;
    public AudioSource GhostFlamesound;
    public AudioSource GhostSpiritsound;
    public AudioSource UIActivate;
    public AudioSource UIDisable;
    public AudioSource UISoul;
    /// <summary>
    /// Last roll from Random.Range(1, 11), so 1 to 10 with the upper bound excluded. Each value
    /// maps to one weapon in Update and WFTakeButton. Take and Reroll act on whatever value is held
    /// when they are pressed.
    /// </summary>
    private int weaponGen;
    // Start is called before the first frame update
    void Start()
    {
        // Camera lookup happens here, so ThePlayerCam is null before Start has run. Update and
        // ExitWFMenu dereference it through GetComponent.
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
    }    
    /// <summary>
    /// Same effect as the ButtonSelected 0 branch in Update: empty description and no destroy
    /// texts.
    /// </summary>
    public void Button0()
    {
        WFDesc.text = "";
        DestroyText1.SetActive(false);
        DestroyText2.SetActive(false);
        DestroyText3.SetActive(false);
    }
    /// <summary>
    /// The text chosen here matches the checks in WFRerollButton. With 9 or more weapons owned, the
    /// rolled weapon is the only unowned one of the ten, so a reroll could never land on another
    /// weapon.
    /// </summary>
    public void Button1()
    {
        if(WeaponCounter >=9)
        {
            WFDesc.text = "There are no more weapons to roll for.";    
        }
        else if(GlobalStats.WeaponRerollCurrent >0)
        {
            WFDesc.text = "Reroll for a chance at another weapon.";
        }
        else
        {
            WFDesc.text = "You don't have anymore rerolls.";
        }
        DestroyText1.SetActive(false);
        DestroyText2.SetActive(false);
        DestroyText3.SetActive(false);
    }
    /// <summary>
    /// Shows the Destroy reward. For example, at GlobalStats.Level 7 the text reads 70.
    /// </summary>
    public void Button2()
    {
        WFDesc.text = "";
        destroyCalc = 10 * GlobalStats.Level;
        WFDestroyGain.text = destroyCalc.ToString();
        DestroyText1.SetActive(true);
        DestroyText2.SetActive(true);
        DestroyText3.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // These three branches repeat every frame, so while ButtonSelected holds a value they
        // overwrite any text set by the Button methods.
        if(ButtonSelected ==0)
        {
            WFDesc.text = "";
            DestroyText1.SetActive(false);
            DestroyText2.SetActive(false);
            DestroyText3.SetActive(false);
        }
         if(ButtonSelected ==1)
        {
            if(WeaponCounter >=9)
            {
                WFDesc.text = "There are no more weapons to roll for.";    
            }
            else if(GlobalStats.WeaponRerollCurrent >0)
            {
                WFDesc.text = "Reroll for a chance at another weapon.";
            }
            else
            {
                WFDesc.text = "You don't have anymore rerolls.";
            }
            DestroyText1.SetActive(false);
            DestroyText2.SetActive(false);
            DestroyText3.SetActive(false);
        }
         if(ButtonSelected ==2)
        {
            WFDesc.text = "";
            destroyCalc = 10 * GlobalStats.Level;
            WFDestroyGain.text = destroyCalc.ToString();
            DestroyText1.SetActive(true);
            DestroyText2.SetActive(true);
            DestroyText3.SetActive(true);
        }
        // The setup lines below run on every rolling frame. They hide all ten weapon objects and
        // the buttons again before each new roll, so only the accepted weapon ends up visible.
        if(WeaponFind ==true)
        {
            EventManagerRegular.SetActive(false);
            WFHolder.SetActive(true);
            InWeaponFind = true;
            WeaponFindText.text = "";
            ButtonHide.SetActive(false);
            pCrossbow.SetActive(false);
            pMagicStaff.SetActive(false);
            pGreatSword.SetActive(false);
            pThrowAxe.SetActive(false);
            pPoleArm.SetActive(false);
            pGhostSwords.SetActive(false);
            pMagicBurst.SetActive(false);
            pGhostFlame.SetActive(false);
            pGhostSpirit.SetActive(false);
            pGhostDagger.SetActive(false);           
            // Update keeps running at timeScale 0, so a rejected roll is simply tried again on the
            // next frame. For example, if the Crossbow is owned and the roll is 1, nothing matches
            // and the loop continues.
            weaponGen = Random.Range(1, 11); 
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            WeaponGenCheck = weaponGen;
            // A weapon is accepted only if it is not owned and not flagged by the last reroll. At
            // most one branch can match, because weaponGen has a single value.
            if(weaponGen ==1 && GlobalInventory.Crossbow ==false && CrossbowFlag ==false)
            {  
                // StartCoroutine runs DoWeaponCount up to its yield straight away. WeaponCounter
                // and the button object are therefore updated before the rest of this branch runs.
                StartCoroutine(DoWeaponCount());
                CBsound.Play();
                WeaponFindText.text = "You found the Crossbow!";
                pCrossbow.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;
                // Pauses time-scaled gameplay while the offer is shown. ExitWFMenu sets it back to
                // 1.
                Time.timeScale = 0;                           
                // Clearing the flag stops the rolling loop, so weaponGen keeps the accepted value
                // for the buttons.
                WeaponFind = false;                
            }
            if(weaponGen ==2 && GlobalInventory.MagicStaff ==false && MagicStaffFlag ==false)
            {   
                StartCoroutine(DoWeaponCount());
                MSsound.Play();
                WeaponFindText.text = "You found the Magic Staff!";
                pMagicStaff.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;
            }
            if(weaponGen ==3 && GlobalInventory.GreatSword ==false && GreatSwordFlag ==false)
            {  
                StartCoroutine(DoWeaponCount());
                GSsound.Play();
                WeaponFindText.text = "You found the Great Sword!";
                pGreatSword.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;
            }
            if(weaponGen ==4 && GlobalInventory.ThrowAxe ==false && ThrowAxeFlag ==false)
            {     
                StartCoroutine(DoWeaponCount());
                TAsound.Play();
                WeaponFindText.text = "You found the Throwing Axe!";
                pThrowAxe.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;
            }
            if(weaponGen ==5 && GlobalInventory.PoleArm ==false && PoleArmFlag ==false)
            {  
                StartCoroutine(DoWeaponCount());
                PAsound.Play();
                WeaponFindText.text = "You found the Polearm!";
                pPoleArm.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;                
            }
            if(weaponGen ==6 && GlobalInventory.GhostSwords ==false && GhostSwordsFlag ==false)
            {     
                StartCoroutine(DoWeaponCount());
                GhostSwordsound.Play();
                WeaponFindText.text = "You found the Ghost Swords!";
                pGhostSwords.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;
            }
            if(weaponGen ==7 && GlobalInventory.MagicBurst ==false && MagicBurstFlag ==false)
            {  
                StartCoroutine(DoWeaponCount());
                MagicBurstsound.Play();
                WeaponFindText.text = "You found Ghost Magic!";
                pMagicBurst.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;                   
            }
            if(weaponGen ==8 && GlobalInventory.GhostFlame ==false && GhostFlameFlag ==false)
            {      
                StartCoroutine(DoWeaponCount());
                GhostFlamesound.Play();
                WeaponFindText.text = "You found the Ghost Flame!";
                pGhostFlame.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;
            }
            if(weaponGen ==9 && GlobalInventory.GhostSpirit ==false && GhostSpiritFlag ==false)
            {  
                StartCoroutine(DoWeaponCount());
                GhostSpiritsound.Play();
                WeaponFindText.text = "You found the Ghost Spirit!";
                pGhostSpirit.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;
            }
            if(weaponGen ==10 && GlobalInventory.GhostDagger ==false && GhostDaggerFlag ==false)
            {    
                StartCoroutine(DoWeaponCount());
                GhostDagggersound.Play();
                WeaponFindText.text = "You found the Ghost Daggers!";
                pGhostDagger.SetActive(true);
                UpgradeMenu.SoulStoneActive = true;
                ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = false;                
                Time.timeScale = 0;                           
                WeaponFind = false;
            }
        }
        
    }
    public void WFTakeButton()
    {
        CrossbowFlag = false;
        MagicStaffFlag = false;
        GreatSwordFlag = false;
        ThrowAxeFlag = false;
        PoleArmFlag = false;
        GhostSwordsFlag = false;
        MagicBurstFlag = false;
        GhostFlameFlag = false;
        GhostSpiritFlag = false;
        GhostDaggerFlag = false;
        // Grants the weapon matching the accepted roll. The flags are cleared first, so no weapon
        // stays excluded on the next find.
        if(weaponGen ==1)
        {
            GlobalInventory.Crossbow = true;            
            // The Crossbow, like the Throwing Axe below, also sets its static ammo count: 50 bolts
            // here and 25 axes for the Throwing Axe.
            FireCrossbow.BoltCount = 50;     
        }
        if(weaponGen ==2)
        {
            GlobalInventory.MagicStaff = true;            
        }
        if(weaponGen ==3)
        {
            GlobalInventory.GreatSword = true;            
        }
        if(weaponGen ==4)
        {
            GlobalInventory.ThrowAxe = true;       
            ThrowAxe.AxeCount = 25;     
        }
        if(weaponGen ==5)
        {
            GlobalInventory.PoleArm = true;            
        }
        if(weaponGen ==6)
        {
            GlobalInventory.GhostSwords = true;            
        }
        if(weaponGen ==7)
        {
            GlobalInventory.MagicBurst = true;            
        }
        if(weaponGen ==8)
        {
            GlobalInventory.GhostFlame = true;            
        }
        if(weaponGen ==9)
        {
            GlobalInventory.GhostSpirit = true;            
        }
        if(weaponGen ==10)
        {
            GlobalInventory.GhostDagger = true;            
        }
        UIActivate.Play();
        // The menu closes right after the weapon is granted, because ExitWFMenu also runs up to
        // its yield straight away.
        StartCoroutine(ExitWFMenu());
    }
    public void WFRerollButton()
    {
        // A reroll needs fewer than 9 weapons owned and at least one reroll left. Otherwise only
        // the UIDisable sound plays and the menu stays open.
        if(WeaponCounter <9)
        {
            if(GlobalStats.WeaponRerollCurrent >0)
            {
                CrossbowFlag = false;
                MagicStaffFlag = false;
                GreatSwordFlag = false;
                ThrowAxeFlag = false;
                PoleArmFlag = false;
                GhostSwordsFlag = false;
                MagicBurstFlag = false;
                GhostFlameFlag = false;
                GhostSpiritFlag = false;
                GhostDaggerFlag = false;
                // Only the weapon just offered is flagged, after all flags are cleared. A weapon
                // skipped two rerolls ago can therefore come up again.
                if(weaponGen ==1)
                {
                    CrossbowFlag = true;
                }
                if(weaponGen ==2)
                {
                    MagicStaffFlag = true;
                }
                if(weaponGen ==3)
                {
                    GreatSwordFlag = true;
                }
                if(weaponGen ==4)
                {
                    ThrowAxeFlag = true;
                }
                if(weaponGen ==5)
                {
                    PoleArmFlag = true;
                }
                if(weaponGen ==6)
                {
                    GhostSwordsFlag = true;
                }
                if(weaponGen ==7)
                {
                    MagicBurstFlag = true;
                }
                if(weaponGen ==8)
                {
                    GhostFlameFlag = true;
                }
                if(weaponGen ==9)
                {
                    GhostSpiritFlag = true;
                }
                if(weaponGen ==10)
                {
                    GhostDaggerFlag = true;
                }
                ButtonHide.SetActive(false);
                UIActivate.Play();
                // The flag set here belongs to WeaponFindRoll, not to this class's WeaponFind. The
                // menu closes now, and the next roll here uses the exclusion flag set above.
                WeaponFindRoll.WeaponFind = true;
                StartCoroutine(ExitWFMenu());
                // One reroll is spent per accepted reroll, after the menu has already been closed.
                GlobalStats.WeaponRerollCurrent -=1;
            }
            else
            {
                UIDisable.Play();
            }
        }
        else
        {
            UIDisable.Play();
        }
    }
    public void WFDestroyButton()
    {
        // Destroy clears the exclusion flags, grants no weapon and pays souls instead.
        CrossbowFlag = false;
        MagicStaffFlag = false;
        GreatSwordFlag = false;
        ThrowAxeFlag = false;
        PoleArmFlag = false;
        GhostSwordsFlag = false;
        MagicBurstFlag = false;
        GhostFlameFlag = false;
        GhostSpiritFlag = false;
        GhostDaggerFlag = false;
        // The reward is recomputed here instead of reusing the displayed value, so it reflects the
        // level at the moment the button is pressed. For example, Level 12 adds 120 souls.
        destroyCalc = 10 * GlobalStats.Level;
        GlobalInventory.Souls += destroyCalc;
        UISoul.Play();
        UIActivate.Play();
        StartCoroutine(ExitWFMenu());
    }
    /// <summary>
    /// Recounts owned weapons from scratch by checking each of the ten GlobalInventory booleans. It
    /// also shows the object in ButtonHide, which Update hides again on every rolling frame.
    /// </summary>
    IEnumerator DoWeaponCount()
    {
        ButtonHide.SetActive(true);
        WeaponCounter = 0;
        if(GlobalInventory.Crossbow)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.MagicStaff)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.GreatSword)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.ThrowAxe)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.PoleArm)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.GhostSwords)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.MagicBurst)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.GhostSpirit)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.GhostFlame)
        {
            WeaponCounter +=1;
        }
        if(GlobalInventory.GhostDagger)
        {
            WeaponCounter +=1;
        }
        // All work happens before this single yield, so the coroutine effectively runs
        // synchronously.
        yield return null;
    }
    /// <summary>
    /// Undoes everything the rolling setup did: relocks and hides the cursor, hides the menu,
    /// restores the regular event object, turns the camera look back on and resumes time.
    /// </summary>
    IEnumerator ExitWFMenu()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        WFHolder.SetActive(false);
        EventManagerRegular.SetActive(true);
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        // This only resets to 1 and does not restore any earlier time scale.
        Time.timeScale = 1;
        UpgradeMenu.SoulStoneActive = false;
        InWeaponFind = false;
        yield return null;
    }
}
