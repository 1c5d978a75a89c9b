/*
 * On each scene load, rolls five relic chests once per run, moves the player to one of three entry
 * points chosen by the static Location, and activates six enemies according to the static
 * EnemyCount. The relic results, the counter and the location all live in statics, so they survive
 * reloading the scene. DoOnce keeps the chests the same across visits.
 */
using UnityEngine;

public class FrostCaveManager : MonoBehaviour
{
    public GameObject ThePlayer;
    
    public GameObject ThePlayerCam;
    
    public Transform FromSnowSpires;
    
    public Transform FromX;
    
    public Transform FromSnowSpiresUL;
    
    public static int Location;
    
    /// <summary>
    /// Each unit this rises keeps one more enemy, starting from Enemy1, from being activated; at 6
    /// or more none are.
    /// </summary>
    public static int EnemyCount;

    /// <summary>
    /// Static, so the rolls in Start happen only the first time this scene starts in a run.
    /// </summary>
    public static bool DoOnce = false;
    
    public static int RelicChance1;
    
    public static int RelicChance2;
    
    public static int RelicChance3;
    
    public static int RelicChance4;
    
    public static int RelicChance5;
    
    public GameObject RelicChest1;

    public GameObject RelicChest2;
    
    public GameObject RelicChest3;
    
    public GameObject RelicChest4;
    
    public GameObject RelicChest5;

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;
    public GameObject Enemy6;

    private void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        
        if (!DoOnce)
        {
            // Int Range(1, 4) returns 1, 2 or 3. A chest appears only on 1, about one time in
            // three, and each roll is independent.
            RelicChance1 = UnityEngine.Random.Range(1, 4);
            RelicChance2 = UnityEngine.Random.Range(1, 4);
            RelicChance3 = UnityEngine.Random.Range(1, 4);
            RelicChance4 = UnityEngine.Random.Range(1, 4);
            RelicChance5 = UnityEngine.Random.Range(1, 4);
            DoOnce = true;
        }
        
        if (RelicChance1 == 1)
        {
            RelicChest1.SetActive(true);
        }
        if (RelicChance2 == 1)
        {
            RelicChest2.SetActive(true);
        }
        if (RelicChance3 == 1 )
        {
            RelicChest3.SetActive(true);
        }
        if (RelicChance4 == 1)
        {
            RelicChest4.SetActive(true);
        }
        if (RelicChance5 == 1)
        {
            RelicChest5.SetActive(true);
        }
        
        // 0 uses FromSnowSpires, 1 uses FromX and 2 uses FromSnowSpiresUL; other values leave the
        // player where the scene placed it.
        if (Location == 0) 
        {
            ThePlayer.transform.position = FromSnowSpires.transform.position;
            ThePlayer.transform.eulerAngles = FromSnowSpires.transform.eulerAngles;
        }
        if (Location == 1) 
        {
            ThePlayer.transform.position = FromX.transform.position;
            ThePlayer.transform.eulerAngles = FromX.transform.eulerAngles;
        }
        if (Location == 2)
        {
            ThePlayer.transform.position = FromSnowSpiresUL.transform.position;
            ThePlayer.transform.eulerAngles = FromSnowSpiresUL.transform.eulerAngles;
        }
        
        ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;

        // With EnemyCount at 2, Enemy6 down to Enemy3 appear and Enemy2 and Enemy1 do not. Only
        // SetActive(true) is called, so skipped objects keep their scene state.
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
