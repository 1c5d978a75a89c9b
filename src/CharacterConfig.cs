/*
 * Shows one character's set of equipment objects and turns film grain on or off on two
 * post-processing volumes, driven by static request flags that other code sets and Update
 * consumes. Each flag acts as a one-shot command: Update checks it every frame, applies the
 * change, then sets it back to false, so the action repeats only if the flag is set again. For a
 * character change, every listed object of all nine characters is hidden first, then only the set
 * matching CharacterInPlay is shown. The flags are static and shared by every instance, so the
 * first instance whose Update runs in a frame clears a flag for all of them.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class CharacterConfig : MonoBehaviour
{
    /// <summary>
    /// Character id from 1 to 9 that picks which block Update re-enables; any other value leaves
    /// every listed object hidden after a change. Changing it has no visible effect until
    /// ChangeCharacter is also set.
    /// </summary>
    public static int CharacterInPlay;
    /// <summary>
    /// One-shot request: when true, the next Update rebuilds visibility from CharacterInPlay and
    /// then sets this back to false.
    /// </summary>
    public static bool ChangeCharacter;
    /// <summary>
    /// Per-instance copy of CharacterInPlay, refreshed every frame whether or not a change was
    /// requested.
    /// </summary>
    public int InternalChar;

    /// <summary>
    /// One-shot request to set grain intensity to 1 on both volumes; Update clears it once applied.
    /// </summary>
    public static bool GrainEffectOn;
    /// <summary>
    /// One-shot request to set grain intensity to 0. Update checks it after GrainEffectOn, so if
    /// both are set in the same frame the grain ends at 0.
    /// </summary>
    public static bool GrainEffectOff;

    /// <summary>
    /// Its profile needs a Grain setting for the grain requests to act on it, because the value
    /// from TryGetSettings is written to without checking its result.
    /// </summary>
    public PostProcessVolume volume;
    /// <summary>
    /// Holds the Grain setting fetched from the profile each time a request is handled; it is not
    /// fetched at start.
    /// </summary>
    Grain _grain;

    /// <summary>
    /// Gets the same intensity as volume on every request, so the two volumes always change
    /// together.
    /// </summary>
    public PostProcessVolume volume2;
    Grain _grain2;

    /// <summary>
    /// Herwig's objects, shown for id 1. Every serialized object here and below must be assigned,
    /// because Update calls SetActive on all of them whenever a change is handled.
    /// </summary>
    [SerializeField] GameObject Herwig1hSwordHand;
    [SerializeField] GameObject Herwig1hSword;
    [SerializeField] GameObject HerwigTorchHand;
    [SerializeField] GameObject HerwigShieldHand;
    [SerializeField] GameObject HerwigShield;
    [SerializeField] GameObject HerwigCBHandR;
    [SerializeField] GameObject HerwigCBHandL;
    [SerializeField] GameObject HerwigMSHandR;
    [SerializeField] GameObject HerwigMSHandL;
    [SerializeField] GameObject HerwigGSHandR;
    [SerializeField] GameObject HerwigGSHandL;
    [SerializeField] GameObject HerwigTAHandR;

    /// <summary>
    /// Balthor's objects, shown for id 2.
    /// </summary>
    [SerializeField] GameObject BalthorAxeHand;
    [SerializeField] GameObject BalthorAxe;
    [SerializeField] GameObject BalthorTorchHand;
    [SerializeField] GameObject BalthorShieldHand;
    [SerializeField] GameObject BalthorShield;
    [SerializeField] GameObject BalthorCBHandR;
    [SerializeField] GameObject BalthorCBHandL;
    [SerializeField] GameObject BalthorMSHandR;
    [SerializeField] GameObject BalthorMSHandL;
    [SerializeField] GameObject BalthorGSHandR;
    [SerializeField] GameObject BalthorGSHandL;
    [SerializeField] GameObject BalthorTAHandR;

    /// <summary>
    /// Anamus's objects, shown for id 3.
    /// </summary>
    [SerializeField] GameObject AnamusFists;
    [SerializeField] GameObject AnamusCBHandR;
    [SerializeField] GameObject AnamusCBHandL;
    [SerializeField] GameObject AnamusMSHandR;
    [SerializeField] GameObject AnamusMSHandL;
    [SerializeField] GameObject AnamusGSHandR;
    [SerializeField] GameObject AnamusGSHandL;
    [SerializeField] GameObject AnamusTAHandR;

    /// <summary>
    /// Aldren's objects, shown for id 4.
    /// </summary>
    [SerializeField] GameObject AldrenDaggers;
    [SerializeField] GameObject AldrenCBHandR;
    [SerializeField] GameObject AldrenCBHandL;
    [SerializeField] GameObject AldrenMSHandR;
    [SerializeField] GameObject AldrenMSHandL;
    [SerializeField] GameObject AldrenGSHandR;
    [SerializeField] GameObject AldrenGSHandL;
    [SerializeField] GameObject AldrenTAHandR;

    /// <summary>
    /// Dahkil's objects, shown for id 5.
    /// </summary>
    [SerializeField] GameObject Dahkil1hSwordHand;
    [SerializeField] GameObject Dahkil1hSword;
    [SerializeField] GameObject DahkilTorchHand;
    [SerializeField] GameObject DahkilShieldHand;
    [SerializeField] GameObject DahkilShield;
    [SerializeField] GameObject DahkilCBHandR;
    [SerializeField] GameObject DahkilCBHandL;
    [SerializeField] GameObject DahkilMSHandR;
    [SerializeField] GameObject DahkilMSHandL;
    [SerializeField] GameObject DahkilGSHandR;
    [SerializeField] GameObject DahkilGSHandL;
    [SerializeField] GameObject DahkilTAHandR;

    /// <summary>
    /// Mysana's objects, shown for id 6.
    /// </summary>
    [SerializeField] GameObject MysanaCasting;
    [SerializeField] GameObject MysanaCBHandR;
    [SerializeField] GameObject MysanaCBHandL;
    [SerializeField] GameObject MysanaMSHandR;
    [SerializeField] GameObject MysanaMSHandL;
    [SerializeField] GameObject MysanaGSHandR;
    [SerializeField] GameObject MysanaGSHandL;
    [SerializeField] GameObject MysanaTAHandR;

    /// <summary>
    /// Kortakosh's objects, shown for id 7.
    /// </summary>
    [SerializeField] GameObject KortakoshWarWeapons;
    [SerializeField] GameObject KortakoshCBHandR;
    [SerializeField] GameObject KortakoshCBHandL;
    [SerializeField] GameObject KortakoshMSHandR;
    [SerializeField] GameObject KortakoshMSHandL;
    [SerializeField] GameObject KortakoshGSHandR;
    [SerializeField] GameObject KortakoshGSHandL;
    [SerializeField] GameObject KortakoshTAHandR;

    /// <summary>
    /// Dalrevio's objects, shown for id 8.
    /// </summary>
    [SerializeField] GameObject Dalrevio1hSwordHand;
    [SerializeField] GameObject Dalrevio1hSword;
    [SerializeField] GameObject DalrevioTorchHand;
    [SerializeField] GameObject DalrevioShieldHand;
    [SerializeField] GameObject DalrevioShield;
    [SerializeField] GameObject DalrevioCBHandR;
    [SerializeField] GameObject DalrevioCBHandL;
    [SerializeField] GameObject DalrevioMSHandR;
    [SerializeField] GameObject DalrevioMSHandL;
    [SerializeField] GameObject DalrevioGSHandR;
    [SerializeField] GameObject DalrevioGSHandL;
    [SerializeField] GameObject DalrevioTAHandR;

    /// <summary>
    /// Tobias's objects, shown for id 9.
    /// </summary>
    [SerializeField] GameObject TobiasCrusaderWeapons;
    [SerializeField] GameObject TobiasCBHandR;
    [SerializeField] GameObject TobiasCBHandL;
    [SerializeField] GameObject TobiasMSHandR;
    [SerializeField] GameObject TobiasMSHandL;
    [SerializeField] GameObject TobiasGSHandR;
    [SerializeField] GameObject TobiasGSHandL;
    [SerializeField] GameObject TobiasTAHandR;


    // Update is called once per frame
    void Update()
    {
        // The intensity is written only in the frame the request arrives. Clearing the flag
        // afterward keeps the write from running again on later frames.
        if (GrainEffectOn == true)
        {
            // The setting is fetched again on each request, so it always comes from the profile
            // currently assigned to the volume.
            volume.profile.TryGetSettings(out _grain);
            _grain.intensity.value = 1;

            volume2.profile.TryGetSettings(out _grain2);
            _grain2.intensity.value = 1;

            // Cleared after both volumes are updated, so one request changes both.
            GrainEffectOn = false;
        }

        if (GrainEffectOff == true)
        {
            // Same steps as the request above, with intensity 0.
            volume.profile.TryGetSettings(out _grain);
            _grain.intensity.value = 0;

            volume2.profile.TryGetSettings(out _grain2);
            _grain2.intensity.value = 0;


            // Cleared here so the grain stays off until some code sets a request flag again.
            GrainEffectOff = false;
        }

        // Copied before the change block, so it follows CharacterInPlay even in frames with no
        // change request.
        InternalChar = CharacterInPlay;

        // Hide all, then show one. Switching from id 2 to id 5 first hides Balthor's objects along
        // with every other character's, then enables Dahkil's, so nothing from the previous
        // character stays visible.
        if (ChangeCharacter == true)
        {
            // All 88 objects of the nine characters are turned off, not just the previous
            // character's, because the previous id is never stored.
            Herwig1hSwordHand.SetActive(false);
            Herwig1hSword.SetActive(false);
            HerwigTorchHand.SetActive(false);
            HerwigShieldHand.SetActive(false);
            HerwigShield.SetActive(false);
            HerwigCBHandR.SetActive(false);
            HerwigCBHandL.SetActive(false);
            HerwigMSHandR.SetActive(false);
            HerwigMSHandL.SetActive(false);
            HerwigGSHandR.SetActive(false);
            HerwigGSHandL.SetActive(false);
            HerwigTAHandR.SetActive(false);

            BalthorAxeHand.SetActive(false);
            BalthorAxe.SetActive(false);
            BalthorTorchHand.SetActive(false);
            BalthorShieldHand.SetActive(false);
            BalthorShield.SetActive(false);
            BalthorCBHandR.SetActive(false);
            BalthorCBHandL.SetActive(false);
            BalthorMSHandR.SetActive(false);
            BalthorMSHandL.SetActive(false);
            BalthorGSHandR.SetActive(false);
            BalthorGSHandL.SetActive(false);
            BalthorTAHandR.SetActive(false);

            AnamusFists.SetActive(false);
            AnamusCBHandR.SetActive(false);
            AnamusCBHandL.SetActive(false);
            AnamusMSHandR.SetActive(false);
            AnamusMSHandL.SetActive(false);
            AnamusGSHandR.SetActive(false);
            AnamusGSHandL.SetActive(false);
            AnamusTAHandR.SetActive(false);

            AldrenDaggers.SetActive(false);
            AldrenCBHandR.SetActive(false);
            AldrenCBHandL.SetActive(false);
            AldrenMSHandR.SetActive(false);
            AldrenMSHandL.SetActive(false);
            AldrenGSHandR.SetActive(false);
            AldrenGSHandL.SetActive(false);
            AldrenTAHandR.SetActive(false);

            Dahkil1hSwordHand.SetActive(false);
            Dahkil1hSword.SetActive(false);
            DahkilTorchHand.SetActive(false);
            DahkilShieldHand.SetActive(false);
            DahkilShield.SetActive(false);
            DahkilCBHandR.SetActive(false);
            DahkilCBHandL.SetActive(false);
            DahkilMSHandR.SetActive(false);
            DahkilMSHandL.SetActive(false);
            DahkilGSHandR.SetActive(false);
            DahkilGSHandL.SetActive(false);
            DahkilTAHandR.SetActive(false);

            MysanaCasting.SetActive(false);
            MysanaCBHandR.SetActive(false);
            MysanaCBHandL.SetActive(false);
            MysanaMSHandR.SetActive(false);
            MysanaMSHandL.SetActive(false);
            MysanaGSHandR.SetActive(false);
            MysanaGSHandL.SetActive(false);
            MysanaTAHandR.SetActive(false);

            KortakoshWarWeapons.SetActive(false);
            KortakoshCBHandR.SetActive(false);
            KortakoshCBHandL.SetActive(false);
            KortakoshMSHandR.SetActive(false);
            KortakoshMSHandL.SetActive(false);
            KortakoshGSHandR.SetActive(false);
            KortakoshGSHandL.SetActive(false);
            KortakoshTAHandR.SetActive(false);

            Dalrevio1hSwordHand.SetActive(false);
            Dalrevio1hSword.SetActive(false);
            DalrevioTorchHand.SetActive(false);
            DalrevioShieldHand.SetActive(false);
            DalrevioShield.SetActive(false);
            DalrevioCBHandR.SetActive(false);
            DalrevioCBHandL.SetActive(false);
            DalrevioMSHandR.SetActive(false);
            DalrevioMSHandL.SetActive(false);
            DalrevioGSHandR.SetActive(false);
            DalrevioGSHandL.SetActive(false);
            DalrevioTAHandR.SetActive(false);

            TobiasCrusaderWeapons.SetActive(false);
            TobiasCBHandR.SetActive(false);
            TobiasCBHandL.SetActive(false);
            TobiasMSHandR.SetActive(false);
            TobiasMSHandL.SetActive(false);
            TobiasGSHandR.SetActive(false);
            TobiasGSHandL.SetActive(false);
            TobiasTAHandR.SetActive(false);

            // Herwig, Balthor, Dahkil and Dalrevio have twelve objects (weapon, torch and shield
            // parts); the rest have eight.
            if (CharacterInPlay == 1)
            {
                // With CharacterInPlay at 1 only this block runs. The ids are checked by separate
                // ifs, but the values are distinct, so at most one block matches.
                Herwig1hSwordHand.SetActive(true);
                Herwig1hSword.SetActive(true);
                HerwigTorchHand.SetActive(true);
                HerwigShieldHand.SetActive(true);
                HerwigShield.SetActive(true);
                HerwigCBHandR.SetActive(true);
                HerwigCBHandL.SetActive(true);
                HerwigMSHandR.SetActive(true);
                HerwigMSHandL.SetActive(true);
                HerwigGSHandR.SetActive(true);
                HerwigGSHandL.SetActive(true);
                HerwigTAHandR.SetActive(true);
            }

            // Id 2 shows Balthor's objects, which fill the same twelve slots as Herwig's.
            if (CharacterInPlay == 2)
            {
                 BalthorAxeHand.SetActive(true);
                 BalthorAxe.SetActive(true);
                 BalthorTorchHand.SetActive(true);
                 BalthorShieldHand.SetActive(true);
                 BalthorShield.SetActive(true);
                 BalthorCBHandR.SetActive(true);
                 BalthorCBHandL.SetActive(true);
                 BalthorMSHandR.SetActive(true);
                 BalthorMSHandL.SetActive(true);
                 BalthorGSHandR.SetActive(true);
                 BalthorGSHandL.SetActive(true);
                 BalthorTAHandR.SetActive(true);
            }

            // From here on, blocks for ids 3, 4, 6, 7 and 9 enable eight objects each, and ids 5
            // and 8 enable twelve.
            if (CharacterInPlay == 3)
            {
                 AnamusFists.SetActive(true);
                 AnamusCBHandR.SetActive(true);
                 AnamusCBHandL.SetActive(true);
                 AnamusMSHandR.SetActive(true);
                 AnamusMSHandL.SetActive(true);
                 AnamusGSHandR.SetActive(true);
                 AnamusGSHandL.SetActive(true);
                 AnamusTAHandR.SetActive(true);
            }

            if (CharacterInPlay == 4)
            {
                 AldrenDaggers.SetActive(true);
                 AldrenCBHandR.SetActive(true);
                 AldrenCBHandL.SetActive(true);
                 AldrenMSHandR.SetActive(true);
                 AldrenMSHandL.SetActive(true);
                 AldrenGSHandR.SetActive(true);
                 AldrenGSHandL.SetActive(true);
                 AldrenTAHandR.SetActive(true);
            }

            if (CharacterInPlay == 5)
            {
                 Dahkil1hSwordHand.SetActive(true);
                 Dahkil1hSword.SetActive(true);
                 DahkilTorchHand.SetActive(true);
                 DahkilShieldHand.SetActive(true);
                 DahkilShield.SetActive(true);
                 DahkilCBHandR.SetActive(true);
                 DahkilCBHandL.SetActive(true);
                 DahkilMSHandR.SetActive(true);
                 DahkilMSHandL.SetActive(true);
                 DahkilGSHandR.SetActive(true);
                 DahkilGSHandL.SetActive(true);
                 DahkilTAHandR.SetActive(true);
            }

            if (CharacterInPlay == 6)
            {
                 MysanaCasting.SetActive(true);
                 MysanaCBHandR.SetActive(true);
                 MysanaCBHandL.SetActive(true);
                 MysanaMSHandR.SetActive(true);
                 MysanaMSHandL.SetActive(true);
                 MysanaGSHandR.SetActive(true);
                 MysanaGSHandL.SetActive(true);
                 MysanaTAHandR.SetActive(true);
            }

            if (CharacterInPlay == 7)
            {
                 KortakoshWarWeapons.SetActive(true);
                 KortakoshCBHandR.SetActive(true);
                 KortakoshCBHandL.SetActive(true);
                 KortakoshMSHandR.SetActive(true);
                 KortakoshMSHandL.SetActive(true);
                 KortakoshGSHandR.SetActive(true);
                 KortakoshGSHandL.SetActive(true);
                 KortakoshTAHandR.SetActive(true);
            }

            if (CharacterInPlay == 8)
            {
                 Dalrevio1hSwordHand.SetActive(true);
                 Dalrevio1hSword.SetActive(true);
                 DalrevioTorchHand.SetActive(true);
                 DalrevioShieldHand.SetActive(true);
                 DalrevioShield.SetActive(true);
                 DalrevioCBHandR.SetActive(true);
                 DalrevioCBHandL.SetActive(true);
                 DalrevioMSHandR.SetActive(true);
                 DalrevioMSHandL.SetActive(true);
                 DalrevioGSHandR.SetActive(true);
                 DalrevioGSHandL.SetActive(true);
                 DalrevioTAHandR.SetActive(true);
            }

            if (CharacterInPlay == 9)
            {
                 // Id 9 is the highest id handled; a value of 10 or 0 matches no block.
                 TobiasCrusaderWeapons.SetActive(true);
                 TobiasCBHandR.SetActive(true);
                 TobiasCBHandL.SetActive(true);
                 TobiasMSHandR.SetActive(true);
                 TobiasMSHandL.SetActive(true);
                 TobiasGSHandR.SetActive(true);
                 TobiasGSHandL.SetActive(true);
                 TobiasTAHandR.SetActive(true);
            }


            // Cleared only after the show step, so the whole swap finishes within one frame. An id
            // outside 1 to 9 still clears the flag and leaves no character equipment visible.
            ChangeCharacter = false;
        }
    }
}
