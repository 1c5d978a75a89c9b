using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using EFPController;
using TMPro;

// PlayerPrefs - Save Difficulty Setting
// SaveDifficultyLvl

public class CharacterSelect : MonoBehaviour
{
	/// <summary>
	/// Start sets the player and camera fields by tag, so any value assigned in the Inspector is
	/// replaced.
	/// </summary>
	public GameObject ThePlayer;
	public GameObject ThePlayerCam;
	public GameObject IntroCamera;

	// Character Select
	public GameObject CCcanvas;
	public GameObject PlayCanvas;

	// Disable objects for selecting characters
	public GameObject IGHerwig;
	public GameObject IGBalthor;
	public GameObject IGAnamus;
	public GameObject IGAldren;
	public GameObject IGTobias;
	public GameObject IGDahkil;
	public GameObject IGMysana;
	public GameObject IGKortakosh;
	public GameObject IGDalrevio;
	public GameObject CCbuttons;

    public GameObject TutorialManager;
    public GameObject TutorialButton;


	// Character Select Sounds
	public AudioSource ButtonClick;
	public AudioSource Challenge0;
	public AudioSource Challenge1;
	public AudioSource Challenge2;
	public AudioSource Challenge3;
	public GameObject EventSystemCC;
	public GameObject EventSystemMain;

	// Character Unlock stuff
	public Button CharButton2;
	public Button CharButton3;
	public Button CharButton4;
	public Button CharButton5;
	public Button CharButton6;
	public Button CharButton7;
	public Button CharButton8;
	public Button CharButton9;
	public GameObject C2LockIcon;
	public GameObject C3LockIcon;
	public GameObject C4LockIcon;
	public GameObject C5LockIcon;
	public GameObject C6LockIcon;
	public GameObject C7LockIcon;
	public GameObject C8LockIcon;
	public GameObject C9LockIcon;

	// Extra Hard after beating game
	public GameObject CCothers;
	public GameObject CCothers2;
	/// <summary>
	/// This holds the hero button (1 to 9) pressed while the difficulty menu is open.
	/// CharacterSelectDelayed reads it to run the matching CCnSelect once a difficulty is chosen.
	/// The value 0 runs no hero.
	/// </summary>
	int CCSelectTemp;

	// Difficulty
	public GameObject DiffMenu;
	public GameObject DiffEventManagerNorm;
	public GameObject DiffEventManagerHard;
	public GameObject DiffEventManagerUltraHard;
	public GameObject DiffEventManagerEasy;

	public GameObject EasyButton;
	public GameObject HardButton;
	public GameObject UltraHardButton;
	public AudioSource TrigSound0;
	public AudioSource TrigSound1;
	public AudioSource TrigSound2;
	public AudioSource TrigSound3;
	public Material Material1;
	public Material Material2;
	public Material Material3;
	public Material Material4;
	public GameObject FlameNormal;
	public GameObject FlameHard;
	public GameObject FlameUltraHard;

	public GameObject CharSelect;

	// Doonce to allow for disabling controls at start
	public static bool doOnce;


	// Pre Game Upgrade Stuff
	// Relic Life
	public TMP_Text PMRelicLife;
	private int iRelicLife;

	// Relic Mana
	public TMP_Text PMRelicMana;
	private int iRelicMana;

	// Soul Life
	public TMP_Text PMSoulLife;
	private int iSoulLife;

	// Soul Mana
	public TMP_Text PMSoulMana;
	private int iSoulMana;

	// Player Location Pos
	public Transform StartLocation;
	public Transform FromForest;
	public Transform FromGraveyard;
	public Transform FromTavern;
	public Transform FromWell;

	/// <summary>
	/// Menu input is enabled in Start. Each CCnSelect disables every map and then re-enables only
	/// Actions, after its first wait.
	/// </summary>
	PlayerInputActions obj_PlayerInputActions = null;

	// ------------------------------------------------------------	// Start
	public void Start()
	{
		// Cache Player
		this.ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
		this.ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");

		obj_PlayerInputActions = new PlayerInputActions();
		obj_PlayerInputActions.Menu.Enable();

        // The tutorial is offered only from main quest 10 onward, and only on Normal (0) or Easy
        // (1). SetToHard and SetToHell switch it off again.
        if (QuestManager.MainQuest >= 10 && GlobalStats.DifficultyLvl <= 1)
        {
            TutorialManager.SetActive(true);
            TutorialButton.SetActive(true);
        }

		// DoOnce
		if (CharacterSelect.doOnce != true)
		{
			// Basic Disabled Controls
			this.ThePlayer.transform.position = StartLocation.transform.position;
			this.ThePlayer.transform.rotation = StartLocation.transform.rotation;
			this.ThePlayer.GetComponent<PlayerMovement>().enabled = false;
			this.ThePlayerCam.GetComponent<SmoothLook>().enabled = false;

			obj_PlayerInputActions = new PlayerInputActions();
			obj_PlayerInputActions.Menu.Enable();

			// Event Systems - Disabled
			EventSystemMain.SetActive(false);

			// Reset Stats to 0
			GlobalHealth.MaxHealth = 100;
			GlobalHealth.CurrentHealth = 100;

			SpiritBarManager.MaxSpirit = 50f;
			SpiritBarManager.CurrentSpirit = 50f;

			GlobalInventory.LifePotion = 1;
			GlobalInventory.ManaPotion = 1;
			// One reroll is always given, plus the purchased maximum. For example,
			// PWeaponRerollMax 2 gives 3.
			GlobalStats.WeaponRerollCurrent = 1 + GlobalStats.PWeaponRerollMax;
			GlobalStats.KillCount = 0;

			// Pre Game Upgrade Stuff
			// Relic Life
			iRelicLife = GlobalStats.RelicLife;
			PMRelicLife.text = iRelicLife.ToString();

			// Relic Mana
			iRelicMana = GlobalStats.RelicMana;
			PMRelicMana.text = iRelicMana.ToString();

			// Soul Life
			iSoulLife = GlobalStats.PLifeUpgrade;
			PMSoulLife.text = iSoulLife.ToString();

			// Soul Mana
			iSoulMana = GlobalStats.PManaUpgrade;
			PMSoulMana.text = iSoulMana.ToString();


			// Show Cursor
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;

			// Unlock Characters
			// Check character information and disable the lock icon
			if (GlobalStats.UnlockBalthor)
			{
				C2LockIcon.SetActive(false);
				CharButton2.interactable = true;
			}
			else
			{
				C2LockIcon.SetActive(true);
				CharButton2.interactable = false;
			}

			if (GlobalStats.UnlockAnamus)
			{
				C3LockIcon.SetActive(false);
				CharButton3.interactable = true;
			}
			else
			{
				C3LockIcon.SetActive(true);
				CharButton3.interactable = false;
			}

			if (GlobalStats.UnlockAldren)
			{
				C4LockIcon.SetActive(false);
				CharButton4.interactable = true;
			}
			else
			{
				C4LockIcon.SetActive(true);
				CharButton4.interactable = false;
			}

			if (GlobalStats.UnlockDahkil)
			{
				C5LockIcon.SetActive(false);
				CharButton5.interactable = true;
			}
			else
			{
				C5LockIcon.SetActive(true);
				CharButton5.interactable = false;
			}

			if (GlobalStats.UnlockMysana)
			{
				C6LockIcon.SetActive(false);
				CharButton6.interactable = true;
			}
			else
			{
				C6LockIcon.SetActive(true);
				CharButton6.interactable = false;
			}

			if (GlobalStats.UnlockKortakosh)
			{
				C7LockIcon.SetActive(false);
				CharButton7.interactable = true;
			}
			else
			{
				C7LockIcon.SetActive(true);
				CharButton7.interactable = false;
			}

			if (GlobalStats.UnlockDalrevio)
			{
				C8LockIcon.SetActive(false);
				CharButton8.interactable = true;
			}
			else
			{
				C8LockIcon.SetActive(true);
				CharButton8.interactable = false;
			}

			if (GlobalStats.UnlockTobias)
			{
				C9LockIcon.SetActive(false);
				CharButton9.interactable = true;
			}
			else
			{
				C9LockIcon.SetActive(true);
				CharButton9.interactable = false;
			}
		}

		// NOT doOnce
		if (CharacterSelect.doOnce == true)
		{
			// Disable Character-Selection Canvas
			CCcanvas.SetActive(false);

			// Enable Player-Information UI Canvas
			PlayCanvas.SetActive(true);

			// Event Systems
			EventSystemCC.SetActive(false);
			EventSystemMain.SetActive(true);

			// Camera
			IntroCamera.SetActive(false);

			// Disable all Character-Selection Stuff - Intro Character
			this.CharSelect.SetActive(false);


			// Set Intro-Character to Inactive
			if (CharacterConfig.CharacterInPlay == 1)
			{
				this.IGHerwig.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 2)
			{
				this.IGBalthor.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 3)
			{
				this.IGAnamus.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 4)
			{
				this.IGAldren.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 5)
			{
				this.IGDahkil.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 6)
			{
				this.IGMysana.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 7)
			{
				this.IGKortakosh.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 8)
			{
				this.IGDalrevio.SetActive(false);
			}

			if (CharacterConfig.CharacterInPlay == 9)
			{
				this.IGTobias.SetActive(false);
			}


			// After Story Point 40 hide main char selection
			if (DialogueManager.StoryPoint >= 40)
			{
				this.IGHerwig.SetActive(false);
				this.IGAnamus.SetActive(false);
				this.IGMysana.SetActive(false);
				this.IGKortakosh.SetActive(false);
				this.IGDalrevio.SetActive(false);
			}

			// Camera Off
			this.IntroCamera.SetActive(false);

			// Set new location
			if (TownManager.TownLocation == 0)
			{
				this.ThePlayer.transform.position = StartLocation.transform.position;
				this.ThePlayer.transform.rotation = StartLocation.transform.rotation;
			}

			if (TownManager.TownLocation == 1)
			{
				this.ThePlayer.transform.position = FromForest.transform.position;
				this.ThePlayer.transform.rotation = FromForest.transform.rotation;
			}

			if (TownManager.TownLocation == 2)
			{
				this.ThePlayer.transform.position = FromGraveyard.transform.position;
				this.ThePlayer.transform.rotation = FromGraveyard.transform.rotation;
			}

			if (TownManager.TownLocation == 3)
			{
				this.ThePlayer.transform.position = FromTavern.transform.position;
				this.ThePlayer.transform.rotation = FromTavern.transform.rotation;
			}

			if (TownManager.TownLocation == 4)
			{
				this.ThePlayer.transform.position = FromWell.transform.position;
				this.ThePlayer.transform.rotation = FromWell.transform.rotation;
			}


			// Enable all controls.
			this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
			this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
		}
	}


	// ------------------------------------------------------------	// Character Select - Button
	////////////////////////////////////////////////////////////////////////////

	public void CC1Button()
	{
		// If difficulty ==
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 1;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC1Select());
		}
	}

	/// <summary>
	/// This applies hero 1 base stats, hands control to gameplay, and then derives totals. All nine
	/// CCnSelect coroutines follow the same order. Only the base stats, the hero number and the
	/// intro figure differ.
	/// </summary>
	private IEnumerator CC1Select()
	{
		// Base Stats
		GlobalStats.Life = 100;					// Gobal Stat Settings
		GlobalStats.Mana = 20;
		GlobalStats.BaseDamage = 10;
		GlobalStats.MagicDamage = 1;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		// SFX
		ButtonClick.Play();							// Play sound.

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);

		// Character - Set
		CharacterConfig.CharacterInPlay = 1;
		// ChangeCharacter and NewCharacterFlip are one-shot signals set together with
		// CharacterInPlay. They must follow the CharacterInPlay assignment so readers see the new
		// hero.
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);

		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGHerwig.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);

		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;

		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////

	public void CC2Button()
	{
		// If difficulty ==
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 2;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC2Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select. Base life is 125 and base damage is 12.
	/// </summary>
	private IEnumerator CC2Select()
	{
		// Base Stats
		GlobalStats.Life = 125;						// Gobal Stat Settings
		GlobalStats.Mana = 20;
		GlobalStats.BaseDamage = 12;
		GlobalStats.MagicDamage = 1;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);

		// Character - Set
		CharacterConfig.CharacterInPlay = 2;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);

		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGBalthor.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		
		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;
		
		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////

	public void CC3Button()
	{
		// Story Difficulty
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 3;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC3Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select, with a caster-leaning base: 80 life, 50 mana, magic damage 4.
	/// </summary>
	private IEnumerator CC3Select()
	{
		// Base Stats
		GlobalStats.Life = 80;						// Gobal Stat Settings
		GlobalStats.Mana = 50;
		GlobalStats.BaseDamage = 8;
		GlobalStats.MagicDamage = 4;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);

		// Character - Set
		CharacterConfig.CharacterInPlay = 3;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);

		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGAnamus.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;
		
		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////

	public void CC4Button()
	{
		// Story Difficulty
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 4;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC4Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select. A base life of 50 gives, with no upgrades, 50 max health.
	/// </summary>
	private IEnumerator CC4Select()
	{
		// Base Stats
		GlobalStats.Life = 50;						// Gobal Stat Settings
		GlobalStats.Mana = 25;
		GlobalStats.BaseDamage = 10;
		GlobalStats.MagicDamage = 1;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);
		
		// Character - Set
		CharacterConfig.CharacterInPlay = 4;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);
		

		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGAldren.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;

		
		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////

	public void CC5Button()
	{
		// Story Difficulty
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 5;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC5Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select. Base is 80 life, 100 mana and magic damage 8.
	/// </summary>
	private IEnumerator CC5Select()
	{
		// Base Stats
		GlobalStats.Life = 80;						// Global Stat Settings
		GlobalStats.Mana = 100;
		GlobalStats.BaseDamage = 5;
		GlobalStats.MagicDamage = 8;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Character - Set
		IntroCamera.SetActive(false);
		CharacterConfig.CharacterInPlay = 5;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);


		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGDahkil.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;
		
		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////
	
	public void CC6Button()
	{
		// Story Difficulty
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 6;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC6Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select. This is the lowest base life (40) and melee damage (1), with
	/// magic damage 10.
	/// </summary>
	private IEnumerator CC6Select()
	{
		// Base Stats
		GlobalStats.Life = 40;						// Gobal Stat Settings
		GlobalStats.Mana = 100;
		GlobalStats.BaseDamage = 1;
		GlobalStats.MagicDamage = 10;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);
		
		// Character - Set
		CharacterConfig.CharacterInPlay = 6;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);


		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGMysana.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;

		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////

	public void CC7Button()
	{
		// Story Difficulty
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 7;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC7Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select. This is the highest base mana (200) and magic damage (15).
	/// </summary>
	private IEnumerator CC7Select()
	{
		// Base Stats
		GlobalStats.Life = 50;						// Gobal Stat Settings
		GlobalStats.Mana = 200;
		GlobalStats.BaseDamage = 8;
		GlobalStats.MagicDamage = 15;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);
		
		// Character - Set
		CharacterConfig.CharacterInPlay = 7;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);

		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGKortakosh.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;
		
		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////

	public void CC8Button()
	{
		// Story Difficulty
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 8;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC8Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select. This is the only hero with a non-zero base magic defense (10).
	/// </summary>
	private IEnumerator CC8Select()
	{
		// Base Stats
		GlobalStats.Life = 100;						// Global Stat Settings
		GlobalStats.Mana = 20;
		GlobalStats.BaseDamage = 10;
		GlobalStats.MagicDamage = 5;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 10;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);

		// Character - Set
		CharacterConfig.CharacterInPlay = 8;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);

		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGDalrevio.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;
		
		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	////////////////////////////////////////////////////////////////////////////

	public void CC9Button()
	{
		// Story Difficulty
		if (GlobalStats.BeatGameNormal == true || GlobalStats.EasyMode == true)
		{
			CCSelectTemp = 9;
			StartCoroutine(DiffSelector());
		}
		else
		{
			StartCoroutine(CC9Select());
		}
	}

	/// <summary>
	/// Same sequence as CC1Select. Base is 90 life and 90 mana, with damage 7 and magic damage 7.
	/// </summary>
	private IEnumerator CC9Select()
	{
		// Base Stats
		GlobalStats.Life = 90;						// Gobal Stat Settings
		GlobalStats.Mana = 90;
		GlobalStats.BaseDamage = 7;
		GlobalStats.MagicDamage = 7;
		GlobalStats.MeleeDefense = 0;
		GlobalStats.MagicDefense = 0;

		// Disable Controls
		obj_PlayerInputActions.Menu.Disable();
		obj_PlayerInputActions.Disable();
		obj_PlayerInputActions.Actions.Disable();

		ButtonClick.Play();

		// Disable CC-Buttons-GameObject
		CCbuttons.SetActive(false);

		// Disable Character-Selection Canvas
		CCcanvas.SetActive(false);

		// Enable Player-Information UI Canvas
		PlayCanvas.SetActive(true);

		// Basic Scene Control
		PlayerCameraControl.PlayerCamOn = true;

		// Camera Control
		IntroCamera.SetActive(false);

		// Character - Set
		CharacterConfig.CharacterInPlay = 9;
		CharacterConfig.ChangeCharacter = true;

		// Enable all Player Controls
		this.ThePlayer.GetComponent<WeaponSwap>().enabled = true;
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
		this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;

		WeaponSwap.NewCharacterFlip = true;


		// Wait
		yield return new WaitForSeconds(0.1f);

		// Calculate Life
		GlobalStats.TotalEndurance = GlobalStats.PLifeUpgrade + GlobalStats.RelicLife + GlobalStats.Life;
		GlobalHealth.MaxHealth = GlobalStats.TotalEndurance;
		GlobalHealth.CurrentHealth = GlobalHealth.MaxHealth;

		// Calculate Mana
		GlobalStats.TotalMana = GlobalStats.PManaUpgrade + GlobalStats.RelicMana + GlobalStats.Mana;
		GlobalMana.MaxMana = GlobalStats.TotalMana;
		GlobalMana.CurrentMana = GlobalMana.MaxMana;

		// Enable Actions Controls
		obj_PlayerInputActions.Actions.Enable();

		// Set Intro-Character to Inactive
		this.IGTobias.SetActive(false);

		// Event Systems - Enable Main / Disable CC
		EventSystemMain.SetActive(true);
		EventSystemCC.SetActive(false);
		
		// Cursor settings
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// Wait
		yield return new WaitForSeconds(0.5f);

		// Turn off Soul Stone
		UpgradeMenu.SoulStoneActive = false;
		
		// SFX
		if (GlobalStats.DifficultyLvl == 0)
		{
			Challenge0.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 1)
		{
			Challenge1.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			Challenge2.Play();							// Play sound.
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			Challenge3.Play();							// Play sound.
		}

		// Wait
		yield return new WaitForSeconds(0.5f);

		// DoOnce
		CharacterSelect.doOnce = true;
	}

	// Difficulty
	//////////////////////////////////////////////////////////////////////////// 	MENU MANAGEMENT

	private IEnumerator DiffSelector()
	{
		// Obj - ON
		DiffMenu.SetActive(true);

		// EventSystem
		EventSystemCC.SetActive(false);

		// Final Diff Switch
		if (GlobalStats.DifficultyLvl == 0)
		{
			// Manager
			DiffEventManagerNorm.SetActive(true);
		}

		// Level 1 is Easy. The numbering is not in order of hardness: 0 Normal, 1 Easy, 2 Hard, 3
		// Ultra Hard.
		if (GlobalStats.DifficultyLvl == 1)
		{
			// Manager
			DiffEventManagerEasy.SetActive(true);
		}

		if (GlobalStats.DifficultyLvl == 2)
		{
			// Manager
			DiffEventManagerHard.SetActive(true);
		}

		if (GlobalStats.DifficultyLvl == 3)
		{
			// Manager
			DiffEventManagerUltraHard.SetActive(true);
		}


		// OBJ - OFF
		CCbuttons.SetActive(false);
		CCothers.SetActive(false);
		CCothers2.SetActive(false);


		// After Completion of Original Game
		if (GlobalStats.BeatGameNormal == true)
		{
			// OBJ - ON
			HardButton.SetActive(true);
		}


		// SFX
		ButtonClick.Play();
		yield return new WaitForSeconds(0.1f);
	}
	
	// Difficulty Button Presses
	public void NormalPress()
	{
		// The difficulty coroutine is started first. It runs up to its first yield at once, so
		// DifficultyLvl is already set when the hero coroutine later reads it for the challenge
		// sound.
		StartCoroutine(SetToNormal());
		StartCoroutine(CharacterSelectDelayed());
	}
	
	public void HardPress()
	{
		StartCoroutine(SetToHard());
		StartCoroutine(CharacterSelectDelayed());
	}

	public void HellPress()
	{
		StartCoroutine(SetToHell());
		StartCoroutine(CharacterSelectDelayed());
	}
	
	public void EasyPress()
	{
		StartCoroutine(SetToEasy());
		StartCoroutine(CharacterSelectDelayed());
	}

	/// <summary>
	/// CCSelectTemp chooses which hero sequence runs. The value 0, or any value outside 1 to 9,
	/// starts nothing and leaves the game on the difficulty menu.
	/// </summary>
	private IEnumerator CharacterSelectDelayed()
	{
		// CCButton Switch
		if (CCSelectTemp == 1)
		{
			StartCoroutine(CC1Select());
		}
		
		if (CCSelectTemp == 2)
		{
			StartCoroutine(CC2Select());
		}

		if (CCSelectTemp == 3)
		{
			StartCoroutine(CC3Select());
		}

		if (CCSelectTemp == 4)
		{
			StartCoroutine(CC4Select());
		}

		if (CCSelectTemp == 5)
		{
			StartCoroutine(CC5Select());
		}

		if (CCSelectTemp == 6)
		{
			StartCoroutine(CC6Select());
		}

		if (CCSelectTemp == 7)
		{
			StartCoroutine(CC7Select());
		}

		if (CCSelectTemp == 8)
		{
			StartCoroutine(CC8Select());
		}

		if (CCSelectTemp == 9)
		{
			StartCoroutine(CC9Select());
		}
		
		// Wait Timer
		yield return null;
	}

	// Set Difficulty
	private IEnumerator SetToEasy()
	{
		// OBJ - OFF
		DiffEventManagerEasy.SetActive(false);
		DiffEventManagerNorm.SetActive(false);
		DiffEventManagerHard.SetActive(false);
		DiffEventManagerUltraHard.SetActive(false);

		// render settings
		RenderSettings.skybox = Material4;
		FlameNormal.SetActive(true);
		FlameHard.SetActive(false);
		FlameUltraHard.SetActive(false);

		// PlayerPrefs
		PlayerPrefs.SetInt("SaveDifficultyLvl", 1);

		// SEtup in Code
		GlobalStats.DifficultyLvl = 1;


		// SFX
		ButtonClick.Play();
		yield return new WaitForSeconds(0.5f);
	}

	private IEnumerator SetToNormal()
	{
		// OBJ - OFF
		DiffEventManagerEasy.SetActive(false);
		DiffEventManagerNorm.SetActive(false);
		DiffEventManagerHard.SetActive(false);
		DiffEventManagerUltraHard.SetActive(false);

		// render settings
		RenderSettings.skybox = Material1;
		FlameNormal.SetActive(true);
		FlameHard.SetActive(false);
		FlameUltraHard.SetActive(false);

		// pLayerPrefs
		PlayerPrefs.SetInt("SaveDifficultyLvl", 0);

		// Setup in Code
		GlobalStats.DifficultyLvl = 0;


		// SFX
		ButtonClick.Play();
		yield return new WaitForSeconds(0.5f);
	}
	
	private IEnumerator SetToHard()
	{
		// OBJ - OFF
		TutorialManager.SetActive(false);
        TutorialButton.SetActive(false);
		DiffEventManagerEasy.SetActive(false);
		DiffEventManagerNorm.SetActive(false);
		DiffEventManagerHard.SetActive(false);
		DiffEventManagerUltraHard.SetActive(false);

		// render settings
		RenderSettings.skybox = Material2;
		FlameNormal.SetActive(false);
		FlameHard.SetActive(true);
		FlameUltraHard.SetActive(false);

		// PlayerPrefs
		PlayerPrefs.SetInt("SaveDifficultyLvl", 2);

		// SEtup in Code
		GlobalStats.DifficultyLvl = 2;


		// SFX
		ButtonClick.Play();
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Hell stores level 3, the level DiffSelector calls Ultra Hard. It uses Material3 and only the
	/// ultra-hard flame object.
	/// </summary>
	private IEnumerator SetToHell()
	{
		// OBJ - OFF;
		TutorialManager.SetActive(false);
        TutorialButton.SetActive(false);
		DiffEventManagerEasy.SetActive(false);
		DiffEventManagerNorm.SetActive(false);
		DiffEventManagerHard.SetActive(false);
		DiffEventManagerUltraHard.SetActive(false);

		// render settings
		RenderSettings.skybox = Material3;
		FlameNormal.SetActive(false);
		FlameHard.SetActive(false);
		FlameUltraHard.SetActive(true);

		// PlayerPrefs
		PlayerPrefs.SetInt("SaveDifficultyLvl", 3);

		// SEtup in Code
		GlobalStats.DifficultyLvl = 3;


		// SFX
		ButtonClick.Play();
		yield return new WaitForSeconds(0.5f);
	}
}
