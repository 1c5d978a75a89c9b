/*
 * Tracks the player's health in static fields that other scripts write to: damage sources raise a
 * static flag (and, for melee, set CallDamage), and each Update turns every raised flag into a
 * health loss while PlayerActive is true. Before each loss there is a 25% evade roll for character
 * 4. The loss is a base value picked by difficulty, minus a defense stat, with a floor of 1. A
 * landed hit starts DoHurtGenX for blood and a hurt sound, and hit or evade, the hit checks on the
 * three damage sources are cleared 0.5 s later. At 0 health a revive potion, if held, restores
 * 100; otherwise a death coroutine runs once, guarded by PlayerDied, chosen by SpecialEvent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EFPController;
using UnityEngine.SceneManagement;

public class GlobalHealth : MonoBehaviour
{
	
public GameObject ThePlayer;
public GameObject ThePlayerCam;
/// <summary>
/// Chooses DeathSceneSpecial instead of DeathSceneX when health runs out; DeathSceneSpecial sets it
/// back to false at its end.
/// </summary>
public static bool SpecialEvent = false;
	
/// <summary>
/// Damage is applied only while true; both death coroutines set it false at their start, so hits
/// that arrive during the death sequence are discarded.
/// </summary>
public static bool PlayerActive = false;
/// <summary>
/// Set once the death coroutine starts so it is not restarted on every frame that health stays at
/// or below 0; nothing in this class sets it back to false.
/// </summary>
public static bool PlayerDied = false;

/// <summary>
/// Request flags written by other scripts; Update consumes each one and sets it back to false in
/// the frame it sees it.
/// </summary>
public static bool DoDamageMagicBall = false;
public static bool DoDamageREDMagicBall = false;
public static bool DoDamageEnemyFlame = false;

public static bool DoSwingBoxDamage = false;
public static bool DoDragonBreathDamage = false;

public GameObject WeaponBob;

[SerializeField] ParticleSystem Blood1Particle;
[SerializeField] ParticleSystem Blood2Particle;

[SerializeField] GameObject BloodPartF1;
[SerializeField] GameObject BloodPartF2;
[SerializeField] GameObject BloodPartF3;

public static int MaxHealth = 100;
public static int CurrentHealth = 100;

/// <summary>
/// Serialized copy of CurrentHealth, refreshed every Update, so the static value shows in the
/// Inspector.
/// </summary>
[SerializeField] float InternalHealth;
public AudioSource DeadYellSound;

int HurtGen;

int BlockGen;
int BlockSoundGen;
int BlockBonus;

public GameObject TheShield;

public AudioSource FlameDamage;

public AudioSource HurtSound1;
public AudioSource HurtSound2;
public AudioSource HurtSound3;

public AudioSource HurtSoundBalthor1;
public AudioSource HurtSoundBalthor2;
public AudioSource HurtSoundBalthor3;

public AudioSource HurtSoundAnamus1;
public AudioSource HurtSoundAnamus2;
public AudioSource HurtSoundAnamus3;

public AudioSource HurtSoundAldren1;
public AudioSource HurtSoundAldren2;
public AudioSource HurtSoundAldren3;

public AudioSource HurtSoundDahkil1;
public AudioSource HurtSoundDahkil2;
public AudioSource HurtSoundDahkil3;

public AudioSource HurtSoundMysana1;
public AudioSource HurtSoundMysana2;
public AudioSource HurtSoundMysana3;

public AudioSource HurtSoundKortakosh1;
public AudioSource HurtSoundKortakosh2;
public AudioSource HurtSoundKortakosh3;

public AudioSource HurtSoundDalrevio1;
public AudioSource HurtSoundDalrevio2;
public AudioSource HurtSoundDalrevio3;

public AudioSource BlockSound1;
public AudioSource BlockSound2;
public AudioSource BlockSound3;

public AudioSource ReviveSound;
public AudioSource ReviveSound2;

int EvadeGen;
public AudioSource EvadeSound;

/// <summary>
/// calcMBDamage is shared by the blue and the red magic-ball branches, so each branch writes it
/// before reading it.
/// </summary>
int calcDamage;
int calcMBDamage;
int calcDBDamage;
/// <summary>
/// Raw melee damage set by the attacker together with DoSwingBoxDamage; Update overwrites it with
/// the defense-reduced amount.
/// </summary>
public static int CallDamage;

void Update()
{

// Runs first so any overshoot from a revive or healing is trimmed before health is copied and
// checked.
if(CurrentHealth > MaxHealth)
{
CurrentHealth = MaxHealth;
}


if(CurrentHealth <= 0)
{

if(GlobalInventory.RevivePotion == 0)
{
if(!PlayerDied)
{
BloodPartF1.SetActive(true);
BloodPartF2.SetActive(true);
BloodPartF3.SetActive(true);

if(SpecialEvent == true)
{
StartCoroutine(DeathSceneSpecial());
}
else
{
StartCoroutine(DeathSceneX());
}

PlayerDied = true;
}
}
else
{
ReviveSound.Play();
ReviveSound2.Play();
// This branch runs only at 0 or below, so the result is at most 100; e.g. health -15 with 2
// potions becomes 85 health and 1 potion.
CurrentHealth = CurrentHealth + 100;
GlobalInventory.RevivePotion = GlobalInventory.RevivePotion - 1;
}


}

InternalHealth = CurrentHealth;

if(PlayerActive)
{


if(DoDamageMagicBall)
{
// With int arguments Random.Range excludes the upper bound, so EvadeGen is 1 to 100 and 1 to 25 is
// a 25% evade, only for CharacterInPlay 4.
EvadeGen = Random.Range(1, 101);
if(EvadeGen <= 25 && CharacterConfig.CharacterInPlay == 4)
{
EvadeSound.Play();
DoDamageMagicBall = false;
StartCoroutine(EvadeReleaseX());
}
else
{
if(GlobalStats.DifficultyLvl == 0)
{
// Bases for difficulty 0/1/2/3 are 20/10/30/40 minus TotalMagicDefense; e.g. level 2 with defense
// 5 deals 25, while defense 35 gives -5, which is raised to 1 below.
calcMBDamage = 20 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 1)
{
calcMBDamage = 10 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 2)
{
calcMBDamage = 30 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 3)
{
calcMBDamage = 40 - GlobalStats.TotalMagicDefense;
}

if (calcMBDamage <= 0)
{
calcMBDamage = 1;
}

CurrentHealth = CurrentHealth - calcMBDamage;
StartCoroutine(DoHurtGenX());
DoDamageMagicBall = false;
}
}



if(DoDragonBreathDamage)
{
EvadeGen = Random.Range(1, 101);
if(EvadeGen <= 25 && CharacterConfig.CharacterInPlay == 4)
{
EvadeSound.Play();
DoDragonBreathDamage = false;
StartCoroutine(EvadeReleaseX());
}
else
{

// With immunity the flag is just cleared: no damage and no hurt effects. Otherwise bases are
// 40/20/60/80 minus TotalMagicDefense.
if(GlobalStats.DragonBreathImmunity == false)
{
if(GlobalStats.DifficultyLvl == 0)
{
calcDBDamage = 40 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 1)
{
calcDBDamage = 20 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 2)
{
calcDBDamage = 60 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 3)
{
calcDBDamage = 80 - GlobalStats.TotalMagicDefense;
}

if (calcDBDamage <= 0)
{
calcDBDamage = 1;
}

CurrentHealth = CurrentHealth - calcDBDamage;
StartCoroutine(DoHurtGenX());
DoDragonBreathDamage = false;
}
else
{
DoDragonBreathDamage = false;
}
}
}




if(DoDamageREDMagicBall)
{
EvadeGen = Random.Range(1, 101);
if(EvadeGen <= 25 && CharacterConfig.CharacterInPlay == 4)
{
EvadeSound.Play();
DoDamageREDMagicBall = false;
StartCoroutine(EvadeReleaseX());
}
else
{
// With EvilMagicProtection the bases are 40/20/60/80; without it they are five times larger,
// 200/100/300/400. E.g. level 1 with defense 10 takes 10 with protection and 90 without.
if(GlobalStats.EvilMagicProtection == true)
{
if(GlobalStats.DifficultyLvl == 0)
{
calcMBDamage = 40 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 1)
{
calcMBDamage = 20 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 2)
{
calcMBDamage = 60 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 3)
{
calcMBDamage = 80 - GlobalStats.TotalMagicDefense;
}

if (calcMBDamage <= 0)
{
calcMBDamage = 1;
}

}

else
{
if(GlobalStats.DifficultyLvl == 0)
{
calcMBDamage = 200 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 1)
{
calcMBDamage = 100 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 2)
{
calcMBDamage = 300 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 3)
{
calcMBDamage = 400 - GlobalStats.TotalMagicDefense;
}

if (calcMBDamage <= 0)
{
calcMBDamage = 1;
}

}

CurrentHealth = CurrentHealth - calcMBDamage;
StartCoroutine(DoHurtGenX());
DoDamageREDMagicBall = false;
}

}

if(DoSwingBoxDamage)
{
EvadeGen = Random.Range(1, 101);
if(EvadeGen <= 25 && CharacterConfig.CharacterInPlay == 4)
{
EvadeSound.Play();
DoSwingBoxDamage = false;
StartCoroutine(EvadeReleaseX());
}
else
{
// E.g. CallDamage 15 with melee defense 4 deals 11; defense 20 gives -5, raised to 1.
CallDamage = CallDamage - GlobalStats.TotalMeleeDefense; 
if(CallDamage <= 0)
{
CallDamage = 1;
}

CurrentHealth = CurrentHealth - CallDamage;
StartCoroutine(DoHurtGenX());
DoSwingBoxDamage = false;
}
}



if(DoDamageEnemyFlame)
{
EvadeGen = Random.Range(1, 101);

// Played before the evade roll, so the flame sound is heard even when the hit is evaded.
FlameDamage.Play();

if(EvadeGen <= 25 && CharacterConfig.CharacterInPlay == 4)
{
EvadeSound.Play();
DoDamageEnemyFlame = false;
StartCoroutine(EvadeReleaseX());
}
else
{

if(GlobalStats.DifficultyLvl == 0)
{
// Flame bases for difficulty 0/1/2/3 are 24/12/36/48 minus TotalMagicDefense, with a floor of 1.
calcDamage = 24 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 1)
{
calcDamage = 12 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 2)
{
calcDamage = 36 - GlobalStats.TotalMagicDefense;
}

if(GlobalStats.DifficultyLvl == 3)
{
calcDamage = 48 - GlobalStats.TotalMagicDefense;
}

if (calcDamage <= 0)
{
calcDamage = 1;
}

CurrentHealth = CurrentHealth - calcDamage;
StartCoroutine(DoHurtGenX());
DoDamageEnemyFlame = false;
}
}
}
else
{
// While inactive, pending requests are dropped rather than kept, so they are not applied when
// PlayerActive becomes true again.
DoDamageMagicBall = false;
DoDamageREDMagicBall = false;
DoSwingBoxDamage = false;
DoDamageEnemyFlame = false;
}
}

   
/// <summary>
/// Takes the raw amount as an argument instead of a flag, with the same evade roll, melee defense
/// and floor of 1 (e.g. 8 against defense 10 deals 1). An evade here starts no release coroutine.
/// </summary>
void DamagePlayerSkele(int DamageAmount)
{
if(PlayerActive)
{
EvadeGen = Random.Range(1, 101);
if(EvadeGen <= 25 && CharacterConfig.CharacterInPlay == 4)
{
EvadeSound.Play();
}
else
{

DamageAmount = DamageAmount - GlobalStats.TotalMeleeDefense; 
if(DamageAmount < 1)
{
DamageAmount = 1;
}

CurrentHealth = CurrentHealth - DamageAmount;
StartCoroutine(DoHurtGenX());
}
}
}
		
 IEnumerator DoHurtGenX()
{
if(PlayerActive)
{
Blood1Particle.Play();
Blood2Particle.Play();

if(CharacterConfig.CharacterInPlay == 1)
{
// Range(1,4) yields 1 to 3, picking one of three clips for the current character; a
// CharacterInPlay outside 1 to 8 plays no hurt sound.
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSound1.Play();
}

if(HurtGen == 2)
{
HurtSound2.Play();
}

if(HurtGen == 3)
{
HurtSound3.Play();
}
}

if(CharacterConfig.CharacterInPlay == 2)
{
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSoundBalthor1.Play();
}

if(HurtGen == 2)
{
HurtSoundBalthor2.Play();
}

if(HurtGen == 3)
{
HurtSoundBalthor3.Play();
}
}

if(CharacterConfig.CharacterInPlay == 3)
{
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSoundAnamus1.Play();
}

if(HurtGen == 2)
{
HurtSoundAnamus2.Play();
}

if(HurtGen == 3)
{
HurtSoundAnamus3.Play();
}
}

if(CharacterConfig.CharacterInPlay == 4)
{
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSoundAldren1.Play();
}

if(HurtGen == 2)
{
HurtSoundAldren2.Play();
}

if(HurtGen == 3)
{
HurtSoundAldren3.Play();
}
}

if(CharacterConfig.CharacterInPlay == 5)
{
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSoundDahkil1.Play();
}

if(HurtGen == 2)
{
HurtSoundDahkil2.Play();
}

if(HurtGen == 3)
{
HurtSoundDahkil3.Play();
}
}

if(CharacterConfig.CharacterInPlay == 6)
{
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSoundMysana1.Play();
}

if(HurtGen == 2)
{
HurtSoundMysana2.Play();
}

if(HurtGen == 3)
{
HurtSoundMysana3.Play();
}
}

if(CharacterConfig.CharacterInPlay == 7)
{
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSoundKortakosh1.Play();
}

if(HurtGen == 2)
{
HurtSoundKortakosh2.Play();
}

if(HurtGen == 3)
{
HurtSoundKortakosh3.Play();
}
}

if(CharacterConfig.CharacterInPlay == 8)
{
HurtGen = Random.Range(1,4);

if(HurtGen == 1)
{
HurtSoundDalrevio1.Play();
}

if(HurtGen == 2)
{
HurtSoundDalrevio2.Play();
}

if(HurtGen == 3)
{
HurtSoundDalrevio3.Play();
}
}

// Each landed hit starts its own copy of this coroutine, so several hits in one frame each clear
// the hit checks after 0.5 s.
yield return new WaitForSeconds (0.5f);

SwingBoxScript.BoxCheck = false;
EnemyMagicCollisionBox.BoxCheck = false;
DragonBreathScr.DBCheck = false;
}
else
{
yield return null;
}
}

/// <summary>
/// An evaded hit plays no blood or hurt sound, but frees the hit checks after the same 0.5 s.
/// </summary>
IEnumerator EvadeReleaseX()
{
yield return new WaitForSeconds (0.5f);
SwingBoxScript.BoxCheck = false;
EnemyMagicCollisionBox.BoxCheck = false;
DragonBreathScr.DBCheck = false;
}
	
IEnumerator DeathSceneX() 
{
// Sets the soft-reset and soul stone flags, saves Souls to PlayerPrefs and zeroes the four cheat
// keys, disables weapon swap, look and movement, and plays the yell. It hides the weapon 0.75 s
// later, then restores it and loads a scene 3.25 s after that, 4 s in all.
SOFTSAVE.DoSoftReset = true;
UpgradeMenu.SoulStoneActive = true;
PlayerActive = false;

PlayerPrefs.SetInt("SaveSouls", GlobalInventory.Souls);
PlayerPrefs.SetInt("SaveUsedCheat", 0);
PlayerPrefs.SetInt("SaveCheatBoost", 0);
PlayerPrefs.SetInt("SaveCheatWeapon", 0);
PlayerPrefs.SetInt("SaveCheatPotions", 0);

WeaponBob.GetComponent<Animation>().Stop("WeaponBob");
WeaponBob.GetComponent<Animation>().Play("WeaponBobOnDeath");
ThePlayer.GetComponent<WeaponSwap>().enabled = false;
ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
ThePlayer.GetComponent<PlayerMovement>().enabled = false;	

DeadYellSound.Play();
yield return new WaitForSeconds (0.75f);
WeaponBob.SetActive(false);

yield return new WaitForSeconds (3.25f);
PlayerCameraControl.PlayerCamOff = true;
WeaponBob.GetComponent<Animation>().Stop("WeaponBobOnDeath");
WeaponBob.GetComponent<Animation>().Play("WeaponBob");
WeaponBob.SetActive(true);
UpgradeMenu.SoulStoneActive = true;
BloodPartF1.SetActive(false);
BloodPartF2.SetActive(false);
BloodPartF3.SetActive(false);
// Loads by build index, not by scene name.
SceneManager.LoadScene(2);
}


IEnumerator DeathSceneSpecial() 
{
// Starts like DeathSceneX, but plays no yell and loads no scene. After 1.75 s it raises
// AldEndEvent.DoAldEndEvent, and 2.5 s later it restores the weapon animation and blood objects.
// Movement, look, weapon swap and PlayerActive are left off here.
SOFTSAVE.DoSoftReset = true;
UpgradeMenu.SoulStoneActive = true;
PlayerActive = false;

PlayerPrefs.SetInt("SaveSouls", GlobalInventory.Souls);
PlayerPrefs.SetInt("SaveUsedCheat", 0);
PlayerPrefs.SetInt("SaveCheatBoost", 0);
PlayerPrefs.SetInt("SaveCheatWeapon", 0);
PlayerPrefs.SetInt("SaveCheatPotions", 0);

WeaponBob.GetComponent<Animation>().Stop("WeaponBob");
WeaponBob.GetComponent<Animation>().Play("WeaponBobOnDeath");
ThePlayer.GetComponent<WeaponSwap>().enabled = false;
ThePlayerCam.GetComponent<SmoothLook>().enabled = false;
ThePlayer.GetComponent<PlayerMovement>().enabled = false;	

yield return new WaitForSeconds (1.75f);
AldEndEvent.DoAldEndEvent = true;


yield return new WaitForSeconds (2.5f);

WeaponBob.GetComponent<Animation>().Stop("WeaponBobOnDeath");
WeaponBob.GetComponent<Animation>().Play("WeaponBob");
BloodPartF1.SetActive(false);
BloodPartF2.SetActive(false);
BloodPartF3.SetActive(false);

SpecialEvent = false;
}


}
