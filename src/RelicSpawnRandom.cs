/*
 * Runs a chest that can be opened once: on the player's action input it rolls a number from 1 to
 * 100, then either grants one of 100 relics or spawns a DropSoul object when the relic for that
 * number is already owned. The trigger callbacks set the activate flag and show a prompt while a
 * collider tagged PlayerArea is inside the chest's trigger. Action checks that flag, and that
 * RelicRoll is still 0, before it starts the RollForRelic coroutine. Rolls 1 to 50 map to the
 * GlobalInventory Gold flags and raise health; rolls 51 to 100 map to the Silver flags and raise
 * mana. A granted relic is stored under a PlayerPrefs key, its scene object is shown and its
 * static inventory flag is set. A soft save is then requested, PlayerPrefs are flushed, and the
 * open chest is hidden five seconds later.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.InputSystem;

public class RelicSpawnRandom : MonoBehaviour
{
	/// <summary>
	/// Shown together with ActionDisplay while the player can open the chest. It is hidden on
	/// trigger exit and again when the chest is opened.
	/// </summary>
	public GameObject ExtraCross;
	/// <summary>
	/// Prompt panel that hosts ActionText. It shows "Open Chest" while the player is in range and
	/// "Relic Found!" after a new relic is granted. It is switched off five seconds after any
	/// opening, and also whenever the PlayerArea collider leaves the trigger.
	/// </summary>
	public GameObject ActionDisplay;
	/// <summary>
	/// Text inside ActionDisplay. OnTriggerStay rewrites it on every physics step while the player
	/// stays in range, and the grant blocks in RollForRelic overwrite it once.
	/// </summary>
	public TMP_Text ActionText;
	/// <summary>
	/// Played once per opening, right after the chest models are swapped, whether the roll grants a
	/// relic or spawns a DropSoul.
	/// </summary>
	public AudioSource OpenChest;
	/// <summary>
	/// True while a PlayerArea collider has stayed in the trigger of a chest that was not yet
	/// opened. OnTriggerExit clears it. Action requires it, so input presses from outside the
	/// trigger do nothing.
	/// </summary>
	bool activate;
	/// <summary>
	/// Input wrapper built in Awake. OnEnable and OnDisable turn it on and off, so the chest
	/// ignores input while this component is disabled.
	/// </summary>
	private PlayerInputActions obj_PlayerInputActions;
	/// <summary>
	/// Supplies both the position and the rotation for every DropSoul instance, so a duplicate roll
	/// always spawns at the same place.
	/// </summary>
	public Transform itemSpawnPoint;
	/// <summary>
	/// Instantiated when the rolled relic is already owned. For a given roll only one duplicate
	/// check can match, so at most one copy appears per opening.
	/// </summary>
	public GameObject DropSoul;
	/// <summary>
	/// Closed-chest model. It is deactivated at the start of RollForRelic and never reactivated
	/// here.
	/// </summary>
	public GameObject RelicChest;
	/// <summary>
	/// Open-chest model. It is activated together with hiding RelicChest, then deactivated after
	/// the five-second wait, which leaves neither model visible.
	/// </summary>
	public GameObject RelicOpen;
	/// <summary>
	/// 0 means the chest has not been opened yet. RollForRelic sets it to a value from 1 to 100,
	/// and nothing in this class sets it back to 0, so each instance opens at most once. The field
	/// is public: a nonzero value set in the Inspector would block opening entirely.
	/// </summary>
	public int RelicRoll = 0;
	/// <summary>
	/// Set in Action just before the roll starts. From then on OnTriggerStay no longer shows the
	/// prompt or sets activate, so "Open Chest" does not come back after opening.
	/// </summary>
	bool activatedChest;
	/// <summary>
	/// RelicG1 through RelicG50 are scene objects, one per Gold relic, activated when that relic is
	/// granted. The number in the name equals the roll: a roll of 21 activates RelicG21.
	/// </summary>
	public GameObject RelicG1;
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
	public GameObject RelicG50;

	/// <summary>
	/// RelicS1 through RelicS50 are scene objects, one per Silver relic. The number is the roll
	/// minus 50: a roll of 72 activates RelicS22.
	/// </summary>
	public GameObject RelicS1;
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
	public GameObject RelicS50;

	/// <summary>
	/// Builds the input wrapper here because Unity calls Awake before OnEnable on an active object,
	/// so obj_PlayerInputActions is already set when OnEnable enables it.
	/// </summary>
	void Awake()
	{
		obj_PlayerInputActions = new PlayerInputActions();
		// Enables only the Actions map, while OnEnable enables the whole wrapper. Either one is
		// enough for the Action binding to fire.
		obj_PlayerInputActions.Actions.Enable();
		// Every performed event of the Action binding calls Action. The gating happens in Action,
		// so presses far from the chest or after it has been opened are dropped there rather than
		// here.
		obj_PlayerInputActions.Actions.Action.performed += ctx => Action();
	}

	void OnEnable()
	{
		// Enables every action map in the wrapper each time the component is enabled, so a chest
		// re-enabled after being disabled listens for input again.
		obj_PlayerInputActions.Enable();
	}

	private void OnDisable()
	{
		// Disables the wrapper so that no performed events reach Action while this component is
		// inactive.
		obj_PlayerInputActions.Disable();
	}
	/// <summary>
	/// Starts the roll only when the player is in range and the chest is unopened. StartCoroutine
	/// runs RollForRelic synchronously up to its first yield, so RelicRoll is already between 1 and
	/// 100 when this returns. A second press, even in the same frame, fails the RelicRoll == 0
	/// test.
	/// </summary>
	void Action()
	{
		if (activate == true && RelicRoll == 0)
		{
				// Set before the coroutine starts, so the next OnTriggerStay call already skips
				// the prompt. activate itself stays true until exit, but the RelicRoll check keeps
				// further presses from doing anything.
				activatedChest = true;
				StartCoroutine(RollForRelic());
		}
	}
					
	/// <summary>
	/// Unity calls this on every physics step while another collider overlaps the trigger, so the
	/// prompt is re-shown and the text rewritten repeatedly. Only PlayerArea-tagged colliders
	/// count, and only until the chest is opened.
	/// </summary>
	private void OnTriggerStay(Collider other) {
		// The tag comparison filters out every other collider. Once activatedChest is true this
		// branch never runs again for this instance.
		if (other.gameObject.tag == "PlayerArea" && activatedChest == false ) {
			ExtraCross.SetActive(true);
			ActionDisplay.SetActive(true);
			ActionText.text = "Open Chest";
			activate = true;

		}
		
	}
	/// <summary>
	/// Hides the prompt and clears activate whenever the PlayerArea collider leaves, without
	/// checking activatedChest. If the player walks away during the five-second wait, the "Relic
	/// Found!" panel disappears early.
	/// </summary>
	private void OnTriggerExit(Collider other) {
		// Same tag filter as OnTriggerStay, so other colliders leaving the trigger do not touch
		// the prompt.
		if (other.gameObject.tag == "PlayerArea") {
			ExtraCross.SetActive(false);
			ActionDisplay.SetActive(false);
			activate = false;
		}
		
}

	/// <summary>
	/// Rolls once, then runs a duplicate pass followed by a grant pass. For any roll, exactly one
	/// first-pass condition and exactly one second-pass condition test the roll, and they check the
	/// same inventory flag with opposite values. With no yield between the passes, each opening
	/// either spawns one DropSoul or grants one relic, never both and never neither. The coroutine
	/// then saves and waits five seconds before hiding the open chest.
	/// </summary>
	private IEnumerator RollForRelic()
	{
		// Hides the prompt first, because the roll may end on the DropSoul path, which never
		// writes new text.
		ExtraCross.SetActive(false);
		ActionDisplay.SetActive(false);
		// The integer overload of Random.Range excludes its upper bound, so this returns 1 to 100,
		// each with a 1 in 100 chance. It can never return 0, which is what closes the RelicRoll
		// == 0 gate in Action.
		RelicRoll = Random.Range(1, 101);
		// Swaps the closed model for the open one. RelicChest is never turned back on here.
		RelicChest.SetActive(false);
		RelicOpen.SetActive(true);
		// Played on every opening, before the outcome is known.
		OpenChest.Play();


		// The duplicate pass runs before the grant pass on purpose. A grant sets its flag to true,
		// so if this check came after it, a newly found relic would also spawn a DropSoul. Here a
		// roll of 1 with Gold1 already true spawns one DropSoul, and the later Gold1 grant check
		// then fails.
		if (GlobalInventory.Gold1 == true && RelicRoll == 1)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		// A roll of 2 checks Gold2. Each Gold check in this pass pairs roll n with GoldN, so only
		// the single flag matching the roll is ever read.
		if (GlobalInventory.Gold2 == true && RelicRoll == 2)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold3 == true && RelicRoll == 3)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold4 == true && RelicRoll == 4)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold5 == true && RelicRoll == 5)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold6 == true && RelicRoll == 6)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold7 == true && RelicRoll == 7)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold8 == true && RelicRoll == 8)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold9 == true && RelicRoll == 9)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		// Example: a roll of 10 with Gold10 already owned spawns a DropSoul at itemSpawnPoint. The
		// Gold10 grant block later skips, so health is unchanged.
		if (GlobalInventory.Gold10 == true && RelicRoll == 10)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold11 == true && RelicRoll == 11)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold12 == true && RelicRoll == 12)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold13 == true && RelicRoll == 13)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold14 == true && RelicRoll == 14)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold15 == true && RelicRoll == 15)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold16 == true && RelicRoll == 16)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold17 == true && RelicRoll == 17)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold18 == true && RelicRoll == 18)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold19 == true && RelicRoll == 19)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold20 == true && RelicRoll == 20)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold21 == true && RelicRoll == 21)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold22 == true && RelicRoll == 22)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold23 == true && RelicRoll == 23)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold24 == true && RelicRoll == 24)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		// Rolls 1 to 50 together have a 50 in 100 chance, and they all fall in the Gold checks. A
		// roll of 25 can only match this check and the Gold25 grant block.
		if (GlobalInventory.Gold25 == true && RelicRoll == 25)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold26 == true && RelicRoll == 26)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold27 == true && RelicRoll == 27)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold28 == true && RelicRoll == 28)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold29 == true && RelicRoll == 29)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold30 == true && RelicRoll == 30)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold31 == true && RelicRoll == 31)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold32 == true && RelicRoll == 32)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold33 == true && RelicRoll == 33)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold34 == true && RelicRoll == 34)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold35 == true && RelicRoll == 35)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold36 == true && RelicRoll == 36)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold37 == true && RelicRoll == 37)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold38 == true && RelicRoll == 38)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold39 == true && RelicRoll == 39)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold40 == true && RelicRoll == 40)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold41 == true && RelicRoll == 41)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold42 == true && RelicRoll == 42)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold43 == true && RelicRoll == 43)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold44 == true && RelicRoll == 44)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold45 == true && RelicRoll == 45)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold46 == true && RelicRoll == 46)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold47 == true && RelicRoll == 47)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold48 == true && RelicRoll == 48)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Gold49 == true && RelicRoll == 49)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		// Last Gold duplicate check. A roll of 50 is the highest value that maps to a Gold flag.
		if (GlobalInventory.Gold50 == true && RelicRoll == 50)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}

		// From here on, Silver index = roll minus 50: roll 51 checks Silver1, and so on up to roll
		// 100, which checks Silver50. As on the Gold side, an owned Silver relic only yields a
		// DropSoul.
		if (GlobalInventory.Silver1 == true && RelicRoll == 51)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver2 == true && RelicRoll == 52)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver3 == true && RelicRoll == 53)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver4 == true && RelicRoll == 54)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver5 == true && RelicRoll == 55)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver6 == true && RelicRoll == 56)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver7 == true && RelicRoll == 57)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver8 == true && RelicRoll == 58)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver9 == true && RelicRoll == 59)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		// Example: a roll of 60 checks Silver10 (60 minus 50). If Silver10 is true, one DropSoul
		// is spawned and the Silver10 grant is skipped.
		if (GlobalInventory.Silver10 == true && RelicRoll == 60)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver11 == true && RelicRoll == 61)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver12 == true && RelicRoll == 62)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver13 == true && RelicRoll == 63)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver14 == true && RelicRoll == 64)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver15 == true && RelicRoll == 65)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver16 == true && RelicRoll == 66)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver17 == true && RelicRoll == 67)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver18 == true && RelicRoll == 68)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver19 == true && RelicRoll == 69)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver20 == true && RelicRoll == 70)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver21 == true && RelicRoll == 71)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver22 == true && RelicRoll == 72)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		// Example: a roll of 73 checks Silver23. Owning it means DropSoul; not owning it means the
		// grant pass below gives the relic.
		if (GlobalInventory.Silver23 == true && RelicRoll == 73)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver24 == true && RelicRoll == 74)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver25 == true && RelicRoll == 75)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver26 == true && RelicRoll == 76)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver27 == true && RelicRoll == 77)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver28 == true && RelicRoll == 78)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver29 == true && RelicRoll == 79)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver30 == true && RelicRoll == 80)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver31 == true && RelicRoll == 81)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver32 == true && RelicRoll == 82)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver33 == true && RelicRoll == 83)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver34 == true && RelicRoll == 84)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver35 == true && RelicRoll == 85)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver36 == true && RelicRoll == 86)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver37 == true && RelicRoll == 87)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver38 == true && RelicRoll == 88)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver39 == true && RelicRoll == 89)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver40 == true && RelicRoll == 90)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver41 == true && RelicRoll == 91)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver42 == true && RelicRoll == 92)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver43 == true && RelicRoll == 93)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver44 == true && RelicRoll == 94)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver45 == true && RelicRoll == 95)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver46 == true && RelicRoll == 96)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver47 == true && RelicRoll == 97)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver48 == true && RelicRoll == 98)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		if (GlobalInventory.Silver49 == true && RelicRoll == 99)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
		// Last duplicate check. Roll 100 is the top of the range and maps to Silver50.
		if (GlobalInventory.Silver50 == true && RelicRoll == 100)
			{Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);}
	


		// Grant pass for Gold relics. A block runs only when the rolled relic is not yet owned. It
		// saves the relic, shows "Relic Found!", raises health capacity by 2, reveals the relic's
		// scene object and marks it owned in GlobalInventory. Every Gold block below repeats these
		// steps for its own index.
		if (GlobalInventory.Gold1 == false && RelicRoll == 1)
		{		
		// Stores 1 under SaveRelicG1. PlayerPrefs.Save at the end of the coroutine writes it to
		// disk along with the rest.
		PlayerPrefs.SetInt("SaveRelicG1", 1);
		// Re-shows the panel that was hidden at the start of the coroutine. It stays up for the
		// five-second wait unless the player leaves the trigger.
		ActionDisplay.SetActive(true);
		// Replaces the "Open Chest" text. OnTriggerStay no longer rewrites it, because
		// activatedChest is already true.
		ActionText.text = "Relic Found!";	
		// The maximum and current health both rise by 2, so the new capacity arrives already
		// filled. Example: 10 max and 7 current become 12 and 9. No clamp is applied here.
		GlobalHealth.MaxHealth += 2;
		GlobalHealth.CurrentHealth += 2;
		// RelicLife grows by the same 2, so it always equals 2 times the number of Gold relics
		// granted through this class.
		GlobalStats.RelicLife += 2;
		// Shows the scene object for the relic just won, whose number matches the roll.
		RelicG1.SetActive(true);
		// Setting the flag last is safe: the duplicate pass for this roll has already run, and no
		// other grant block tests Gold1.
		GlobalInventory.Gold1 = true;
		}

		// Same steps for a roll of 2 and Gold2. The key written is SaveRelicG2, and health
		// capacity again rises by 2.
		if (GlobalInventory.Gold2 == false && RelicRoll == 2)
		{		
		PlayerPrefs.SetInt("SaveRelicG2", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";	
		GlobalHealth.MaxHealth += 2;
		GlobalHealth.CurrentHealth += 2;
		GlobalStats.RelicLife += 2;
		RelicG2.SetActive(true);
		GlobalInventory.Gold2 = true;
		}

		if (GlobalInventory.Gold3 == false && RelicRoll == 3)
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

		if (GlobalInventory.Gold4 == false && RelicRoll == 4)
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

		if (GlobalInventory.Gold5 == false && RelicRoll == 5)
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
		// Roll 6 grants Gold6. Example: a player with 20 max health and 15 current ends with 22
		// and 17, and RelicG6 becomes visible.
		if (GlobalInventory.Gold6 == false && RelicRoll == 6)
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

		if (GlobalInventory.Gold7 == false && RelicRoll == 7)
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
		if (GlobalInventory.Gold8 == false && RelicRoll == 8)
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
		if (GlobalInventory.Gold9 == false && RelicRoll == 9)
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

		// Roll 10 grants Gold10 when unowned. This block and the Gold10 duplicate check can never
		// both run in one opening.
		if (GlobalInventory.Gold10 == false && RelicRoll == 10)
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

		if (GlobalInventory.Gold11 == false && RelicRoll == 11)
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

		if (GlobalInventory.Gold12 == false && RelicRoll == 12)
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
		if (GlobalInventory.Gold13 == false && RelicRoll == 13)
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
		if (GlobalInventory.Gold14 == false && RelicRoll == 14)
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
		if (GlobalInventory.Gold15 == false && RelicRoll == 15)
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
		if (GlobalInventory.Gold16 == false && RelicRoll == 16)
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
		if (GlobalInventory.Gold17 == false && RelicRoll == 17)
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
		if (GlobalInventory.Gold18 == false && RelicRoll == 18)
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
		if (GlobalInventory.Gold19 == false && RelicRoll == 19)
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
		// Roll 20 grants Gold20, storing SaveRelicG20 = 1 and adding 2 to RelicLife. After 20 Gold
		// relics, RelicLife would read 40 if it started at 0.
		if (GlobalInventory.Gold20 == false && RelicRoll == 20)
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
		if (GlobalInventory.Gold21 == false && RelicRoll == 21)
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
		if (GlobalInventory.Gold22 == false && RelicRoll == 22)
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
		if (GlobalInventory.Gold23 == false && RelicRoll == 23)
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
		if (GlobalInventory.Gold24 == false && RelicRoll == 24)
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
		if (GlobalInventory.Gold25 == false && RelicRoll == 25)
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
		if (GlobalInventory.Gold26 == false && RelicRoll == 26)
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
		if (GlobalInventory.Gold27 == false && RelicRoll == 27)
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
		if (GlobalInventory.Gold28 == false && RelicRoll == 28)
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
		if (GlobalInventory.Gold29 == false && RelicRoll == 29)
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
		// Roll 30 grants Gold30. Because the flag is checked first, a second roll of 30 on another
		// chest takes the DropSoul path instead.
		if (GlobalInventory.Gold30 == false && RelicRoll == 30)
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
		if (GlobalInventory.Gold31 == false && RelicRoll == 31)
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
		if (GlobalInventory.Gold32 == false && RelicRoll == 32)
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
		if (GlobalInventory.Gold33 == false && RelicRoll == 33)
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
		if (GlobalInventory.Gold34 == false && RelicRoll == 34)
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
		if (GlobalInventory.Gold35 == false && RelicRoll == 35)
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
		if (GlobalInventory.Gold36 == false && RelicRoll == 36)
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
		if (GlobalInventory.Gold37 == false && RelicRoll == 37)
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
		if (GlobalInventory.Gold38 == false && RelicRoll == 38)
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
		if (GlobalInventory.Gold39 == false && RelicRoll == 39)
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
		// Roll 40 grants Gold40, with the same +2 to MaxHealth, CurrentHealth and RelicLife as
		// every Gold block.
		if (GlobalInventory.Gold40 == false && RelicRoll == 40)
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
		if (GlobalInventory.Gold41 == false && RelicRoll == 41)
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
		if (GlobalInventory.Gold42 == false && RelicRoll == 42)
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
		if (GlobalInventory.Gold43 == false && RelicRoll == 43)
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
		if (GlobalInventory.Gold44 == false && RelicRoll == 44)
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
		if (GlobalInventory.Gold45 == false && RelicRoll == 45)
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
		if (GlobalInventory.Gold46 == false && RelicRoll == 46)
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
		if (GlobalInventory.Gold47 == false && RelicRoll == 47)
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
		if (GlobalInventory.Gold48 == false && RelicRoll == 48)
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
		if (GlobalInventory.Gold49 == false && RelicRoll == 49)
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
		// Last Gold grant: roll 50 writes SaveRelicG50 and shows RelicG50. Collecting all 50 Gold
		// relics adds 100 to MaxHealth in total.
		if (GlobalInventory.Gold50 == false && RelicRoll == 50)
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




		// Grant pass for Silver relics. Each block mirrors the Gold steps but raises mana instead
		// of health. A roll of 51 grants Silver1, and the PlayerPrefs key uses the Silver index,
		// not the roll.
		if (GlobalInventory.Silver1 == false && RelicRoll == 51)
		{
		// The key is SaveRelicS1 even though the roll was 51, so the saved key number is always
		// the roll minus 50.
		PlayerPrefs.SetInt("SaveRelicS1", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		// Maximum and current mana both rise by 2. Example: 8 max and 3 current become 10 and 5.
		// No clamp is applied here.
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		// RelicMana tracks the mana added by relics: 2 for each Silver relic granted here.
		GlobalStats.RelicMana += 2;
		// Reveals RelicS1. Silver objects are indexed by roll minus 50, like the inventory flags.
		RelicS1.SetActive(true);
		// Marks Silver1 owned, so a later roll of 51 on another chest spawns a DropSoul instead.
		GlobalInventory.Silver1 = true;	
		}
		if (GlobalInventory.Silver2 == false && RelicRoll == 52)
		{
		PlayerPrefs.SetInt("SaveRelicS2", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS2.SetActive(true);
		GlobalInventory.Silver2 = true;	
		}
		if (GlobalInventory.Silver3 == false && RelicRoll == 53)
		{
		PlayerPrefs.SetInt("SaveRelicS3", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS3.SetActive(true);
		GlobalInventory.Silver3 = true;	
		}
		if (GlobalInventory.Silver4 == false && RelicRoll == 54)
		{
		PlayerPrefs.SetInt("SaveRelicS4", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS4.SetActive(true);
		GlobalInventory.Silver4 = true;	
		}
		if (GlobalInventory.Silver5 == false && RelicRoll == 55)
		{
		PlayerPrefs.SetInt("SaveRelicS5", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS5.SetActive(true);
		GlobalInventory.Silver5 = true;	
		}
		if (GlobalInventory.Silver6 == false && RelicRoll == 56)
		{
		PlayerPrefs.SetInt("SaveRelicS6", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS6.SetActive(true);
		GlobalInventory.Silver6 = true;	
		}
		if (GlobalInventory.Silver7 == false && RelicRoll == 57)
		{
		PlayerPrefs.SetInt("SaveRelicS7", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS7.SetActive(true);
		GlobalInventory.Silver7 = true;	
		}
		if (GlobalInventory.Silver8 == false && RelicRoll == 58)
		{
		PlayerPrefs.SetInt("SaveRelicS8", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS8.SetActive(true);
		GlobalInventory.Silver8 = true;	
		}
		if (GlobalInventory.Silver9 == false && RelicRoll == 59)
		{
		PlayerPrefs.SetInt("SaveRelicS9", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS9.SetActive(true);
		GlobalInventory.Silver9 = true;	
		}
		// Roll 60 grants Silver10, writing SaveRelicS10 and showing RelicS10.
		if (GlobalInventory.Silver10 == false && RelicRoll == 60)
		{
		PlayerPrefs.SetInt("SaveRelicS10", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS10.SetActive(true);
		GlobalInventory.Silver10 = true;	
		}
		if (GlobalInventory.Silver11 == false && RelicRoll == 61)
		{
		PlayerPrefs.SetInt("SaveRelicS11", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS11.SetActive(true);
		GlobalInventory.Silver11 = true;	
		}
		if (GlobalInventory.Silver12 == false && RelicRoll == 62)
		{
		PlayerPrefs.SetInt("SaveRelicS12", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS12.SetActive(true);
		GlobalInventory.Silver12 = true;	
		}
		if (GlobalInventory.Silver13 == false && RelicRoll == 63)
		{
		PlayerPrefs.SetInt("SaveRelicS13", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS13.SetActive(true);
		GlobalInventory.Silver13 = true;	
		}
		if (GlobalInventory.Silver14 == false && RelicRoll == 64)
		{
		PlayerPrefs.SetInt("SaveRelicS14", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS14.SetActive(true);
		GlobalInventory.Silver14 = true;	
		}
		if (GlobalInventory.Silver15 == false && RelicRoll == 65)
		{
		PlayerPrefs.SetInt("SaveRelicS15", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS15.SetActive(true);
		GlobalInventory.Silver15 = true;	
		}
		if (GlobalInventory.Silver16 == false && RelicRoll == 66)
		{
		PlayerPrefs.SetInt("SaveRelicS16", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS16.SetActive(true);
		GlobalInventory.Silver16 = true;	
		}
		if (GlobalInventory.Silver17 == false && RelicRoll == 67)
		{
		PlayerPrefs.SetInt("SaveRelicS17", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS17.SetActive(true);
		GlobalInventory.Silver17 = true;	
		}
		if (GlobalInventory.Silver18 == false && RelicRoll == 68)
		{
		PlayerPrefs.SetInt("SaveRelicS18", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS18.SetActive(true);
		GlobalInventory.Silver18 = true;	
		}
		if (GlobalInventory.Silver19 == false && RelicRoll == 69)
		{
		PlayerPrefs.SetInt("SaveRelicS19", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS19.SetActive(true);
		GlobalInventory.Silver19 = true;	
		}
		if (GlobalInventory.Silver20 == false && RelicRoll == 70)
		{
		PlayerPrefs.SetInt("SaveRelicS20", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS20.SetActive(true);
		GlobalInventory.Silver20 = true;	
		}
		if (GlobalInventory.Silver21 == false && RelicRoll == 71)
		{
		PlayerPrefs.SetInt("SaveRelicS21", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS21.SetActive(true);
		GlobalInventory.Silver21 = true;	
		}
		if (GlobalInventory.Silver22 == false && RelicRoll == 72)
		{
		PlayerPrefs.SetInt("SaveRelicS22", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS22.SetActive(true);
		GlobalInventory.Silver22 = true;	
		}
		// Worked case: a roll of 73 with Silver23 unowned stores SaveRelicS23 = 1, adds 2 to
		// MaxMana, CurrentMana and RelicMana, shows RelicS23 and sets Silver23.
		if (GlobalInventory.Silver23 == false && RelicRoll == 73)
		{
		PlayerPrefs.SetInt("SaveRelicS23", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS23.SetActive(true);
		GlobalInventory.Silver23 = true;	
		}
		if (GlobalInventory.Silver24 == false && RelicRoll == 74)
		{
		PlayerPrefs.SetInt("SaveRelicS24", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS24.SetActive(true);
		GlobalInventory.Silver24 = true;	
		}
		if (GlobalInventory.Silver25 == false && RelicRoll == 75)
		{
		PlayerPrefs.SetInt("SaveRelicS25", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS25.SetActive(true);
		GlobalInventory.Silver25 = true;	
		}
		if (GlobalInventory.Silver26 == false && RelicRoll == 76)
		{
		PlayerPrefs.SetInt("SaveRelicS26", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS26.SetActive(true);
		GlobalInventory.Silver26 = true;	
		}
		if (GlobalInventory.Silver27 == false && RelicRoll == 77)
		{
		PlayerPrefs.SetInt("SaveRelicS27", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS27.SetActive(true);
		GlobalInventory.Silver27 = true;	
		}
		if (GlobalInventory.Silver28 == false && RelicRoll == 78)
		{
		PlayerPrefs.SetInt("SaveRelicS28", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS28.SetActive(true);
		GlobalInventory.Silver28 = true;	
		}
		if (GlobalInventory.Silver29 == false && RelicRoll == 79)
		{
		PlayerPrefs.SetInt("SaveRelicS29", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS29.SetActive(true);
		GlobalInventory.Silver29 = true;	
		}
		if (GlobalInventory.Silver30 == false && RelicRoll == 80)
		{
		PlayerPrefs.SetInt("SaveRelicS30", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS30.SetActive(true);
		GlobalInventory.Silver30 = true;	
		}
		if (GlobalInventory.Silver31 == false && RelicRoll == 81)
		{
		PlayerPrefs.SetInt("SaveRelicS31", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS31.SetActive(true);
		GlobalInventory.Silver31 = true;	
		}
		if (GlobalInventory.Silver32 == false && RelicRoll == 82)
		{
		PlayerPrefs.SetInt("SaveRelicS32", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS32.SetActive(true);
		GlobalInventory.Silver32 = true;	
		}
		if (GlobalInventory.Silver33 == false && RelicRoll == 83)
		{
		PlayerPrefs.SetInt("SaveRelicS33", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS33.SetActive(true);
		GlobalInventory.Silver33 = true;	
		}
		if (GlobalInventory.Silver34 == false && RelicRoll == 84)
		{
		PlayerPrefs.SetInt("SaveRelicS34", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS34.SetActive(true);
		GlobalInventory.Silver34 = true;	
		}
		if (GlobalInventory.Silver35 == false && RelicRoll == 85)
		{
		PlayerPrefs.SetInt("SaveRelicS35", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS35.SetActive(true);
		GlobalInventory.Silver35 = true;	
		}
		if (GlobalInventory.Silver36 == false && RelicRoll == 86)
		{
		PlayerPrefs.SetInt("SaveRelicS36", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS36.SetActive(true);
		GlobalInventory.Silver36 = true;	
		}
		if (GlobalInventory.Silver37 == false && RelicRoll == 87)
		{
		PlayerPrefs.SetInt("SaveRelicS37", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS37.SetActive(true);
		GlobalInventory.Silver37 = true;	
		}
		if (GlobalInventory.Silver38 == false && RelicRoll == 88)
		{
		PlayerPrefs.SetInt("SaveRelicS38", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS38.SetActive(true);
		GlobalInventory.Silver38 = true;	
		}
		if (GlobalInventory.Silver39 == false && RelicRoll == 89)
		{
		PlayerPrefs.SetInt("SaveRelicS39", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS39.SetActive(true);
		GlobalInventory.Silver39 = true;	
		}
		// Roll 90 grants Silver40. Like every grant block, it leaves the ActionDisplay text at
		// "Relic Found!" until the panel is hidden.
		if (GlobalInventory.Silver40 == false && RelicRoll == 90)
		{
		PlayerPrefs.SetInt("SaveRelicS40", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS40.SetActive(true);
		GlobalInventory.Silver40 = true;	
		}
		if (GlobalInventory.Silver41 == false && RelicRoll == 91)
		{
		PlayerPrefs.SetInt("SaveRelicS41", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS41.SetActive(true);
		GlobalInventory.Silver41 = true;	
		}
		if (GlobalInventory.Silver42 == false && RelicRoll == 92)
		{
		PlayerPrefs.SetInt("SaveRelicS42", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS42.SetActive(true);
		GlobalInventory.Silver42 = true;	
		}
		if (GlobalInventory.Silver43 == false && RelicRoll == 93)
		{
		PlayerPrefs.SetInt("SaveRelicS43", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS43.SetActive(true);
		GlobalInventory.Silver43 = true;	
		}
		if (GlobalInventory.Silver44 == false && RelicRoll == 94)
		{
		PlayerPrefs.SetInt("SaveRelicS44", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS44.SetActive(true);
		GlobalInventory.Silver44 = true;	
		}
		if (GlobalInventory.Silver45 == false && RelicRoll == 95)
		{
		PlayerPrefs.SetInt("SaveRelicS45", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS45.SetActive(true);
		GlobalInventory.Silver45 = true;	
		}
		if (GlobalInventory.Silver46 == false && RelicRoll == 96)
		{
		PlayerPrefs.SetInt("SaveRelicS46", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS46.SetActive(true);
		GlobalInventory.Silver46 = true;	
		}
		if (GlobalInventory.Silver47 == false && RelicRoll == 97)
		{
		PlayerPrefs.SetInt("SaveRelicS47", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS47.SetActive(true);
		GlobalInventory.Silver47 = true;	
		}
		if (GlobalInventory.Silver48 == false && RelicRoll == 98)
		{
		PlayerPrefs.SetInt("SaveRelicS48", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS48.SetActive(true);
		GlobalInventory.Silver48 = true;	
		}
		if (GlobalInventory.Silver49 == false && RelicRoll == 99)
		{
		PlayerPrefs.SetInt("SaveRelicS49", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS49.SetActive(true);
		GlobalInventory.Silver49 = true;	
		}
		// Last Silver grant, for the highest possible roll of 100. Collecting all 50 Silver relics
		// adds 100 to MaxMana in total.
		if (GlobalInventory.Silver50 == false && RelicRoll == 100)
		{
		PlayerPrefs.SetInt("SaveRelicS50", 1);
		ActionDisplay.SetActive(true);
		ActionText.text = "Relic Found!";
		GlobalMana.MaxMana += 2;
		GlobalMana.CurrentMana += 2;
		GlobalStats.RelicMana += 2;
		RelicS50.SetActive(true);
		GlobalInventory.Silver50 = true;
		}

		// Raises a static soft-save flag on both outcomes, after the inventory and stat changes
		// are done. This class only ever sets it to true.
		SOFTSAVE.DoSoftSave = true;
		// Flushes every pending PlayerPrefs key to storage, including the relic key written above.
		// It runs on the DropSoul path too, where no new key was set.
		PlayerPrefs.Save();
		// WaitForSeconds counts scaled game time, so the open chest and any "Relic Found!" panel
		// stay up for five seconds of game time.
		yield return new WaitForSeconds(5);
		// Hides the panel whatever it shows at this point. On the DropSoul path it was already
		// hidden at the start.
		ActionDisplay.SetActive(false);
		// After this, neither RelicChest nor RelicOpen is active, and RelicRoll stays nonzero, so
		// the chest cannot be seen or opened again.
		RelicOpen.SetActive(false);
	}
}
