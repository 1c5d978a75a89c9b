/*
 * Loads and toggles the film grain setting. It is saved in PlayerPrefs "grainToggle" as 1 for off,
 * and 0 or absent (GetInt returns 0) for on. Changes are signalled through separate
 * CharacterConfig on and off flags.
 */
using UnityEngine;


public class CustomSettings : MonoBehaviour
{
    bool grainTog = true;

    public GameObject StartToggleOn;
    public GameObject StartToggleOff;

    int loadGrainSettings;

    void Start()
    {
        LoadSettings();
    }

    void LoadSettings()
    {
        loadGrainSettings = PlayerPrefs.GetInt("grainToggle");
        if (loadGrainSettings == 1)
        {
            CharacterConfig.GrainEffectOff = true;
            // Keeps the local state in step with the saved off state, so the next UI_ToggleGrain
            // turns grain back on.
            grainTog = false;
            StartToggleOn.SetActive(false);
            StartToggleOff.SetActive(true);
        }
    }
    public void UI_ToggleGrain()
    {
        // Each call flips the state, sets the matching CharacterConfig flag and saves the new
        // value at once.
        grainTog = !grainTog;
        if (grainTog)
        {
            CharacterConfig.GrainEffectOn = true;
            PlayerPrefs.SetInt("grainToggle", 0);
        }
        else
        {
            CharacterConfig.GrainEffectOff = true;
            PlayerPrefs.SetInt("grainToggle", 1);
        }
    }
}
