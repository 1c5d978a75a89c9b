/*
 * Sets up the inner area when the scene starts and tracks when it has been cleared. Start spawns
 * the player by the static Location and restores the controls and flags changed by IntoZone. It
 * rolls the relic chests once, guarded by DoOnce, shows Nekro1 while NecroDeath is false and
 * switches on enemies from static per-group counters using descending thresholds. It also adds
 * difficulty-based enemies and hides each WUP object whose flag is 1. Update raises Vanquished
 * once every counter has reached the value at which Start would switch on none of its group and
 * NecroDeath is true. All of this state is static, so it carries across reloads of the scene.
 */
using UnityEngine;
using EFPController;
using TMPro;
using UnityEngine.UI;
using Steamworks;
using UnityEngine.SceneManagement;
public class NekroInnerManager : MonoBehaviour
{
    public GameObject ThePlayer;
    public GameObject ThePlayerCam;
    public Transform FromNekroGate;
    public Transform FromNekroTower;
    /// <summary>
    /// 0 spawns at FromNekroGate and 1 at FromNekroTower; any other value leaves the player where
    /// it is.
    /// </summary>
    public static int Location;
    public static int EnemyCountZombie;
    public static int EnemyCountX;
    public static int EnemyCountSkeleMelee;
    public static int EnemyCountSkeleMagic;
    public static int EnemyCountZombieIn;
    public static int EnemyCountSkeleMeleeIn;
    public static int EnemyCountSkeleMagicIn;
    public static bool NecroDeath;
    /// <summary>
    /// Guards the relic roll so the chests keep the same outcome each time the scene is entered
    /// again; nothing in this class clears it.
    /// </summary>
    public static bool DoOnce;
    /// <summary>
    /// Set only by Update and never cleared here, so it stays true once the area counts as cleared.
    /// </summary>
    public static bool Vanquished;
    /// <summary>
    /// Each value is 1, 2 or 3 after the roll, and only a 1 shows the matching RelicChest.
    /// </summary>
    public static int RelicChance1;
    public static int RelicChance2;
    public static int RelicChance3;
    public static int RelicChance4;
    public static int RelicChance5;
    public static int RelicChance6;
    public static int RelicChance7;
    public static int RelicChance8;
    public static int RelicChance9;
    public GameObject RelicChest1;
    public GameObject RelicChest2;
    public GameObject RelicChest3;
    public GameObject RelicChest4;
    public GameObject RelicChest5;
    public GameObject RelicChest6;
    public GameObject RelicChest7;
    public GameObject RelicChest8;
    public GameObject RelicChest9;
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
    public GameObject Enemy27;
    public GameObject Enemy28;
    public GameObject Enemy29;
    public GameObject Enemy30;
    public GameObject Enemy31;
    public GameObject Enemy32;
    public GameObject Enemy33;
    public GameObject Enemy34;
    public GameObject Enemy35;
    public GameObject Enemy36;
    public GameObject Enemy37;
    public GameObject Enemy38;
    public GameObject Enemy39;
    public GameObject Enemy40;
    public GameObject Enemy41;
    public GameObject Enemy42;
    public GameObject Enemy43;
    public GameObject Enemy44;
    public GameObject Enemy45;
    public GameObject Nekro1;
    public static int EnemyHardCt1;
    public GameObject EnemyHard1;
    public static int EnemyUHardCt1;
    public GameObject EnemyUHard1;
    public GameObject EnemyUHard2;
    public GameObject EnemyUHard3;
    public static int WUP1;
    public GameObject TheWUP1;
    public static int WUP2;
    public GameObject TheWUP2;
    public static int WUP3;
    public GameObject TheWUP3;
    void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        // These undo the flags IntoZone sets when it starts a load, giving control back to the
        // player.
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        if(Location == 0)
        {
            ThePlayer.transform.position = FromNekroGate.transform.position;
            ThePlayer.transform.eulerAngles = FromNekroGate.transform.eulerAngles;
        }
        if(Location == 1)
        {
            ThePlayer.transform.position = FromNekroTower.transform.position;
            ThePlayer.transform.eulerAngles = FromNekroTower.transform.eulerAngles;
        }
        ThePlayer.GetComponent<PlayerMovement>().enabled = true;
        ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        // Random.Range with int arguments excludes the upper bound, so each roll is 1, 2 or 3 and
        // each chest has its own one-in-three chance. For example, rolls of 1,3,2,1,2,2,3,3,1 show
        // chests 1, 4 and 9.
        if(DoOnce == false)
        {
            RelicChance1 = Random.Range(1, 4);
            RelicChance2 = Random.Range(1, 4);
            RelicChance3 = Random.Range(1, 4);
            RelicChance4 = Random.Range(1, 4);
            RelicChance5 = Random.Range(1, 4);
            RelicChance6 = Random.Range(1, 4);
            RelicChance7 = Random.Range(1, 4);
            RelicChance8 = Random.Range(1, 4);
            RelicChance9 = Random.Range(1, 4);
            DoOnce = true;
        }   
        // Chests with any other roll are left untouched, so their state in the scene decides
        // whether they show.
        if(RelicChance1 == 1)
        {
         RelicChest1.SetActive(true);
        }  
        if(RelicChance2 == 1)
        {
         RelicChest2.SetActive(true);
        }  
        if(RelicChance3 == 1)
        {
         RelicChest3.SetActive(true);
        }  
        if(RelicChance4 == 1)
        {
         RelicChest4.SetActive(true);
        }  
        if(RelicChance5 == 1)
        {
         RelicChest5.SetActive(true);
        }  
        if(RelicChance6 == 1)
        {
         RelicChest6.SetActive(true);
        }  
        if(RelicChance7 == 1)
        {
         RelicChest7.SetActive(true);
        }  
        if(RelicChance8 == 1)
        {
         RelicChest8.SetActive(true);
        }  
        if(RelicChance9 == 1)
        {
         RelicChest9.SetActive(true);
        }  

        // Once NecroDeath is true, Nekro1 keeps its scene state; the same flag is also one of the
        // conditions checked in Update.
        if(NecroDeath == false)
        {
            Nekro1.SetActive(true);
        }
        // The inner groups (suffix In) use their own counters: two magic slots, Enemy45 and
        // Enemy44; seven melee slots, Enemy43 to Enemy37; and nine zombie slots, Enemy36 to
        // Enemy28. Each slot is switched on while the counter is below its threshold.
        if(EnemyCountSkeleMagicIn < 2)
        {
            Enemy45.SetActive(true);
        }
        if(EnemyCountSkeleMagicIn < 1)
        {
            Enemy44.SetActive(true);
        } 
        if(EnemyCountSkeleMeleeIn < 7)
        {
            Enemy43.SetActive(true);
        }      
        if(EnemyCountSkeleMeleeIn < 6)
        {
            Enemy42.SetActive(true);
        }
        if(EnemyCountSkeleMeleeIn < 5)
        {
            Enemy41.SetActive(true);
        }
        if(EnemyCountSkeleMeleeIn < 4)
        {
            Enemy40.SetActive(true);
        }
        if(EnemyCountSkeleMeleeIn < 3)
        {
            Enemy39.SetActive(true);
        }
        if(EnemyCountSkeleMeleeIn < 2)
        {
            Enemy38.SetActive(true);
        }
        if(EnemyCountSkeleMeleeIn < 1)
        {
            Enemy37.SetActive(true);
        }

        if(EnemyCountZombieIn < 9)
        {
            Enemy36.SetActive(true);
        }
        if(EnemyCountZombieIn < 8)
        {
            Enemy35.SetActive(true);
        }
        if(EnemyCountZombieIn < 7)
        {
            Enemy34.SetActive(true);
        }
        if(EnemyCountZombieIn < 6)
        {
            Enemy33.SetActive(true);
        }
        if(EnemyCountZombieIn < 5)
        {
            Enemy32.SetActive(true);
        }
        if(EnemyCountZombieIn < 4)
        {
            Enemy31.SetActive(true);
        }
        if(EnemyCountZombieIn < 3)
        {
            Enemy30.SetActive(true);
        }
        if(EnemyCountZombieIn < 2)
        {
            Enemy29.SetActive(true);
        }
        if(EnemyCountZombieIn < 1)
        {
            Enemy28.SetActive(true);
        }
        // Outer groups: five magic slots, Enemy27 to Enemy23; five melee slots, Enemy22 to
        // Enemy18; and seventeen zombie slots, Enemy17 to Enemy1. A counter c switches on the
        // slots whose threshold is above c; for example, a zombie counter of 15 switches on only
        // Enemy17 and Enemy16.
        if(EnemyCountSkeleMagic < 5)
        {
            Enemy27.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 4)
        {
            Enemy26.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 3)
        {
            Enemy25.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 2)
        {
            Enemy24.SetActive(true);
        }
        if(EnemyCountSkeleMagic < 1)
        {
            Enemy23.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 5)
        {
            Enemy22.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 4)
        {
            Enemy21.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 3)
        {
            Enemy20.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 2)
        {
            Enemy19.SetActive(true);
        }
        if(EnemyCountSkeleMelee < 1)
        {
            Enemy18.SetActive(true);
        }
        if(EnemyCountZombie < 17)
        {
            Enemy17.SetActive(true);
        }
        if(EnemyCountZombie < 16)
        {
            Enemy16.SetActive(true);
        }
        if(EnemyCountZombie < 15)
        {
            Enemy15.SetActive(true);
        }
        if(EnemyCountZombie < 14)
        {
            Enemy14.SetActive(true);
        }
        if(EnemyCountZombie < 13)
        {
            Enemy13.SetActive(true);
        }
        if(EnemyCountZombie < 12)
        {
            Enemy12.SetActive(true);
        }
        if(EnemyCountZombie < 11)
        {
            Enemy11.SetActive(true);
        }
        if(EnemyCountZombie < 10)
        {
            Enemy10.SetActive(true);
        }
        if(EnemyCountZombie < 9)
        {
            Enemy9.SetActive(true);
        }
        if(EnemyCountZombie < 8)
        {
            Enemy8.SetActive(true);
        }
        if(EnemyCountZombie < 7)
        {
            Enemy7.SetActive(true);
        }
        if(EnemyCountZombie < 6)
        {
            Enemy6.SetActive(true);
        }
        if(EnemyCountZombie < 5)
        {
            Enemy5.SetActive(true);
        }
        if(EnemyCountZombie < 4)
        {
            Enemy4.SetActive(true);
        }
        if(EnemyCountZombie < 3)
        {
            Enemy3.SetActive(true);
        }
        if(EnemyCountZombie < 2)
        {
            Enemy2.SetActive(true);
        }
        if(EnemyCountZombie < 1)
        {
            Enemy1.SetActive(true);
        }
        // Difficulty 3 or higher also passes the level 2 check, so both the hard enemy and the
        // ultra-hard group apply there.
        if(GlobalStats.DifficultyLvl >= 2)
        {
            if(EnemyHardCt1 == 0)
            {
                EnemyHard1.SetActive(true);
            }
        }
        if(GlobalStats.DifficultyLvl >= 3)
        {
            // An ultra-hard counter of 2 switches on only EnemyUHard3, and 3 or more switches on
            // none.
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
        // Each WUP flag equal to 1 hides its object; any other value leaves the object in its
        // scene state.
        if(WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }
        if(WUP2 == 1)
        {
            TheWUP2.SetActive(false);
        }
        if(WUP3 == 1)
        {
            TheWUP3.SetActive(false);
        }
    }
void Update()
{   
    // The thresholds 17, 5, 5, 9, 7 and 2 are the counts at which Start switches on none of each
    // group. This fires once every group has reached its count and NecroDeath is set, and the
    // Vanquished test means the assignment happens only once.
    if(EnemyCountZombie >= 17 && EnemyCountSkeleMelee >= 5 && EnemyCountSkeleMagic >= 5 && EnemyCountZombieIn >= 9 && EnemyCountSkeleMeleeIn >= 7 && EnemyCountSkeleMagicIn >= 2 && NecroDeath == true && Vanquished == false)
    {
        Vanquished = true;
        
    }
}
}
