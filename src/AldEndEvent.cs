/*
 * Plays a scripted cutscene after something elsewhere sets the static DoAldEndEvent flag, then
 * records a one-time unlock and loads another scene. Update polls the flag and starts the DoTalk1
 * coroutine once. DoTalk1 hides the player, gameplay camera and UI behind black screens, swaps in
 * a cutscene camera and character set, and shows three timed lines in the shared dialogue box. It
 * then saves the unlock to PlayerPrefs, reports a Steam achievement when Steam is up, and loads
 * build index 2. The whole sequence waits 2.5+1+1+5+0.5+5+0.5+5+2.5 = 23 seconds before the scene
 * change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using Steamworks;

public class AldEndEvent : MonoBehaviour
{
    public GameObject BlackScreen;   
    public GameObject PlayCanvas;
    public GameObject ThePlayer;
    public GameObject CameraX;
    public GameObject Characters1;
    public GameObject CharactersX;
    public GameObject BlackScreen2;
    public GameObject BlackScreen3;
    public GameObject Mysana;
    public GameObject Dahkil;

    public GameObject DialogueBox;
    public TMP_Text DialogueNameText;
    public TMP_Text DialogueText;

    /// <summary>
    /// Static trigger that other code sets to start the cutscene; Update clears it after starting,
    /// so one set gives one run.
    /// </summary>
    public static bool DoAldEndEvent;
    
    void Update()
    {
        // Polled every frame; JournalOff is set first so the journal is off before the cutscene
        // starts.
        if (DoAldEndEvent)
        {
            JournalMenu.JournalOff = true;
            StartCoroutine(DoTalk1());
            // Cleared in the same frame the coroutine starts, otherwise the next Update would
            // start a second overlapping copy.
            DoAldEndEvent = false;
        }
    }

    IEnumerator DoTalk1()
    {
        BlackScreen.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        BlackScreen.SetActive(false);
        // Camera and character swaps happen while BlackScreen is off but BlackScreen2 goes on in
        // the same frame, so nothing is drawn between the two.
        CameraX.SetActive(true); 
        PlayerCameraControl.PlayerCamOff = true;
        ThePlayer.SetActive(false);
        PlayCanvas.SetActive(false);
        Characters1.SetActive(false);
        CharactersX.SetActive(true);
        BlackScreen2.SetActive(true);
        PlayerOnEnable.InfrontOfCharacter = 0;
        yield return new WaitForSeconds(1f);
        BlackScreen2.SetActive(false);
        yield return new WaitForSeconds(1f);

        // Each line shows for 5 s, and the box is hidden for 0.5 s between speakers.
        DialogueBox.SetActive(true);
        Mysana.GetComponent<Animator>().SetTrigger("Greet1");
        DialogueNameText.text = "Mysana";
        DialogueText.text = "You threw your lot in with the wrong side, Aldren.";
        yield return new WaitForSeconds(5f);
        Mysana.GetComponent<Animator>().SetTrigger("BackToIdle");
        DialogueBox.SetActive(false);
        yield return new WaitForSeconds(0.5f); 
        DialogueBox.SetActive(true);
        Dahkil.GetComponent<Animator>().SetTrigger("Greet1");
        DialogueNameText.text = "Dahkil";
        DialogueText.text = "Did you really think you could beat all of us?";
        yield return new WaitForSeconds(5f);
        Dahkil.GetComponent<Animator>().SetTrigger("BackToIdle");
        DialogueBox.SetActive(false);
        yield return new WaitForSeconds(0.5f); 
        DialogueBox.SetActive(true);
        // The third speaker has no model field here, so no animator trigger is sent for this line.
        DialogueNameText.text = "Herwig";
        DialogueText.text = "Tie him up, I'm going to r... Kill him.";
        yield return new WaitForSeconds(5f);
        DialogueBox.SetActive(false);

        // BlackScreen3 stays on through the unlock and the scene load, covering the switch.
        BlackScreen3.SetActive(true);
        yield return new WaitForSeconds(2.5f); 
        
        // The unlock runs only the first time; GlobalStats.UnlockKortakosh blocks later runs from
        // saving again or re-sending the achievement.
        if(GlobalStats.UnlockKortakosh == false)
        {
            PlayerPrefs.SetInt("SaveUnlockKortakosh", 1);     
            PlayerPrefs.Save();     
            // The PlayerPrefs save happens whether or not Steam is running; only the achievement
            // needs SteamManager.Initialized.
            if(SteamManager.Initialized) {                  
                SteamUserStats.SetAchievement("NECROSLAYER_UNLOCKKORTAKOSH");
                SteamUserStats.StoreStats();
            }
            GlobalStats.UnlockKortakosh = true;
        }

        // Loads by build index, so reordering the build's scene list changes which scene follows
        // the cutscene.
        SceneManager.LoadScene(2);  
    }
}
