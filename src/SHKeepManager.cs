/*
 * Prepares the Stormhold keep and runs its necromancer fight. Start finds the player and camera by
 * tag, moves the player to the Stormhold entrance when SHKeepLocation is 0, and turns player
 * control back on. If the necromancer is still alive, it is activated and the ghost waves begin.
 * Otherwise the enemy kill switch is turned off. Update shows the exit and the Ghilt dialogue once
 * NecroDeath becomes true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SHKeepManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromStormhold;
    public static int SHKeepLocation;
    public GameObject Ghost1, Ghost2, Ghost3, Ghost4, Ghost5, Ghost6, Ghost7, Ghost8, Ghost9, Ghost10, Ghost11, Ghost12, Ghost13, Ghost14, Ghost15, Ghost16, Ghost17, Ghost18, Ghost19, Ghost20;
    public GameObject EnemyKillSwitch;
    public static bool NecroDeath;
    public GameObject TheNecro;
    public GameObject ExitObject;
    public GameObject GhiltDialogue;
    /// <summary>
    /// A per-instance guard, so the exit reveal runs once per scene load. If the scene reloads with
    /// NecroDeath already true, the reveal happens again on the first frame.
    /// </summary>
    bool ExitTrig;

    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        if (SHKeepLocation == 0)
        {
            ThePlayer.transform.position = FromStormhold.transform.position;
            ThePlayer.transform.eulerAngles = FromStormhold.transform.eulerAngles;
        }
        ThePlayer.GetComponent<EFPController.PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook>().enabled = true;
        if (!NecroDeath)
        {
            TheNecro.SetActive(true);
            StartCoroutine(GhostSpawner());
        }
        else
        {
            EnemyKillSwitch.SetActive(false);
        }
    }

    void Update()
    {
        if (NecroDeath == true && ExitTrig == false)
        {
            ExitObject.SetActive(true);
            GhiltDialogue.SetActive(true);
            ExitTrig = true;
        }
    }

    /// <summary>
    /// Releases four waves of five ghosts at about 5, 20, 35 and 50 seconds of scaled time after
    /// Start. Each wave checks NecroDeath first, so killing the necromancer stops later waves but
    /// leaves ghosts already spawned active.
    /// </summary>
    IEnumerator GhostSpawner()
    {
        yield return new WaitForSeconds(5);
        if (!NecroDeath)
        {
            Ghost1.SetActive(true);
            Ghost2.SetActive(true);
            Ghost3.SetActive(true);
            Ghost4.SetActive(true);
            Ghost5.SetActive(true);

        }
        yield return new WaitForSeconds(15);
        if (!NecroDeath)
        {
            Ghost6.SetActive(true);
            Ghost7.SetActive(true);
            Ghost8.SetActive(true);
            Ghost9.SetActive(true);
            Ghost10.SetActive(true);

        }
        yield return new WaitForSeconds(15);
        if (!NecroDeath)
        {
            Ghost11.SetActive(true);
            Ghost12.SetActive(true);
            Ghost13.SetActive(true);
            Ghost14.SetActive(true);
            Ghost15.SetActive(true);

        }
        yield return new WaitForSeconds(15);
        if (!NecroDeath)
        {
            Ghost16.SetActive(true);
            Ghost17.SetActive(true);
            Ghost18.SetActive(true);
            Ghost19.SetActive(true);
            Ghost20.SetActive(true);

        }

    }
}
