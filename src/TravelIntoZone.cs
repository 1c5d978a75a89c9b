/*
 * Loads a named scene once the player's trigger area enters this trigger. First it writes every
 * area manager's spawn value from this instance's inspector fields, using 0 for any field left
 * unset. The manager of the loaded scene then reads its own value in Start to pick a spawn point.
 * The load starts in OnTriggerStay, and the coroutine sets the portal flag, plays an optional
 * sound and drives the progress bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TravelIntoZone : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject LoaderUI;
    public Slider progressSlider;
    public GameObject PlayCanvas;

    public bool EnterPortal;
    public bool ExitPortal;

    /// <summary>
    /// The scene is loaded by this name, not by build index as the portal scripts do.
    /// </summary>
    [SerializeField] private string SetScene;
    [SerializeField] private int GraveyardLocation;
    [SerializeField] private int OldRoadLocation;
    [SerializeField] private int NorthRoadLocation;
    [SerializeField] private int NorthPlainsLocation;
    [SerializeField] private int HinterlandsLocation;
    [SerializeField] private int FayMeadowsLocation;
    [SerializeField] private int ForestLocation;
    [SerializeField] private int ForestOutpostLocation;
    [SerializeField] private int AshlandOutpostLocation;
    [SerializeField] private int CanyonLocation;
    [SerializeField] private int AshlandsLocation;
    [SerializeField] private int PortalPassageLocation;
    [SerializeField] private int DIUpperTowerLocation;
    [SerializeField] private int StonewoodPassLocation;
    [SerializeField] private int GrayrockLocation;
    [SerializeField] private int SunderedLocation;

    public bool SoundPlay;
    public AudioSource LoadFx;

    private List<AsyncOperation> scenesToLoad = new List<AsyncOperation>();
    private int loadGen;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("CameraRoot");
    }

    private void OnTriggerStay(Collider other)
    {
        // The same loadGen guard as the portal scripts, set directly here, so each instance queues
        // only one load.
        if (other.gameObject.tag == "PlayerArea" && loadGen == 0)
        {
            GlobalHealth.PlayerActive = false;
            LoaderUI.SetActive(true);
            UpgradeMenu.SoulStoneActive = true;

            ThePlayer.GetComponent<EFPController.SmoothLook>().enabled = false;

            progressSlider.value = 0;
            loadGen = 1;

            PlayCanvas.SetActive(false);

            // Activation is not held here, so the scene switches as soon as it has loaded. The
            // static writes still land first, because the coroutine runs them before its first
            // yield.
            scenesToLoad.Add(SceneManager.LoadSceneAsync(SetScene));
            StartCoroutine(LoadNextScene());
        }
    }

    IEnumerator LoadNextScene()
    {
        if (EnterPortal == true)
        {
            // If both flags are ticked, the ExitPortal step runs last and leaves InsidePortal
            // false. If neither is ticked, the flag keeps its value.
            PortalManager.InsidePortal = true;
        }
        if (ExitPortal == true)
        {
            PortalManager.InsidePortal = false;
        }

        if (SoundPlay == true)
        {
            LoadFx.Play();
        }

        // All sixteen spawn values are written unconditionally, so a field left at 0 sends its
        // area to spawn 0 the next time that area loads.
        GraveyardManager.GraveyardLocation = GraveyardLocation;
        OldRoadManager.OldRoadLocation = OldRoadLocation;
        NorthRoadManager.NorthRoadLocation = NorthRoadLocation;
        NorthPlainsManager.NorthPlainsLocation = NorthPlainsLocation;
        HinterlandsManager.HinterlandsLocation = HinterlandsLocation;
        FayMeadowsManager.FayMeadowsLocation = FayMeadowsLocation;
        ForestManager.ForestLocation = ForestLocation;
        ForestOutpostManager.ForestOutpostLocation = ForestOutpostLocation;
        AshlandOutpostManager.Location = AshlandOutpostLocation;
        CanyonManager.Location = CanyonLocation;
        AshlandsManager.Location = AshlandsLocation;
        TwoWayManager.Location = PortalPassageLocation;
        DIUpperTowerManager.Location = DIUpperTowerLocation;
        StonewoodPassManager.Location = StonewoodPassLocation;
        GrayrockManager.Location = GrayrockLocation;
        SunderedManager.Location = SunderedLocation;

        float totalProgress = 0;

        for (int i = 0; i < scenesToLoad.Count; i++)
        {
            while (!scenesToLoad[i].isDone)
            {
                // Adds each frame's progress to a running total. Example: one operation reporting
                // 0.3 for three frames gives slider values of 0.3, 0.6 and 0.9.
                totalProgress += scenesToLoad[i].progress;
                progressSlider.value = totalProgress / scenesToLoad.Count;
                yield return null;
            }
        }
    }
}
