/*
 * Counts presses of the backtick key while the player area is inside this trigger. Five presses
 * turn on the pause menu's cheat menu and play a sound; on the demo screen they also swap the play
 * canvas for the title. Leaving the trigger discards the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheatonEnter : MonoBehaviour
{

    int doCounter;
    bool doPressTrig;

    public bool DemoScreen;

    public GameObject PlayCanvas;
    public GameObject NecroslayerTitle;
    public AudioSource PlaySound;

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "PlayerArea" && Input.GetKeyDown("`") && doPressTrig == false)
        {
            StartCoroutine(DoAddCounter());
            // Blocks further counting until DoAddCounter clears it 0.1 seconds later, so presses
            // closer together than that count once.
            doPressTrig = true;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            doCounter = 0;
        }

    }

    void Update()
    {

        if (doCounter >= 5)
        {
            StartCoroutine(DoPlayerPackage());
            doCounter = 0;
            return;
        }


    }

    IEnumerator DoPlayerPackage()
    {

        PlaySound.Play();

        if(DemoScreen == true)
        {
            NecroslayerTitle.SetActive(true);
            PlayCanvas.SetActive(false);
        }

        PauseMenu1.CheatMenuOn = true;

        yield return new WaitForSeconds(1);
    }


    IEnumerator DoAddCounter()
    {

        doCounter += 1;
        yield return new WaitForSeconds(0.1f);
        doPressTrig = false;
    }

}
