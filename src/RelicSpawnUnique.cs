/*
 * Runs a one-time relic chest. While the player's trigger area overlaps it, a prompt is shown, and
 * pressing the input action opens it and grants one relic. The relic is not drawn at random: the
 * coroutine walks a fixed sequence of 100 slots, fifty gold then fifty silver, and grants the
 * first slot whose GlobalInventory flag is still false. A gold relic adds 2 to maximum and current
 * health, and a silver one adds 2 to maximum and current mana. Either kind is recorded in
 * PlayerPrefs, revealed as a scene object and flagged in GlobalInventory, and when every slot is
 * owned a DropSoul object is spawned instead. The trigger callbacks set the activate flag that
 * Action checks, and RelicRoll serves both as the cursor of the walk and as the lock that keeps
 * the chest from opening twice.
 */
using UnityEngine;
using TMPro;
using UnityEngine.InputSystem;
using System.Collections;

/// <summary>
/// Unity only calls the trigger methods below when one of the overlapping colliders is a trigger
/// and one side has a Rigidbody. None of the serialized references are null-checked, so each must
/// be assigned in the inspector. An empty relic slot makes SetActive throw when that slot is
/// chosen, which ends RollForRelic before its save and cleanup steps.
/// </summary>
public class RelicSpawnUnique : MonoBehaviour
{
    /// <summary>
    /// Shown together with the prompt while the player area overlaps the chest, and hidden on exit
    /// and at the start of RollForRelic.
    /// </summary>
    public GameObject ExtraCross;
    /// <summary>
    /// Panel that carries the "Open Chest" prompt and, after a grant, the "Relic Found!" message;
    /// it is hidden again five seconds after opening.
    /// </summary>
    public GameObject ActionDisplay;
    /// <summary>
    /// Text on that panel; OnTriggerStay and each grant overwrite it, so it holds whichever message
    /// was set last.
    /// </summary>
    public TMP_Text ActionText;
    /// <summary>
    /// Played once per opening, at the moment the closed model is swapped for the open one.
    /// </summary>
    public AudioSource OpenChest;
    /// <summary>
    /// Gate read by Action: true while a "PlayerArea" collider is inside the trigger and the chest
    /// has not been opened, and false after OnTriggerExit.
    /// </summary>
    bool activate;
    /// <summary>
    /// Only read when every gold and silver relic is already owned; DropSoul is spawned with this
    /// transform's position and rotation.
    /// </summary>
    public Transform itemSpawnPoint;
    /// <summary>
    /// Prefab instantiated in place of a relic at slot 100 when Silver50 is already owned.
    /// </summary>
    public GameObject DropSoul;
    /// <summary>
    /// Closed chest model; deactivated on opening and never reactivated by this class.
    /// </summary>
    public GameObject RelicChest;
    /// <summary>
    /// Open chest model; shown on opening and hidden five seconds later, so after that neither
    /// chest model is visible.
    /// </summary>
    public GameObject RelicOpen;
    /// <summary>
    /// Public and serialized, so the inspector value matters: Action only opens the chest while
    /// this is 0. During RollForRelic it is the cursor over slots 1 to 100, and it ends holding the
    /// slot that was granted, or 100 when DropSoul was spawned. Nothing in this class sets it back
    /// to 0, which makes each chest single-use.
    /// </summary>
    public int RelicRoll;
    /// <summary>
    /// Set when the chest is opened and never cleared here; once true, OnTriggerStay stops
    /// restoring the prompt.
    /// </summary>
    private bool activatedChest;
    //Gold relics
    public GameObject RelicG1;
    /// <summary>
    /// RelicG1 through RelicG50 are the scene objects for slots 1 to 50, and slot n activates
    /// RelicGn. This class only ever switches them on, never off.
    /// </summary>
    public GameObject RelicG2;
    public GameObject RelicG3;
    public GameObject RelicG4;
    public GameObject RelicG5;
    public GameObject RelicG6;
    public GameObject RelicG7;
    public GameObject RelicG8;
    public GameObject RelicG9;
    public GameObject RelicG10;
    public GameObject RelicG11;
    public GameObject RelicG12;
    public GameObject RelicG13;
    public GameObject RelicG14;
    public GameObject RelicG15;
    public GameObject RelicG16;
    public GameObject RelicG17;
    public GameObject RelicG18;
    public GameObject RelicG19;
    public GameObject RelicG20;
    public GameObject RelicG21;
    public GameObject RelicG22;
    public GameObject RelicG23;
    public GameObject RelicG24;
    public GameObject RelicG25;
    public GameObject RelicG26;
    public GameObject RelicG27;
    public GameObject RelicG28;
    public GameObject RelicG29;
    public GameObject RelicG30;
    public GameObject RelicG31;
    public GameObject RelicG32;
    public GameObject RelicG33;
    public GameObject RelicG34;
    public GameObject RelicG35;
    public GameObject RelicG36;
    public GameObject RelicG37;
    public GameObject RelicG38;
    public GameObject RelicG39;
    public GameObject RelicG40;
    public GameObject RelicG41;
    public GameObject RelicG42;
    public GameObject RelicG43;
    public GameObject RelicG44;
    public GameObject RelicG45;
    public GameObject RelicG46;
    public GameObject RelicG47;
    public GameObject RelicG48;
    public GameObject RelicG49;
    /// <summary>
    /// Slot 50 is the last gold slot; when Gold50 is owned, the walk continues at slot 51, which is
    /// RelicS1.
    /// </summary>
    public GameObject RelicG50;
    //Silver Relics
    public GameObject RelicS1;
    /// <summary>
    /// RelicS1 through RelicS50 are the objects for slots 51 to 100, so slot k activates
    /// RelicS(k-50); for example, slot 73 reveals RelicS23.
    /// </summary>
    public GameObject RelicS2;
    public GameObject RelicS3;
    public GameObject RelicS4;
    public GameObject RelicS5;
    public GameObject RelicS6;
    public GameObject RelicS7;
    public GameObject RelicS8;
    public GameObject RelicS9;
    public GameObject RelicS10;
    public GameObject RelicS11;
    public GameObject RelicS12;
    public GameObject RelicS13;
    public GameObject RelicS14;
    public GameObject RelicS15;
    public GameObject RelicS16;
    public GameObject RelicS17;
    public GameObject RelicS18;
    public GameObject RelicS19;
    public GameObject RelicS20;
    public GameObject RelicS21;
    public GameObject RelicS22;
    public GameObject RelicS23;
    public GameObject RelicS24;
    public GameObject RelicS25;
    public GameObject RelicS26;
    public GameObject RelicS27;
    public GameObject RelicS28;
    public GameObject RelicS29;
    public GameObject RelicS30;
    public GameObject RelicS31;
    public GameObject RelicS32;
    public GameObject RelicS33;
    public GameObject RelicS34;
    public GameObject RelicS35;
    public GameObject RelicS36;
    public GameObject RelicS37;
    public GameObject RelicS38;
    public GameObject RelicS39;
    public GameObject RelicS40;
    public GameObject RelicS41;
    public GameObject RelicS42;
    public GameObject RelicS43;
    public GameObject RelicS44;
    public GameObject RelicS45;
    public GameObject RelicS46;
    public GameObject RelicS47;
    public GameObject RelicS48;
    public GameObject RelicS49;
    /// <summary>
    /// Slot 100; if Silver50 is already owned, this object is left as it is and DropSoul is spawned
    /// instead.
    /// </summary>
    public GameObject RelicS50;

    /// <summary>
    /// Each chest creates its own input wrapper, so a single press reaches every enabled chest;
    /// only a chest whose activate flag is set and whose RelicRoll is still 0 responds.
    /// </summary>
    PlayerInputActions obj_PlayerInputActions;
    /// <summary>
    /// The wrapper is built here because Unity calls Awake before the first OnEnable, so OnEnable
    /// and OnDisable can use it without a null check.
    /// </summary>
    void Awake() {
        obj_PlayerInputActions = new PlayerInputActions();
        // Enables the Actions map right away; OnEnable then enables the whole wrapper as well.
        obj_PlayerInputActions.Actions.Enable();
        // The callback context is discarded; every completed press of the Action binding calls
        // Action once, whether or not the player is near this chest.
        obj_PlayerInputActions.Actions.Action.performed += _ => Action();
    }

    /// <summary>
    /// Re-enabling the object re-enables input, so a chest that is switched off and on again still
    /// hears presses.
    /// </summary>
    void OnEnable() {
        obj_PlayerInputActions.Enable();
    }
    /// <summary>
    /// While the object is disabled the wrapper is disabled too, so presses are not delivered to
    /// this chest.
    /// </summary>
    void OnDisable() {
        obj_PlayerInputActions.Disable();
    }

    /// <summary>
    /// Entry point for the press; the opening itself runs in RollForRelic.
    /// </summary>
    void Action()
    {
        // RelicRoll == 0 acts as the once-only lock. StartCoroutine runs the coroutine body
        // synchronously up to its first yield, and that body sets RelicRoll to 1 and finishes the
        // whole walk before the five-second wait. So by the time StartCoroutine returns, the value
        // is between 1 and 100, and later presses fail this test.
        if (activate == true && RelicRoll == 0)
        {
            // Set before the coroutine starts, so the next OnTriggerStay call does not bring back
            // the "Open Chest" prompt over the result.
            activatedChest = true;
            StartCoroutine(RollForRelic());
        }
    }
    /// <summary>
    /// Called on each physics step while a collider overlaps, so the prompt is restored every step
    /// until the chest is opened, even if something else hid it.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        // Only a collider tagged "PlayerArea" counts; other colliders inside the trigger change
        // nothing.
        if (other.gameObject.tag == "PlayerArea" && activatedChest == false)
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = "Open Chest";
            // Stays true after opening until the player leaves; Action still ignores presses then,
            // because RelicRoll is no longer 0.
            activate = true;
        }
    }
    /// <summary>
    /// Runs when the overlap ends, whether or not the chest was opened.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        // Same tag test as OnTriggerStay, so other colliders leaving do not hide the prompt.
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(false);
            // Because activatedChest is not checked here, leaving within five seconds of opening
            // hides the "Relic Found!" message early; the coroutine still hides RelicOpen on
            // schedule.
            ActionDisplay.SetActive(false);
            // Clearing the flag means a press after walking away does nothing, even on an unopened
            // chest.
            activate = false;
        }
    }
    /// <summary>
    /// Grants at most one relic per opening by walking slots 1 to 100 in a fixed order, gold 1 to
    /// 50 then silver 1 to 50, and stopping at the first whose GlobalInventory flag is false;
    /// nothing is random. The checks are separate if statements, not else-if, so an owned slot
    /// bumps RelicRoll and the very next if matches. A granted slot leaves RelicRoll unchanged, so
    /// every later test compares against a larger number and fails. Only the final wait yields.
    /// </summary>
    IEnumerator RollForRelic()
    {
        // The prompt is hidden first; ActionDisplay comes back only if a relic is granted.
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
        // Starts the cursor at slot 1. Example: with Gold1 and Gold2 owned and Gold3 not, the
        // value goes from 1 to 2 to 3, Gold3 is granted, and the checks for 4 through 100 all
        // fail.
        RelicRoll = 1;
        // The closed model is swapped for the open one before the walk, so the open model is shown
        // in every outcome, including the DropSoul case.
        RelicChest.SetActive(false);
        RelicOpen.SetActive(true);
        OpenChest.Play();
        // Gold relics
        if (RelicRoll == 1)
        {
            // Each block pairs four names with the same slot number: the RelicRoll value, the
            // GlobalInventory flag, the PlayerPrefs key and the relic object. Renumbering one of
            // them without the others would grant one slot while marking another as owned.
            if (GlobalInventory.Gold1 == false)
            {
                // SetInt only changes the stored value in memory; the key reaches disk when
                // PlayerPrefs.Save runs after the walk.
                PlayerPrefs.SetInt("SaveRelicG1", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                // Maximum and current health both rise by 2, so the added capacity arrives filled:
                // a player at 10 of 12 ends at 12 of 14.
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                // Running total of life granted by relics; every gold grant adds the same 2 as the
                // health increase.
                GlobalStats.RelicLife += 2;
                // Reveals the gold relic object for slot 1 while the "Relic Found!" text is up.
                RelicG1.SetActive(true);
                // Marking the slot owned makes any later walk move past it to slot 2 or beyond.
                GlobalInventory.Gold1 = true;
            }
            else
            {
                // Increments only when the slot is already owned; the following if then tests the
                // new value in the same pass.
                RelicRoll++;
            }
        }
        // Reached with RelicRoll 2 only when Gold1 was owned at the start of the walk.
        if (RelicRoll == 2)
        {
            if (GlobalInventory.Gold2 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG2", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                // Shows the gold relic for slot 2; as with every grant, the health and RelicLife
                // changes above are applied at most once per opening.
                RelicG2.SetActive(true);
                GlobalInventory.Gold2 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 3 is tested only if slots 1 and 2 were both owned, which is the same as RelicRoll
        // having been bumped twice.
        if (RelicRoll == 3){
            if (GlobalInventory.Gold3 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG3", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG3.SetActive(true);
                GlobalInventory.Gold3 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 4: with Gold1 to Gold3 owned and Gold4 not, the walk stops here with RelicRoll at
        // 4.
        if (RelicRoll == 4){
            if (GlobalInventory.Gold4 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG4", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG4.SetActive(true);
                GlobalInventory.Gold4 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Each gold block raises MaxHealth by exactly 2, so the health granted by these blocks is
        // twice the number of gold flags they set; with all 50 set, that is 100.
        if (RelicRoll == 5){
            if (GlobalInventory.Gold5 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG5", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG5.SetActive(true);
                GlobalInventory.Gold5 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 6 follows the same pattern; only the slot number differs from block to block.
        if (RelicRoll == 6){
            if (GlobalInventory.Gold6 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG6", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG6.SetActive(true);
                GlobalInventory.Gold6 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // The blocks share no helper, so any change to what a gold relic grants has to be made in
        // all fifty gold blocks alike.
        if (RelicRoll == 7){
            if (GlobalInventory.Gold7 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG7", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG7.SetActive(true);
                GlobalInventory.Gold7 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 8){
            if (GlobalInventory.Gold8 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG8", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG8.SetActive(true);
                GlobalInventory.Gold8 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 9: the cursor only increases, one step per owned slot, so reaching 9 means exactly
        // eight owned slots were passed.
        if (RelicRoll == 9){
            if (GlobalInventory.Gold9 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG9", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG9.SetActive(true);
                GlobalInventory.Gold9 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 10: the key "SaveRelicG10" is written as a literal, so the stored key and the slot
        // number have to be kept in step by hand.
        if (RelicRoll == 10){
            if (GlobalInventory.Gold10 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG10", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG10.SetActive(true);
                GlobalInventory.Gold10 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 11){
            if (GlobalInventory.Gold11 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG11", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG11.SetActive(true);
                GlobalInventory.Gold11 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 12: the flag is tested before anything changes, so an owned slot leaves health,
        // stats, PlayerPrefs and objects untouched.
        if (RelicRoll == 12)
        {
            if (GlobalInventory.Gold12 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG12", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG12.SetActive(true);
                GlobalInventory.Gold12 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 13){
            if (GlobalInventory.Gold13 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG13", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG13.SetActive(true);
                GlobalInventory.Gold13 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 14: the "Relic Found!" text is set inside the grant, so the message appears only
        // when a relic is actually given.
        if (RelicRoll == 14){
            if (GlobalInventory.Gold14 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG14", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG14.SetActive(true);
                GlobalInventory.Gold14 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 15){
            if (GlobalInventory.Gold15 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG15", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG15.SetActive(true);
                GlobalInventory.Gold15 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 16: CurrentHealth is raised by the same 2 without reference to MaxHealth, so no
        // gold relic changes the gap between them.
        if (RelicRoll == 16){
            if (GlobalInventory.Gold16 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG16", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG16.SetActive(true);
                GlobalInventory.Gold16 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 17){
            if (GlobalInventory.Gold17 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG17", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG17.SetActive(true);
                GlobalInventory.Gold17 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 18: a grant here leaves RelicRoll at 18, and that value stays readable on the
        // public field after the coroutine ends.
        if (RelicRoll == 18){
            if (GlobalInventory.Gold18 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG18", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG18.SetActive(true);
                GlobalInventory.Gold18 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 19){
            if (GlobalInventory.Gold19 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG19", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG19.SetActive(true);
                GlobalInventory.Gold19 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 20: if Gold1 to Gold19 are owned and Gold20 is not, nineteen increments lead here
        // and this block makes the grant.
        if (RelicRoll == 20)
        {
            if (GlobalInventory.Gold20 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG20", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG20.SetActive(true);
                GlobalInventory.Gold20 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 21)
        {
            if (GlobalInventory.Gold21 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG21", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG21.SetActive(true);
                GlobalInventory.Gold21 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 22: an owned slot costs only the flag read and the increment, so a walk that passes
        // many owned slots still completes in one frame.
        if (RelicRoll == 22){
            if (GlobalInventory.Gold22 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG22", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG22.SetActive(true);
                GlobalInventory.Gold22 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 23){
            if (GlobalInventory.Gold23 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG23", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG23.SetActive(true);
                GlobalInventory.Gold23 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 24: the PlayerPrefs key persists across sessions once saved, while the
        // GlobalInventory flag is what the walk reads; this class never reads the key back.
        if (RelicRoll == 24){
            if (GlobalInventory.Gold24 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG24", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG24.SetActive(true);
                GlobalInventory.Gold24 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 25){
            if (GlobalInventory.Gold25 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG25", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG25.SetActive(true);
                GlobalInventory.Gold25 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 26: GlobalStats.RelicLife rises by 2 here as in every gold block, so it changes in
        // step with MaxHealth for relic grants.
        if (RelicRoll == 26){
            if (GlobalInventory.Gold26 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG26", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG26.SetActive(true);
                GlobalInventory.Gold26 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 27){
            if (GlobalInventory.Gold27 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG27", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG27.SetActive(true);
                GlobalInventory.Gold27 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 28: reaching here means Gold1 to Gold27 were all true when the walk began, since
        // the walk only sets the flag of the slot it grants and then stops.
        if (RelicRoll == 28){
            if (GlobalInventory.Gold28 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG28", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG28.SetActive(true);
                GlobalInventory.Gold28 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 29){
            if (GlobalInventory.Gold29 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG29", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG29.SetActive(true);
                GlobalInventory.Gold29 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 30){
            if (GlobalInventory.Gold30 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG30", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG30.SetActive(true);
                GlobalInventory.Gold30 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 31)
        {
            if (GlobalInventory.Gold31 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG31", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG31.SetActive(true);
                GlobalInventory.Gold31 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 32: the inner test reads GlobalInventory.Gold32 directly, so whatever sets that
        // flag, here or elsewhere, decides whether this slot is skipped.
        if (RelicRoll == 32)
        {
            if (GlobalInventory.Gold32 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG32", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG32.SetActive(true);
                GlobalInventory.Gold32 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 33)
        {
            if (GlobalInventory.Gold33 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG33", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG33.SetActive(true);
                GlobalInventory.Gold33 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 34){
            if (GlobalInventory.Gold34 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG34", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG34.SetActive(true);
                GlobalInventory.Gold34 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 35){
            if (GlobalInventory.Gold35 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG35", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG35.SetActive(true);
                GlobalInventory.Gold35 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 36: if Gold36 is false, health rises by 2 and the walk ends here with RelicRoll at
        // 36.
        if (RelicRoll == 36){
            if (GlobalInventory.Gold36 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG36", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG36.SetActive(true);
                GlobalInventory.Gold36 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 37){
            if (GlobalInventory.Gold37 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG37", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG37.SetActive(true);
                GlobalInventory.Gold37 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 38: the checks run in slot order, so moving a block would change which relic an
        // opening grants.
        if (RelicRoll == 38){
            if (GlobalInventory.Gold38 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG38", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG38.SetActive(true);
                GlobalInventory.Gold38 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 39){
            if (GlobalInventory.Gold39 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG39", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG39.SetActive(true);
                GlobalInventory.Gold39 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 40: when Gold1 to Gold39 are owned, the walk reaches here after 39 increments.
        if (RelicRoll == 40){
            if (GlobalInventory.Gold40 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG40", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG40.SetActive(true);
                GlobalInventory.Gold40 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 41){
            if (GlobalInventory.Gold41 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG41", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG41.SetActive(true);
                GlobalInventory.Gold41 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 42: every gold relic shows the same "Relic Found!" text; the revealed object is
        // what tells the slots apart on screen.
        if (RelicRoll == 42){
            if (GlobalInventory.Gold42 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG42", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG42.SetActive(true);
                GlobalInventory.Gold42 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 43){
            if (GlobalInventory.Gold43 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG43", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG43.SetActive(true);
                GlobalInventory.Gold43 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 44: six gold slots remain after this one before the walk crosses into silver at 51.
        if (RelicRoll == 44){
            if (GlobalInventory.Gold44 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG44", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG44.SetActive(true);
                GlobalInventory.Gold44 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 45){
            if (GlobalInventory.Gold45 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG45", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG45.SetActive(true);
                GlobalInventory.Gold45 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 46){
            if (GlobalInventory.Gold46 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG46", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG46.SetActive(true);
                GlobalInventory.Gold46 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 47){
            if (GlobalInventory.Gold47 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG47", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG47.SetActive(true);
                GlobalInventory.Gold47 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 48: with Gold1 to Gold47 owned, forty-seven increments lead here.
        if (RelicRoll == 48){
            if (GlobalInventory.Gold48 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG48", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG48.SetActive(true);
                GlobalInventory.Gold48 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 49)
        {
            if (GlobalInventory.Gold49 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG49", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG49.SetActive(true);
                GlobalInventory.Gold49 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 50, the last gold check: a grant here ends the walk at 50, so no silver block runs;
        // otherwise RelicRoll becomes 51 and silver slot 1 is tested next. A gold grant at any
        // slot likewise keeps every silver block from running in that pass.
        if (RelicRoll == 50){
            if (GlobalInventory.Gold50 == false)
            {
                PlayerPrefs.SetInt("SaveRelicG50", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalHealth.MaxHealth += 2;
                GlobalHealth.CurrentHealth += 2;
                GlobalStats.RelicLife += 2;
                RelicG50.SetActive(true);
                GlobalInventory.Gold50 = true;
            }
            else
            {
                // The bump from 50 to 51 is what carries the walk from gold into silver.
                RelicRoll++;
            }
        }

        // Silver Relics
    
        if (RelicRoll == 51){
            // Reached only when all fifty gold flags are true. Slot k here maps to Silver(k-50),
            // so RelicRoll 51 is Silver1.
            if (GlobalInventory.Silver1 == false)
            {
                // Silver keys use the "SaveRelicS" prefix with the silver number, not the slot
                // number: slot 51 writes "SaveRelicS1".
                PlayerPrefs.SetInt("SaveRelicS1", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                // Silver relics raise mana instead of health: MaxMana and CurrentMana each rise by
                // 2, so 30 of 40 mana becomes 32 of 42.
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                // RelicMana gains an integer 2 while the mana values above take the float literal
                // 2f; the three increases have the same size.
                GlobalStats.RelicMana += 2;
                RelicS1.SetActive(true);
                // Once this is set, a later walk that gets this far passes Silver1 and moves on to
                // slot 52.
                GlobalInventory.Silver1 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 52 is Silver2, reached only when every gold flag and Silver1 are owned, that is,
        // after 51 increments.
        if (RelicRoll == 52){
            if (GlobalInventory.Silver2 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS2", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS2.SetActive(true);
                GlobalInventory.Silver2 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 53 is Silver3; the mana gain is the same 2 however many silver relics were already
        // granted.
        if (RelicRoll == 53){
            if (GlobalInventory.Silver3 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS3", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS3.SetActive(true);
                GlobalInventory.Silver3 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 54){
            if (GlobalInventory.Silver4 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS4", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS4.SetActive(true);
                GlobalInventory.Silver4 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 55 is Silver5; the silver blocks repeat the gold pattern, with mana in place of
        // health and RelicMana in place of RelicLife.
        if (RelicRoll == 55){
            if (GlobalInventory.Silver5 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS5", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS5.SetActive(true);
                GlobalInventory.Silver5 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 56){
            if (GlobalInventory.Silver6 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS6", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS6.SetActive(true);
                GlobalInventory.Silver6 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 57 is Silver7. Like the gold blocks, these share no helper, so any change to what a
        // silver relic grants has to be repeated in all fifty.
        if (RelicRoll == 57){
            if (GlobalInventory.Silver7 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS7", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS7.SetActive(true);
                GlobalInventory.Silver7 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 58){
            if (GlobalInventory.Silver8 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS8", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS8.SetActive(true);
                GlobalInventory.Silver8 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 59 is Silver9; subtracting 50 from the slot number gives the silver number used in
        // the flag, key and object names.
        if (RelicRoll == 59)
        {
            if (GlobalInventory.Silver9 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS9", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS9.SetActive(true);
                GlobalInventory.Silver9 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 60){
            if (GlobalInventory.Silver10 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS10", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS10.SetActive(true);
                GlobalInventory.Silver10 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 61 is Silver11, so 60 owned slots lie before it: all fifty gold and ten silver.
        if (RelicRoll == 61){
            if (GlobalInventory.Silver11 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS11", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS11.SetActive(true);
                GlobalInventory.Silver11 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 62){
            if (GlobalInventory.Silver12 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS12", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS12.SetActive(true);
                GlobalInventory.Silver12 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 63 is Silver13: with every gold relic and Silver1 to Silver12 owned, 62 increments
        // lead here.
        if (RelicRoll == 63){
            if (GlobalInventory.Silver13 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS13", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS13.SetActive(true);
                GlobalInventory.Silver13 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 64){
            if (GlobalInventory.Silver14 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS14", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS14.SetActive(true);
                GlobalInventory.Silver14 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 65 is Silver15; if Silver15 is owned, the walk moves to 66, which is Silver16.
        if (RelicRoll == 65)
        {
            if (GlobalInventory.Silver15 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS15", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS15.SetActive(true);
                GlobalInventory.Silver15 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 66)
        {
            if (GlobalInventory.Silver16 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS16", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS16.SetActive(true);
                GlobalInventory.Silver16 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 67 is Silver17: a grant here shows RelicS17 and leaves RelicRoll at 67, so the
        // checks for 68 to 100 all fail.
        if (RelicRoll == 67){
            if (GlobalInventory.Silver17 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS17", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS17.SetActive(true);
                GlobalInventory.Silver17 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 68)
        {
            if (GlobalInventory.Silver18 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS18", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS18.SetActive(true);
                GlobalInventory.Silver18 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 69 is Silver19: a player at 50 of 60 mana leaves this grant at 52 of 62.
        if (RelicRoll == 69){
            if (GlobalInventory.Silver19 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS19", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS19.SetActive(true);
                GlobalInventory.Silver19 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 70){
            if (GlobalInventory.Silver20 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS20", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS20.SetActive(true);
                GlobalInventory.Silver20 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 71 is Silver21; each silver grant adds 2 to RelicMana, so all fifty together add
        // 100.
        if (RelicRoll == 71){
            if (GlobalInventory.Silver21 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS21", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS21.SetActive(true);
                GlobalInventory.Silver21 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 72){
            if (GlobalInventory.Silver22 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS22", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS22.SetActive(true);
                GlobalInventory.Silver22 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 73 is Silver23; the key written here is "SaveRelicS23", not "SaveRelicS73".
        if (RelicRoll == 73){
            if (GlobalInventory.Silver23 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS23", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS23.SetActive(true);
                GlobalInventory.Silver23 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 74){
            if (GlobalInventory.Silver24 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS24", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS24.SetActive(true);
                GlobalInventory.Silver24 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 75 is Silver25, halfway through the silver range.
        if (RelicRoll == 75){
            if (GlobalInventory.Silver25 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS25", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS25.SetActive(true);
                GlobalInventory.Silver25 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 76){
            if (GlobalInventory.Silver26 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS26", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS26.SetActive(true);
                GlobalInventory.Silver26 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 77 is Silver27; RelicS27 is switched on only when this is the slot granted.
        if (RelicRoll == 77){
            if (GlobalInventory.Silver27 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS27", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS27.SetActive(true);
                GlobalInventory.Silver27 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 78){
            if (GlobalInventory.Silver28 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS28", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS28.SetActive(true);
                GlobalInventory.Silver28 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 79 is Silver29; the inner test reads the flag directly, so anything that set
        // Silver29 elsewhere makes this slot be skipped.
        if (RelicRoll == 79)
        {
            if (GlobalInventory.Silver29 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS29", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS29.SetActive(true);
                GlobalInventory.Silver29 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 80)
        {
            if (GlobalInventory.Silver30 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS30", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS30.SetActive(true);
                GlobalInventory.Silver30 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 81 is Silver31: eighty owned slots precede it, fifty gold and thirty silver.
        if (RelicRoll == 81){
            if (GlobalInventory.Silver31 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS31", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS31.SetActive(true);
                GlobalInventory.Silver31 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 82)
        {
            if (GlobalInventory.Silver32 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS32", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS32.SetActive(true);
                GlobalInventory.Silver32 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 83 is Silver33; a grant here leaves RelicRoll at 83, and all seventeen later checks
        // fail.
        if (RelicRoll == 83)
        {
            if (GlobalInventory.Silver33 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS33", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS33.SetActive(true);
                GlobalInventory.Silver33 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 84){
            if (GlobalInventory.Silver34 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS34", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS34.SetActive(true);
                GlobalInventory.Silver34 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 85 is Silver35, fifteen slots before the end of the walk.
        if (RelicRoll == 85){
            if (GlobalInventory.Silver35 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS35", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS35.SetActive(true);
                GlobalInventory.Silver35 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 86){
            if (GlobalInventory.Silver36 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS36", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS36.SetActive(true);
                GlobalInventory.Silver36 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 87 is Silver37; the stat increases in this block happen at most once per opening,
        // since the block grants at most once.
        if (RelicRoll == 87){
            if (GlobalInventory.Silver37 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS37", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS37.SetActive(true);
                GlobalInventory.Silver37 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 88){
            if (GlobalInventory.Silver38 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS38", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS38.SetActive(true);
                GlobalInventory.Silver38 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 89 is Silver39; as with every slot, the flag is checked before anything changes, so
        // an owned Silver39 leaves mana untouched.
        if (RelicRoll == 89){
            if (GlobalInventory.Silver39 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS39", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS39.SetActive(true);
                GlobalInventory.Silver39 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 90){
            if (GlobalInventory.Silver40 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS40", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS40.SetActive(true);
                GlobalInventory.Silver40 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 91 is Silver41; nine silver slots remain after it.
        if (RelicRoll == 91){
            if (GlobalInventory.Silver41 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS41", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS41.SetActive(true);
                GlobalInventory.Silver41 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 92)
        {
            if (GlobalInventory.Silver42 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS42", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS42.SetActive(true);
                GlobalInventory.Silver42 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 93)
        {
            if (GlobalInventory.Silver43 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS43", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS43.SetActive(true);
                GlobalInventory.Silver43 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 94){
            if (GlobalInventory.Silver44 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS44", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS44.SetActive(true);
                GlobalInventory.Silver44 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 95 is Silver45: five silver slots remain after it before the DropSoul fallback.
        if (RelicRoll == 95){
            if (GlobalInventory.Silver45 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS45", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS45.SetActive(true);
                GlobalInventory.Silver45 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 96){
            if (GlobalInventory.Silver46 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS46", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS46.SetActive(true);
                GlobalInventory.Silver46 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 97 is Silver47; with 96 owned slots before it, a grant here makes 97 owned.
        if (RelicRoll == 97){
            if (GlobalInventory.Silver47 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS47", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS47.SetActive(true);
                GlobalInventory.Silver47 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        if (RelicRoll == 98)
        {
            if (GlobalInventory.Silver48 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS48", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS48.SetActive(true);
                GlobalInventory.Silver48 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 99 is Silver49; its else still increments, handing off to slot 100, the one block
        // without an increment.
        if (RelicRoll == 99){
            if (GlobalInventory.Silver49 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS49", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS49.SetActive(true);
                GlobalInventory.Silver49 = true;
            }
            else
            {
                RelicRoll++;
            }
        }
        // Slot 100 is Silver50 and the last check, reached only when the other 99 flags are all
        // true.
        if (RelicRoll == 100){
            if (GlobalInventory.Silver50 == false)
            {
                PlayerPrefs.SetInt("SaveRelicS50", 1);
                ActionDisplay.SetActive(true);
                ActionText.text = "Relic Found!";
                GlobalMana.MaxMana += 2f;
                GlobalMana.CurrentMana += 2f;
                GlobalStats.RelicMana += 2;
                RelicS50.SetActive(true);
                GlobalInventory.Silver50 = true;
            }
            else
            {
                // With every relic owned, a DropSoul copy is spawned at itemSpawnPoint instead. On
                // this path no "Relic Found!" text, stat change or PlayerPrefs key is written,
                // ActionDisplay stays hidden, and RelicRoll stays at 100.
                Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);
            }
        }
        // Set after the walk in every outcome, including the DropSoul path.
        SOFTSAVE.DoSoftSave = true;
        // Writes the SaveRelic key set by the grant, along with any other pending PlayerPrefs
        // changes, to storage; on the DropSoul path there is no new relic key to write.
        PlayerPrefs.Save();
        // The only yield in the coroutine: everything above runs in the frame of the press, and
        // the result stays on screen for five seconds of scaled game time.
        yield return new WaitForSeconds(5);
        // Hides the message; if the player already left the trigger, OnTriggerExit hid it earlier
        // and this has no further effect.
        ActionDisplay.SetActive(false);
        // With RelicChest switched off at opening, hiding the open model leaves no chest model
        // visible, and activatedChest keeps the prompt from returning.
        RelicOpen.SetActive(false);
    }
}
