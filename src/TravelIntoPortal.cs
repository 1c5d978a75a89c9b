/*
 * Moves the player from an area into a randomly chosen portal scene once the player's trigger area
 * enters this trigger. The inspector bools name the area this portal stands in; the matching
 * branch flags that area's manager and records PortalManager.PortalEnterLocation, so
 * TravelExitPortal can send the player back there. Look input is frozen and the loader shown
 * before loading, and activation is held until the progress bar catches up, as in
 * TravelExitPortal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TravelIntoPortal : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject LoaderUI;
    public Slider progressSlider;

    public AudioSource PortalEnterFx;

    private int SceneNumber;
    private int sceneNumberGen;

    /// <summary>
    /// If several bools are true, every matching manager is flagged and the last matching branch
    /// decides PortalEnterLocation. With none true, the earlier value is kept.
    /// </summary>
    [SerializeField] private bool CryptPortal;
    [SerializeField] private bool OldRoadPortal;
    [SerializeField] private bool NorthPlainsPortal;
    [SerializeField] private bool NorthRoadPortal;
    [SerializeField] private bool HinterlandsPortal;
    [SerializeField] private bool FayMeadowsPortal;
    [SerializeField] private bool ForestPortal;
    [SerializeField] private bool AshlandsPortal;

    private int loadGen;

    public GameObject PlayCanvas;


    // Start is called before the first frame update
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("CameraRoot");
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && loadGen == 0)
        {
            // loadGen is set inside the coroutine before its first yield, which StartCoroutine
            // runs at once, so later trigger steps do not start a second load.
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

        // Marks the player as inside a portal; TravelExitPortal clears this flag on the way out.
        PortalManager.InsidePortal = true;
        PortalManager.Location = 0;

        if (CryptPortal == true)
        {
            CryptsManager.PortalGateEntered = true;
            PortalManager.PortalEnterLocation = 0;
        }
        if (OldRoadPortal == true)
        {
            OldRoadManager.PortalGateEntered = true;
            PortalManager.PortalEnterLocation = 1;
        }
        if (NorthPlainsPortal == true)
        {
            NorthPlainsManager.PortalGateEntered = true;
            PortalManager.PortalEnterLocation = 2;
        }
        if (NorthRoadPortal == true)
        {
            NorthRoadManager.PortalGateEntered = true;
            PortalManager.PortalEnterLocation = 3;
        }
        if (HinterlandsPortal == true)
        {
            HinterlandsManager.PortalGateEntered = true;
            PortalManager.PortalEnterLocation = 4;
        }
        if (FayMeadowsPortal == true)
        {
            FayMeadowsManager.PortalGateEntered = true;
            PortalManager.PortalEnterLocation = 5;
        }
        if (ForestPortal == true)
        {
            ForestManager.PortalGateEntered = true;
            PortalManager.PortalEnterLocation = 6;
        }
        if (AshlandsPortal == true)
        {
            AshlandsManager.PortalGateEntered = true;
            // Ashlands records 9, not 7, and TravelExitPortal maps 9 back to the Ashlands scene at
            // build index 24.
            PortalManager.PortalEnterLocation = 9;
        }

        // Range(1, 10) yields 1 to 9, so each of the nine portal scenes at build indices 32 to 40
        // has a one in nine chance. SceneNumber always ends up as sceneNumberGen + 31.
        sceneNumberGen = Random.Range(1, 10);

        if (sceneNumberGen == 1)
        {
            SceneNumber = 32;
        }
        if (sceneNumberGen == 2)
        {
            SceneNumber = 33;
        }
        if (sceneNumberGen == 3)
        {
            SceneNumber = 34;
        }
        if (sceneNumberGen == 4)
        {
            SceneNumber = 35;
        }
        if (sceneNumberGen == 5)
        {
            SceneNumber = 36;
        }
        if (sceneNumberGen == 6)
        {
            SceneNumber = 37;
        }
        if (sceneNumberGen == 7)
        {
            SceneNumber = 38;
        }
        if (sceneNumberGen == 8)
        {
            SceneNumber = 39;
        }
        if (sceneNumberGen == 9)
        {
            SceneNumber = 40;
        }

        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(SceneNumber);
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
