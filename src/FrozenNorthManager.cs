/*
 * On each scene load, resets music and dragon state and places the player at its single entry
 * point. It hides the chest and the ice dragon when their static flags are 1, and activates up to
 * fifteen enemies based on the static EnemyCount. All of this happens in Start, and it reads
 * statics that outlive the scene.
 */
using UnityEngine;

public class FrozenNorthManager : MonoBehaviour
{
    public GameObject ThePlayer;
    
    public GameObject ThePlayerCam;
    
    public Transform FromX1;
    
    public static int Location;

    public static int WestSpireChest;
    
    public static int EnemyCount;

    public GameObject IceDragon;
    
    public static int IceDragonDefeated;

    public GameObject RelicChest1;
    
    public GameObject Enemy1;

    public GameObject Enemy2;

    public GameObject Enemy3;

    public GameObject Enemy4;

    public GameObject Enemy5;
    
    public GameObject Enemy6;

    public GameObject Enemy7;

    public GameObject Enemy8;

    public GameObject Enemy9;

    public GameObject Enemy10;
    
    public GameObject Enemy11;

    public GameObject Enemy12;

    public GameObject Enemy13;

    public GameObject Enemy14;

    public GameObject Enemy15;

    private void Start()
    {
        // The music trigger, dragon alert and relayed dragon health are reset on every load, so
        // each entry starts from these fixed values rather than what a previous visit left behind.
        MusicMenu.DoMusicTrigger = 0;
        ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        EleDragonAI.IsAlert = false;
        EleDragonRelayAI.HealthRelay = 0;
        
        // Only Location 0 is handled; any other value leaves the player where the scene placed it.
        if (Location == 0) 
        {
            ThePlayer.transform.position = FromX1.transform.position;
            ThePlayer.transform.eulerAngles = FromX1.transform.eulerAngles;
        }
        
        ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;
        
        // Both flags hide their object only at exactly 1; any other value leaves the object in its
        // scene state.
        if (WestSpireChest == 1)
        {
            RelicChest1.SetActive(false);
        }

        if (IceDragonDefeated == 1)
        {
            IceDragon.SetActive(false);
        }
        
        // With EnemyCount at 14 only Enemy15 appears; at 15 or more none do, and at 0 all fifteen
        // appear. Only SetActive(true) is called, so skipped enemies keep their scene state.
        if (EnemyCount < 15)
        {
            Enemy15.SetActive(true);
        }
        if (EnemyCount < 14)
        {
            Enemy14.SetActive(true);
        }
        if (EnemyCount < 13)
        {
            Enemy13.SetActive(true);
        }
        if (EnemyCount < 12)
        {
            Enemy12.SetActive(true);
        }
        if (EnemyCount < 11)
        {
            Enemy11.SetActive(true);
        }
        if (EnemyCount < 10)
        {
            Enemy10.SetActive(true);
        }
        if (EnemyCount < 9)
        {
            Enemy9.SetActive(true);
        }
        if (EnemyCount < 8)
        {
            Enemy8.SetActive(true);
        }
        if (EnemyCount < 7)
        {
            Enemy7.SetActive(true);
        }
        if (EnemyCount < 6)
        {
            Enemy6.SetActive(true);
        }
        if (EnemyCount < 5)
        {
            Enemy5.SetActive(true);
        }
        if (EnemyCount < 4)
        {
            Enemy4.SetActive(true);
        }
        if (EnemyCount < 3)
        {
            Enemy3.SetActive(true);
        }
        if (EnemyCount < 2)
        {
            Enemy2.SetActive(true);
        }
        if (EnemyCount < 1 )
        {
            Enemy1.SetActive(true);
        }
    }
}
