/*
 * Rebuilds the forest on each load from static state that outlives the scene. It hides the portal
 * gate once entered, rolls five relic chests once per run, and moves the player by ForestLocation.
 * It then activates three enemy groups, plus extra enemies at higher difficulty, according to
 * static counters, and may show quest herbs. Update raises Vanquished once all three counters
 * reach the size of their groups. The counters are only read in this class.
 */
using UnityEngine;

public class ForestManager : MonoBehaviour
{
    public GameObject ThePlayer;
    
    public GameObject ThePlayerCam;
    
    public Transform FromFayMeadows;
    
    public Transform FromPortal1;
    
    public Transform FromCave1;
    
    public Transform FromNecropolis;
    
    public static int ForestLocation;
    
    /// <summary>
    /// Counter for the 26 objects Enemy17 to Enemy42. Each unit it rises keeps one more of them,
    /// starting from Enemy17, from being activated.
    /// </summary>
    public static int EnemyCountSkMelee;
    
    /// <summary>
    /// Counter for the 10 objects Enemy7 to Enemy16, gated the same way starting from Enemy7.
    /// </summary>
    public static int EnemyCountSkMagic;
    
    /// <summary>
    /// Counter for the 6 objects Enemy1 to Enemy6, gated the same way starting from Enemy1.
    /// </summary>
    public static int EnemyCountCreep;
    
    /// <summary>
    /// Static, so the relic rolls in Start happen on the first load of the scene in a run and are
    /// reused on every later load.
    /// </summary>
    public static bool DoOnce = false;
    
    /// <summary>
    /// Set by Update and never cleared in this class.
    /// </summary>
    public static bool Vanquished = false;
    
    public static bool PortalGateEntered;
    
    public GameObject PortalGate;
    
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
    
    /// <summary>
    /// Only the value 0 lets EnemyHard1 appear.
    /// </summary>
    public static int EnemyHardCt1;
    
    public GameObject EnemyHard1;
    
    /// <summary>
    /// Gates three objects like the other counters, starting from EnemyUHard1.
    /// </summary>
    public static int EnemyUHardCt1;
    
    public GameObject EnemyUHard1;
    
    public GameObject EnemyUHard2;
    
    public GameObject EnemyUHard3;
    
    public GameObject AldrenHerbGroup;
    
    /// <summary>
    /// The value 1 hides TheWUP1; any other value leaves it in its scene state.
    /// </summary>
    public static int WUP1;
    
    public GameObject TheWUP1;
    
    /// <summary>
    /// An instance field, rerolled on every Start, unlike the static relic rolls.
    /// </summary>
    private int genHerb;
    
    public GameObject Herb1;
    
    public GameObject Herb2;
    
    public GameObject Herb3;
    
    public GameObject Herb4;
    
    public GameObject Herb5;

    private void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        
        if (PortalGateEntered)
        {
            PortalGate.SetActive(false);
        }
        
        if (!DoOnce)
        {
            // Int Range(1, 4) returns 1, 2 or 3, so each of the five chests appears on a 1, about
            // one time in three, and the rolls are independent.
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
        
        // Values 0 to 3 pick an entry transform; any other value leaves the player where the scene
        // placed it.
        if (ForestLocation == 0) 
        {
            ThePlayer.transform.position = FromFayMeadows.transform.position;
            ThePlayer.transform.eulerAngles = FromFayMeadows.transform.eulerAngles;
        }
        if (ForestLocation == 1) 
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }
        if (ForestLocation == 2) 
        {
            ThePlayer.transform.position = FromCave1.transform.position;
            ThePlayer.transform.eulerAngles = FromCave1.transform.eulerAngles;
        }
        if (ForestLocation == 3) 
        {
            ThePlayer.transform.position = FromNecropolis.transform.position;
            ThePlayer.transform.eulerAngles = FromNecropolis.transform.eulerAngles;
        }
        
        ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;

        //Nomal Mode
        if (EnemyCountSkMelee < 26)
        {
            // With EnemyCountSkMelee at 3, Enemy42 down to Enemy20 are activated and Enemy19,
            // Enemy18 and Enemy17 are not. At 26 or more none of this group appear. Only
            // SetActive(true) is called, so skipped objects keep their scene state.
            Enemy42.SetActive(true);
        }
        if (EnemyCountSkMelee < 25)
        {
            Enemy41.SetActive(true);
        }
        if (EnemyCountSkMelee < 24)
        {
            Enemy40.SetActive(true);
        }
        if (EnemyCountSkMelee < 23)
        {
            Enemy39.SetActive(true);
        }
        if (EnemyCountSkMelee < 22)
        {
            Enemy38.SetActive(true);
        }
        if (EnemyCountSkMelee < 21)
        {
            Enemy37.SetActive(true);
        }
        if (EnemyCountSkMelee < 20)
        {
            Enemy36.SetActive(true);
        }
        if (EnemyCountSkMelee < 19)
        {
            Enemy35.SetActive(true);
        }
        if (EnemyCountSkMelee < 18)
        {
            Enemy34.SetActive(true);
        }
        if (EnemyCountSkMelee < 17)
        {
            Enemy33.SetActive(true);
        }
        if (EnemyCountSkMelee < 16)
        {
            Enemy32.SetActive(true);
        }
        if (EnemyCountSkMelee < 15)
        {
            Enemy31.SetActive(true);
        }
        if (EnemyCountSkMelee < 14)
        {
            Enemy30.SetActive(true);
        }
        if (EnemyCountSkMelee < 13)
        {
            Enemy29.SetActive(true);
        }
        if (EnemyCountSkMelee < 12)
        {
            Enemy28.SetActive(true);
        }
        if (EnemyCountSkMelee < 11)
        {
            Enemy27.SetActive(true);
        }
        if (EnemyCountSkMelee < 10)
        {
            Enemy26.SetActive(true);
        }
        if (EnemyCountSkMelee < 9)
        {
            Enemy25.SetActive(true);
        }
        if (EnemyCountSkMelee < 8)
        {
            Enemy24.SetActive(true);
        }
        if (EnemyCountSkMelee < 7)
        {
            Enemy23.SetActive(true);
        }
        if (EnemyCountSkMelee < 6)
        {
            Enemy22.SetActive(true);
        }
        if (EnemyCountSkMelee < 5)
        {
            Enemy21.SetActive(true);
        }
        if (EnemyCountSkMelee < 4)
        {
            Enemy20.SetActive(true);
        }
        if (EnemyCountSkMelee < 3)
        {
            Enemy19.SetActive(true);
        }
        if (EnemyCountSkMelee < 2)
        {
            Enemy18.SetActive(true);
        }
        if (EnemyCountSkMelee < 1)
        {
            Enemy17.SetActive(true);
        }
        
        // With EnemyCountSkMagic at 4, Enemy16 down to Enemy11 appear and Enemy10 to Enemy7 are
        // not activated. At 10 or more none appear.
        if (EnemyCountSkMagic < 10)
        {
            Enemy16.SetActive(true);
        }
        if (EnemyCountSkMagic < 9)
        {
            Enemy15.SetActive(true);
        }
        if (EnemyCountSkMagic < 8)
        {
            Enemy14.SetActive(true);
        }
        if (EnemyCountSkMagic < 7)
        {
            Enemy13.SetActive(true);
        }
        if (EnemyCountSkMagic < 6)
        {
            Enemy12.SetActive(true);
        }
        if (EnemyCountSkMagic < 5)
        {
            Enemy11.SetActive(true);
        }
        if (EnemyCountSkMagic < 4)
        {
            Enemy10.SetActive(true);
        }
        if (EnemyCountSkMagic < 3)
        {
            Enemy9.SetActive(true);
        }
        if (EnemyCountSkMagic < 2)
        {
            Enemy8.SetActive(true);
        }
        if (EnemyCountSkMagic < 1)
        {
            Enemy7.SetActive(true);
        }
        
        // The creep group works the same way: at 6 or more none of Enemy1 to Enemy6 is activated.
        if (EnemyCountCreep < 6)
        {
            Enemy6.SetActive(true);
        }
        if (EnemyCountCreep < 5)
        {
            Enemy5.SetActive(true);
        }
        if (EnemyCountCreep < 4)
        {
            Enemy4.SetActive(true);
        }
        if (EnemyCountCreep < 3)
        {
            Enemy3.SetActive(true);
        }
        if (EnemyCountCreep < 2)
        {
            Enemy2.SetActive(true);
        }
        if (EnemyCountCreep < 1)
        {
            Enemy1.SetActive(true);
        }
        
        //Hard
        if (GlobalStats.DifficultyLvl >= 2 )
        {
            // The >= 2 test means this also runs at difficulty 3, where the ultra-hard group below
            // is added on top.
            if (EnemyHardCt1 == 0 )
            {
                EnemyHard1.SetActive(true);
            }
        }
        
        //Ultra Hard
        if (GlobalStats.DifficultyLvl >= 3)
        {
            // With EnemyUHardCt1 at 2 only EnemyUHard3 appears; at 3 or more none do.
            if (EnemyUHardCt1 < 1)
            {
                EnemyUHard1.SetActive(true);
            }
            if (EnemyUHardCt1 < 2)
            {
                EnemyUHard2.SetActive(true);
            }
            if (EnemyUHardCt1 < 3)
            {
                EnemyUHard3.SetActive(true);
            }
        }
        // This is the only place in Start that deactivates an object without first checking a
        // portal gate.
        if (WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }
        
        // Both conditions must hold: the character in play must not be number 4, and AldrenQuest
        // must be below 10.
        if (CharacterConfig.CharacterInPlay != 4 && QuestManager.AldrenQuest < 10)
        {
            AldrenHerbGroup.SetActive(true);
        }
        // At AlchQuest2 stage 10, int Range(1, 6) gives 1 to 5, so exactly one of the five herbs
        // is activated on each load. Which herb is chosen can differ between loads, because
        // genHerb is not kept in a static.
        if (QuestManager.AlchQuest2 == 10)
        {
            genHerb = UnityEngine.Random.Range(1, 6);
            if (genHerb == 1)
            {
                Herb1.SetActive(true);
            }
            if (genHerb == 2)
            {
                Herb2.SetActive(true);
            }
            if (genHerb == 3)
            {
                Herb3.SetActive(true);
            }
            if (genHerb == 4)
            {
                Herb4.SetActive(true);
            }
            if (genHerb == 5)
            {
                Herb5.SetActive(true);
            }
        }
    }
    
    //Vanquished System
    private void Update()
    {
        // The thresholds 26, 10 and 6 equal the group sizes, so Vanquished turns true only once
        // every counter has reached the point where its whole group is held back. The check runs
        // every frame but changes nothing after the first time.
        if (EnemyCountSkMelee >= 26 && EnemyCountSkMagic >= 10 && EnemyCountCreep >= 6)
        {
            if (Vanquished == false)
            {
                Vanquished = true;
            }
        }
    }
}
