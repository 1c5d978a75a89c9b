/*
 * Turns a trigger volume into a scene exit. While a collider tagged PlayerArea overlaps it, a
 * prompt showing ZoningMessage appears and the Action input is armed. Pressing Action freezes
 * mouse look and the play HUD, shows the loader panel, starts loading SetScene asynchronously and
 * runs LoadNextScene. That coroutine first copies this object's serialized spawn indices into the
 * static Location fields of every area manager, which each destination's Start reads to choose a
 * spawn point. It then moves the progress slider until the load finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.InputSystem;
using TMPro;
public class IntoZone : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject LoaderUI;
    public Slider progressSlider; 
    public GameObject PlayCanvas;
    public GameObject ExtraCross;
    public GameObject ActionDisplay;
    /// <summary>
    /// Scene name passed to SceneManager.LoadSceneAsync. The integer fields after it are copied as
    /// a set, so every IntoZone overwrites all managers' spawn indices, not only the destination's.
    /// </summary>
    [SerializeField]
    private string SetScene;
    [SerializeField]
    private string ZoningMessage;
    [SerializeField]
    private int TownLocation;
    [SerializeField]
    private int TwoWayLocation;
    [SerializeField]
    private int GraveyardLocation;
    [SerializeField]
    private int gyDungeonLocation;
    [SerializeField]
    private int OldRoadLocation;
    [SerializeField]
    private int RuinsLocation;
    [SerializeField]
    private int NorthPlainsLocation;
    [SerializeField]
    private int SkyCastleLocation;
    [SerializeField]
    private int NorthRoadLocation;
    [SerializeField]
    private int StormholdLocation;
    [SerializeField]
    private int HinterlandsLocation;
    [SerializeField]
    private int BeachCaveLocation;
    [SerializeField]
    private int SHKeepLocation;
    [SerializeField]
    private int FayMeadowsLocation;
    [SerializeField]
    private int ForestLocation;
    [SerializeField]
    private int NekroGateLocation;
    [SerializeField]
    private int NekroInnerLocation;
    [SerializeField]
    private int DITowerLocation;
    [SerializeField]
    private int DIUpperTowerLocation;
    [SerializeField]
    private int CryptsLocation;
    [SerializeField]
    private int SnowSpiresLocation;
    [SerializeField]
    private int CentralSpireLocation;
    [SerializeField]
    private int FrostCaveLocation;
    [SerializeField]
    private int StonewoodPassLocation;
    [SerializeField]
    private int GrayrockLocation;
    [SerializeField]
    private int OldMineLocation;
    [SerializeField]
    private int MoonshadowLocation;
    [SerializeField]
    private int SunderedLocation;
    [SerializeField]
    private int UnderTownLocation;
    public AudioSource LoadFx;
    /// <summary>
    /// Becomes 1 when a load starts. Action only proceeds while it is 0, and nothing in this class
    /// sets it back, so each instance starts at most one load.
    /// </summary>
    private int loadGen = 0;
    /// <summary>
    /// Set by OnTriggerStay and cleared by OnTriggerExit; Action ignores presses while it is false.
    /// </summary>
    private bool activate = false;
    public TMP_Text ActionText;
    PlayerInputActions obj_PlayerInputActions;
    void Start()
    {
        // Replaces any inspector value with the object tagged CameraRoot, whose SmoothLook
        // component Action disables.
        ThePlayer = GameObject.FindGameObjectWithTag("CameraRoot");
    }
    void Awake() 
    { 
        // Created in Awake because Unity calls OnEnable after Awake, and OnEnable enables this
        // same instance; the lambda routes each performed Action press to Action().
        obj_PlayerInputActions = new PlayerInputActions(); 
        obj_PlayerInputActions.Actions.Enable();
        obj_PlayerInputActions.Actions.Action.performed += ctx => 
        {
            Action();
        };
    }
    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
    void Action()
    {
        if(activate == true && loadGen == 0)
        {
            LoadFx.Play();
            GlobalHealth.PlayerActive = false;
            LoaderUI.SetActive(true);
            // MoonshadowManager, NekroGateManager and NekroInnerManager set PlayerActive back to
            // true and SoulStoneActive back to false in their Start, so these values only last
            // through the loading period.
            UpgradeMenu.SoulStoneActive = true;
            ThePlayer.GetComponent<EFPController.SmoothLook>().enabled = false;
            progressSlider.value = 0;
            loadGen = 1;
            PlayCanvas.SetActive(false);
            // The operation is kept in scenesToLoad so LoadNextScene can poll it. StartCoroutine
            // runs the coroutine up to its first yield straight away, so the static spawn indices
            // are written before the new scene's objects start.
            scenesToLoad.Add(SceneManager.LoadSceneAsync(SetScene));
            StartCoroutine(LoadNextScene());
        }
    }
void OnTriggerStay(Collider other) 
    {
        // Runs on every physics step while the collider stays inside, so the prompt and flag keep
        // being refreshed; only objects tagged PlayerArea count.
        if (other.gameObject.tag == "PlayerArea")
        {
            ExtraCross.SetActive(true);
            ActionDisplay.SetActive(true);
            ActionText.text = ZoningMessage;
            activate = true;
        }
    }
    void OnTriggerExit(Collider other) 
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            // The prompt text is left as it is; the next OnTriggerStay overwrites it.
            ExtraCross.SetActive(false);
            ActionDisplay.SetActive(false);
            activate = false;
        }
    }
 List<AsyncOperation> scenesToLoad = new List<AsyncOperation>();
    IEnumerator LoadNextScene()
    {
        TownManager.TownLocation = TownLocation;
        TwoWayManager.Location = TwoWayLocation;
        GraveyardManager.GraveyardLocation = GraveyardLocation;
        GYDungeonManager.Location = gyDungeonLocation;
        OldRoadManager.OldRoadLocation = OldRoadLocation;
        RuinsManager.RuinsLocation = RuinsLocation;
        NorthPlainsManager.NorthPlainsLocation = NorthPlainsLocation;
        SkyCastleManager.SkyCastleLocation = SkyCastleLocation;
        NorthRoadManager.NorthRoadLocation = NorthRoadLocation;
        StormholdManager.StormholdLocation = StormholdLocation;
        HinterlandsManager.HinterlandsLocation = HinterlandsLocation;
        BeachCaveManager.BeachCaveLocation = BeachCaveLocation;
        SHKeepManager.SHKeepLocation = SHKeepLocation;
        FayMeadowsManager.FayMeadowsLocation = FayMeadowsLocation;
        ForestManager.ForestLocation = ForestLocation;
        NekroGateManager.Location = NekroGateLocation;
        NekroInnerManager.Location = NekroInnerLocation;
        DITowerManager.Location = DITowerLocation;
        DIUpperTowerManager.Location = DIUpperTowerLocation;
        CryptsManager.Location = CryptsLocation;
        SnowSpireManager.Location = SnowSpiresLocation;
        CentralSpireManager.Location = CentralSpireLocation;
        FrostCaveManager.Location = FrostCaveLocation;
        StonewoodPassManager.Location = StonewoodPassLocation;
        GrayrockManager.Location = GrayrockLocation;
        OldMineManager.Location = OldMineLocation;
        MoonshadowManager.Location = MoonshadowLocation;
        SunderedManager.Location = SunderedLocation;
        UnderTownManager.Location = UnderTownLocation;
        float totalProgress = 0f;
        // Waits on each queued operation in turn, yielding one frame per check and updating the
        // slider between frames until isDone is true.
        for (int i = 0; i < scenesToLoad.Count; i++)
        {
            while (!scenesToLoad[i].isDone)
            {
                totalProgress += scenesToLoad[i].progress;
                progressSlider.value = totalProgress / scenesToLoad.Count;
                yield return null;
            }
        }
    }
}
