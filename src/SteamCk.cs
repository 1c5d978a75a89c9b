/*
 * Polls shared static counters every frame and reports Steam achievements and the parry stat from
 * them. Other code only raises IceDragon or FireDragon to 1, changes Parry, or reaches the
 * NorthPlainsManager enemy counts. Update turns these into SteamUserStats calls when SteamManager
 * reports Steam is initialized. It also runs Steam callbacks once per scene change.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SteamCk : MonoBehaviour
{

    private int lastScene;
    private int activeScene;

    public static int Parry;
    private int parryCk;
    public static bool DoHordeAch;
    public static int IceDragon;
    public static int FireDragon;

    // Start is called before the first frame update
    void Start()
    {
        // parryCk starts at 0, so a nonzero saved count is pushed to Steam on the first frame.
        Parry = PlayerPrefs.GetInt("SaveParryCount");
    }

    // Update is called once per frame
    void Update()
    {
        activeScene = SceneManager.GetActiveScene().buildIndex;

        if (DoHordeAch == false)
        {
            if (SteamManager.Initialized)
            {
                if (NorthPlainsManager.EnemyCountHXL == 70)
                {
                    if (NorthPlainsManager.EnemyCountHXL2 == 2)
                    {
                        SteamUserStats.SetAchievement("NECROSLAYER_UNDEADARMY");
                        SteamUserStats.StoreStats();
                    }
                }
            }
        }


        if (IceDragon == 1)
        {
            if (SteamManager.Initialized)
            {
                SteamUserStats.SetAchievement("NECROSLAYER_ICEDRAGON");
                SteamUserStats.StoreStats();
            }
            // The flag moves to 2 whether or not Steam is up, so each raise to 1 is handled once.
            IceDragon = 2;
        }

        if (FireDragon == 1)
        {
            if (SteamManager.Initialized)
            {
                SteamUserStats.SetAchievement("NECROSLAYER_FIREDRAGON");
                SteamUserStats.StoreStats();
            }
            FireDragon = 2;
        }


        // Syncing stops once Parry passes 10. For example, a change from 9 to 10 saves 10, sets
        // the stat and unlocks the mastery achievement, while 11 is never sent.
        if (Parry <= 10)
        {
            if (parryCk != Parry)
            {
                if (SteamManager.Initialized)
                {
                    PlayerPrefs.SetInt("SaveParryCount", Parry);
                    SteamUserStats.SetStat("NECROSLAYER_PARRY", Parry);
                    SteamUserStats.StoreStats();

                    if (Parry >= 10)
                    {
                        SteamUserStats.SetAchievement("NECROSLAYER_COMBATMASTERY");
                        SteamUserStats.StoreStats();
                    }
                }
                // parryCk is updated even when Steam is not initialized, so that change is not
                // retried.
                parryCk = Parry;
            }
        }

        // lastScene starts at 0, so the first callback run happens on the first frame in any other
        // scene.
        if (activeScene != lastScene)
        {
            SteamAPI.RunCallbacks();

            lastScene = activeScene;
        }
    }
}
