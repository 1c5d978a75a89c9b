/*
 * Sets up the gate area when the scene starts. It spawns the player at the entry matching the
 * static Location, restores the controls and flags that IntoZone switched off for loading, and
 * switches enemies on from static per-type counters. Each counter is compared against a descending
 * list of thresholds, so a higher counter switches on fewer enemies of that type, and enemies not
 * switched on keep whatever state the scene gives them. More enemies are added at higher
 * GlobalStats.DifficultyLvl values. The counters are static, so they keep their values across
 * scene loads.
 */
using UnityEngine;
using EFPController;
using TMPro;
using UnityEngine.UI;
using Steamworks;
using UnityEngine.SceneManagement;
public class NekroGateManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromAshlands;
    public Transform FromNekroInside;
    /// <summary>
    /// 0 spawns at FromAshlands and 1 at FromNekroInside; any other value leaves the player at its
    /// current position.
    /// </summary>
    public static int Location;
    /// <summary>
    /// Only read in Start here. Each counter decides how many of its enemy group are switched on,
    /// and 0 switches on the whole group.
    /// </summary>
    public static int EnemyCountZombie;
    public static int EnemyCountCreep;
    public static int EnemyCountSkeleMelee;
    public static int EnemyCountSkeleMagic;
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
    public GameObject Enemy16;
    public GameObject Enemy17;
    public GameObject Enemy18;
    public GameObject Enemy19;
    public GameObject Enemy20;
    public GameObject Enemy21;
    public GameObject Enemy22;
    public GameObject Enemy23;
    public GameObject Enemy24;
    public GameObject Enemy25;
    public GameObject Enemy26;
    public static int EnemyHardCt1;
    public GameObject EnemyHard1;
    public static int EnemyUHardCt1;
    public GameObject EnemyUHard1;
    public GameObject EnemyUHard2;
    public GameObject EnemyUHard3;
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        if(Location == 0)
        {
            ThePlayer.transform.position = FromAshlands.transform.position;
            ThePlayer.transform.eulerAngles = FromAshlands.transform.eulerAngles;
        }
        if(Location == 1)
        {
            ThePlayer.transform.position = FromNekroInside.transform.position;
            ThePlayer.transform.eulerAngles = FromNekroInside.transform.eulerAngles;
        }
        ThePlayer.GetComponent<PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        // Magic group: a counter c switches on Enemy26 down to Enemy(22+c). For example, a counter
        // of 2 switches on Enemy26, Enemy25 and Enemy24, and a counter of 5 or more switches on
        // none.
        if(EnemyCountSkeleMagic < 5)
        {
            Enemy26.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 4)
        {
            Enemy25.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 3)
        {
            Enemy24.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 2)
        {
            Enemy23.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 1)
        {
            Enemy22.SetActive(true);
        }
        // The melee group follows the same pattern with Enemy21 to Enemy17 and a cap of 5.
        if(EnemyCountSkeleMelee < 5)
        {
            Enemy21.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 4)
        {
            Enemy20.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 3)
        {
            Enemy19.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 2)
        {
            Enemy18.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 1)
        {
            Enemy17.SetActive(true);
        }
        // Zombies use ten slots, Enemy16 to Enemy7, so a counter of 10 or more switches none on.
        if(EnemyCountZombie < 10)
        {
            Enemy16.SetActive(true);
        }
        if(EnemyCountZombie < 9)
        {
            Enemy15.SetActive(true);
        }
        if(EnemyCountZombie < 8)
        {
            Enemy14.SetActive(true);
        }
        if(EnemyCountZombie < 7)
        {
            Enemy13.SetActive(true);
        }
        if(EnemyCountZombie < 6)
        {
            Enemy12.SetActive(true);
        }
        if(EnemyCountZombie < 5)
        {
            Enemy11.SetActive(true);
        }
        if(EnemyCountZombie < 4)
        {
            Enemy10.SetActive(true);
        }
        if(EnemyCountZombie < 3)
        {
            Enemy9.SetActive(true);
        }
        if(EnemyCountZombie < 2)
        {
            Enemy8.SetActive(true);
        }
        if(EnemyCountZombie < 1)
        {
            Enemy7.SetActive(true);
        }
        // Creeps use six slots, Enemy6 to Enemy1.
        if(EnemyCountCreep < 6)
        {
            Enemy6.SetActive(true);
        }
        if(EnemyCountCreep < 5)
        {
            Enemy5.SetActive(true);
        }
        if(EnemyCountCreep < 4)
        {
            Enemy4.SetActive(true);
        }
        if(EnemyCountCreep < 3)
        {
            Enemy3.SetActive(true);
        }
        if(EnemyCountCreep < 2)
        {
            Enemy2.SetActive(true);
        }
        if(EnemyCountCreep < 1)
        {
            Enemy1.SetActive(true);
        }
        // Level 3 and above also passes this check, so on those levels both EnemyHard1 and the
        // ultra-hard group can appear.
        if(GlobalStats.DifficultyLvl >= 2)
        {
            if(EnemyHardCt1 == 0)
            {
                EnemyHard1.SetActive(true);
            }
        }
        if(GlobalStats.DifficultyLvl >= 3)
        {
            // Same descending pattern: a counter of 1 switches on EnemyUHard2 and EnemyUHard3 but
            // leaves EnemyUHard1 untouched.
            if(EnemyUHardCt1 < 1)
            {
                EnemyUHard1.SetActive(true);
            }
            if(EnemyUHardCt1 < 2)
            {
                EnemyUHard2.SetActive(true);
            }
            if(EnemyUHardCt1 < 3)
            {
                EnemyUHard3.SetActive(true);
            }
        }
    }
}
