/*
 * Plays a weapon-find roll: Update watches the static WeaponFind trigger and, unless all ten
 * inventory weapons are already owned, starts a coroutine that flashes each weapon preview in
 * turn. The coroutine marks InWeaponRoll, plays the roll sound, cycles the ten previews four
 * times, then hides the holder, clears InWeaponRoll and sets WeaponFindManager.WeaponFind to pass
 * control on. Whatever the outcome, the trigger is cleared in the same frame it is seen.
 */
using UnityEngine;
using System.Collections;

public class WeaponFindRoll : MonoBehaviour
{
	/// <summary>
	/// Set by other scripts to request a roll; Update clears it in the first frame it reads it as
	/// true, so one request starts at most one roll.
	/// </summary>
	public static bool WeaponFind;
	/// <summary>
	/// True from the start of the coroutine until its last step, so other scripts can tell a roll
	/// is in progress.
	/// </summary>
	public static bool InWeaponRoll;

	/// <summary>
	/// Parent shown for the whole roll and hidden at its end.
	/// </summary>
	public GameObject WFRollHolder;
    private int countRoll;

    /// <summary>
    /// Preview objects; the coroutine turns each one off before the next goes on, so it leaves at
    /// most one of them visible at a time.
    /// </summary>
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

    public AudioSource WeaponRollsound;

    void Update()
    {
        if (WeaponFind)
        {
            // With every weapon owned there is nothing to find, so the request is dropped with no
            // roll and no hand-off to WeaponFindManager.
            if (GlobalInventory.Crossbow == true && GlobalInventory.MagicStaff == true && GlobalInventory.GreatSword == true &&
                GlobalInventory.ThrowAxe == true && GlobalInventory.PoleArm == true && GlobalInventory.GhostSwords == true && GlobalInventory.MagicBurst == true
                && GlobalInventory.GhostSpirit == true && GlobalInventory.GhostFlame == true && GlobalInventory.GhostDagger == true)
            {
                WeaponFind = false;
            }
            else
            {
                StartCoroutine(RunWeaponRoll());
                // Clearing the trigger here stops the next frame's Update from starting a second,
                // overlapping coroutine.
                WeaponFind = false;
            }
        }
    }


    /// <summary>
    /// Forty steps of 0.02 s give a roll of at least 0.8 s; each wait ends on the first frame after
    /// its time has passed, so at 60 fps a step takes two frames and the whole roll about 1.3 s.
    /// </summary>
    IEnumerator RunWeaponRoll()
    {
        InWeaponRoll = true;
        WeaponRollsound.Play();
        WFRollHolder.SetActive(true);

        pCrossbow.SetActive(true);
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the roll pauses here.
        yield return new WaitForSeconds(0.02f);
        pCrossbow.SetActive(false);

        pMagicStaff.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicStaff.SetActive(false);

        pGreatSword.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGreatSword.SetActive(false);

        pThrowAxe.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pThrowAxe.SetActive(false);

        pPoleArm.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pPoleArm.SetActive(false);

        pGhostSwords.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSwords.SetActive(false);

        pMagicBurst.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicBurst.SetActive(false);

        pGhostFlame.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostFlame.SetActive(false);

        pGhostSpirit.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSpirit.SetActive(false);

        pGhostDagger.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostDagger.SetActive(false);

        // Second of four identical passes, in the same weapon order.
        pCrossbow.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pCrossbow.SetActive(false);

        pMagicStaff.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicStaff.SetActive(false);

        pGreatSword.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGreatSword.SetActive(false);

        pThrowAxe.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pThrowAxe.SetActive(false);

        pPoleArm.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pPoleArm.SetActive(false);

        pGhostSwords.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSwords.SetActive(false);

        pMagicBurst.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicBurst.SetActive(false);

        pGhostFlame.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostFlame.SetActive(false);

        pGhostSpirit.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSpirit.SetActive(false);

        pGhostDagger.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostDagger.SetActive(false);

        // Third pass; every pass ends on pGhostDagger before wrapping back to pCrossbow.
        pCrossbow.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pCrossbow.SetActive(false);

        pMagicStaff.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicStaff.SetActive(false);

        pGreatSword.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGreatSword.SetActive(false);

        pThrowAxe.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pThrowAxe.SetActive(false);

        pPoleArm.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pPoleArm.SetActive(false);

        pGhostSwords.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSwords.SetActive(false);

        pMagicBurst.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicBurst.SetActive(false);

        pGhostFlame.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostFlame.SetActive(false);

        pGhostSpirit.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSpirit.SetActive(false);

        pGhostDagger.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostDagger.SetActive(false);

        // Fourth and final pass.
        pCrossbow.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pCrossbow.SetActive(false);

        pMagicStaff.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicStaff.SetActive(false);

        pGreatSword.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGreatSword.SetActive(false);

        pThrowAxe.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pThrowAxe.SetActive(false);

        pPoleArm.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pPoleArm.SetActive(false);

        pGhostSwords.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSwords.SetActive(false);

        pMagicBurst.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pMagicBurst.SetActive(false);

        pGhostFlame.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostFlame.SetActive(false);

        pGhostSpirit.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostSpirit.SetActive(false);

        pGhostDagger.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        pGhostDagger.SetActive(false);

        // The holder is hidden only after the last preview has been switched off.
        WFRollHolder.SetActive(false);
        InWeaponRoll = false;
        // Sets the manager's own WeaponFind flag, not this class's, so finishing a roll does not
        // start another one here.
        WeaponFindManager.WeaponFind = true;
    }
}
