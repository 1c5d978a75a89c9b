/*
 * On each load of the scene, places the player by FairyDungeonLocation and shows relic chests,
 * enemies, a monster and a cat holder according to static state that outlives the scene. Relic
 * rolls happen only once per run of the program because DoOnce is static, so later loads reuse the
 * same results. Everything is decided in Start, and nothing changes after it.
 */
using UnityEngine;

public class FairyDungeonManager : MonoBehaviour
{
    public GameObject ThePlayer;
    
    public GameObject ThePlayerCam;
    
    public Transform FromFayMeadows;
    
    public Transform FromPortal1;
    
    public static int FairyDungeonLocation;
    
    public static int EnemyCount;

    public static bool DoOnce = false;
    
    public static bool MonsterDeath = false;
    
    public static int RelicChance1;
    
    public static int RelicChance2;
    
    public static int RelicChance3;
    
    public GameObject RelicChest1;
    
    public GameObject RelicChest2;
    
    public GameObject RelicChest3;
    
    public GameObject TheMonster;
    
    public GameObject Enemy1;
    
    public GameObject Enemy2;
    
    public GameObject Enemy3;
    
    public GameObject CatHolder;

    private void Start()
    {
        ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        
        if (!DoOnce)
        {
            // Int Range(1, 4) excludes 4 and returns 1, 2 or 3, so each chest appears on a roll of
            // 1, about one time in three, independently of the others.
            RelicChance1 = UnityEngine.Random.Range(1, 4);
            RelicChance2 = UnityEngine.Random.Range(1, 4);
            RelicChance3 = UnityEngine.Random.Range(1, 4);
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

        if (FairyDungeonLocation == 0) 
        {
            ThePlayer.transform.position = FromFayMeadows.transform.position;
            ThePlayer.transform.eulerAngles = FromFayMeadows.transform.eulerAngles;
        }
        if (FairyDungeonLocation == 1) 
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }
        
        ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;
        
        // Enemies are unlocked from the highest number down. With EnemyCount at 1, Enemy3 and
        // Enemy2 appear and Enemy1 does not; at 3 or more none appear. Only SetActive(true) is
        // called, so any object not reached keeps its scene state.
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
        if (!MonsterDeath)
        {
            TheMonster.SetActive(true);
        }
        // Only stage 10 exactly shows CatHolder; any other stage leaves it untouched.
        if (QuestManager.FayMeadowsFarmQuest == 10)
        {
            CatHolder.SetActive(true);
        }
    }
}
