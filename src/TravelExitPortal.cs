/*
 * Sends the player out of a portal scene, back to the area they entered it from, once the player's
 * trigger area enters this trigger. It reads PortalManager.PortalEnterLocation, which
 * TravelIntoPortal writes, and uses it to pick both the build index to load and the spawn value
 * for that area's manager. Loading runs in a coroutine that freezes look input, shows a loader and
 * holds scene activation until the progress bar has caught up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TravelExitPortal : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject LoaderUI;
    public Slider progressSlider;

    public AudioSource PortalEnterFx;

    private int SceneNumber;
    private int loadGen;

    public GameObject PlayCanvas;


    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("CameraRoot");
    }

    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay fires on every physics step while the colliders overlap. loadGen blocks a
        // second coroutine, and StartCoroutine runs the body up to its first yield at once, so
        // loadGen is already 1 by the next step.
        if (other.gameObject.tag == "PlayerArea" && loadGen == 0)
        {
            StartCoroutine(LoadNextScene());
        }
    }

    IEnumerator LoadNextScene()
    {
        GlobalHealth.PlayerActive = false;
        LoaderUI.SetActive(true);
        UpgradeMenu.SoulStoneActive = true;

        ThePlayer.GetComponent<EFPController.SmoothLook>().enabled = false;
        PortalEnterFx.Play();

        progressSlider.value = 0;
        loadGen = 1;

        PlayCanvas.SetActive(false);
        yield return new WaitForSeconds(0.1f);


        PortalManager.InsidePortal = false;

        // Values 0 to 10 each set one destination manager's spawn value and a build index. The
        // Ashlands entry portal writes 9, which matches the Ashlands branch here.
        if (PortalManager.PortalEnterLocation == 0)
        {
            CryptsManager.Location = 2;
            SceneNumber = 31;
        }
        if (PortalManager.PortalEnterLocation == 1)
        {
            OldRoadManager.OldRoadLocation = 1;
            SceneNumber = 5;
        }
        if (PortalManager.PortalEnterLocation == 2)
        {
            NorthPlainsManager.NorthPlainsLocation = 1;
            SceneNumber = 9;
        }
        if (PortalManager.PortalEnterLocation == 3)
        {
            NorthRoadManager.NorthRoadLocation = 1;
            SceneNumber = 10;
        }
        if (PortalManager.PortalEnterLocation == 4)
        {
            HinterlandsManager.HinterlandsLocation = 1;
            SceneNumber = 11;
        }
        if (PortalManager.PortalEnterLocation == 5)
        {
            FayMeadowsManager.FayMeadowsLocation = 1;
            SceneNumber = 17;
        }
        if (PortalManager.PortalEnterLocation == 6)
        {
            ForestManager.ForestLocation = 1;
            SceneNumber = 19;
        }
        if (PortalManager.PortalEnterLocation == 7)
        {
            ForestOutpostManager.ForestOutpostLocation = 1;
            SceneNumber = 20;
        }
        if (PortalManager.PortalEnterLocation == 8)
        {
            CanyonManager.Location = 1;
            SceneNumber = 22;
        }
        if (PortalManager.PortalEnterLocation == 9)
        {
            AshlandsManager.Location = 1;
            SceneNumber = 24;
        }
        if (PortalManager.PortalEnterLocation == 10)
        {
            DIUpperTowerManager.Location = 1;
            SceneNumber = 29;
        }

        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(SceneNumber);
        // While activation is held, Unity reports progress only up to 0.9, which is why 0.9 is the
        // release point below. MoveTowards raises the shown value by at most Time.deltaTime per
        // frame, so the bar takes at least about 0.9 seconds even when loading is instant.
        asyncOperation.allowSceneActivation = false;
        float progress = 0;

        while (!asyncOperation.isDone)
        {
            progress = Mathf.MoveTowards(progress, asyncOperation.progress, Time.deltaTime);
            progressSlider.value = progress;
            if (progress >= 0.9f)
            {
                progressSlider.value = 1f;
                asyncOperation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
