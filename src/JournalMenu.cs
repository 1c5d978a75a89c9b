/*
 * Opens and closes the quest journal from the JournalMenu input action and fills it with entries
 * for the current quest progress. Whether it is open is kept in the static JournalMenuActive, so
 * that state outlives this object, and Start reopens the screen if it was open. Every frame,
 * Update closes the journal when the pause menu, player death, soul stone, level-up weapon
 * upgrade, weapon find or weapon roll is active. It also honours a JournalOff request.
 * RunJournalConfig hides every entry and then shows the ones whose QuestManager stage matches, so
 * each open reflects the latest progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class JournalMenu : MonoBehaviour
{
    private PlayerInputActions obj_PlayerInputActions;
    /// <summary>
    /// Static, so other scripts can read it and it is not reset when this object is recreated.
    /// </summary>
    public static bool JournalMenuActive = false;
    public AudioSource JournalSound;
    public GameObject JournalScreen;

    public GameObject MQ0;
    public GameObject MQ1;
    public GameObject MQ10;
    public GameObject MQ11;
    public GameObject MQ12;
    public GameObject MQ20;
    public GameObject MQ21;
    public GameObject MQ30;
    public GameObject MQ31;
    public GameObject MQ40;
    public GameObject MQ41;
    public GameObject MQ42;
    public GameObject MQ43;
    public GameObject MQ50;
    public GameObject AldEnd;

    public GameObject Dahkil10;
    public GameObject Dahkil12;
    public GameObject Dahkil15;
    public GameObject Dahkil20;

    public GameObject Balthor10;
    public GameObject Balthor20;
    public GameObject Balthor30;

    public GameObject Tobias10;

    public GameObject Aldren10;

    public GameObject FarmCat10;
    public GameObject FarmCat20;
    public GameObject FarmCat30;

    public GameObject RedMagicBottle10;
    public GameObject RedMagicBottle20;

    public GameObject JenQuest10;
    public GameObject JenQuest20;

    public GameObject SSQuest10;
    public GameObject SSQuest20;
    public GameObject SSQuest25;

    public GameObject SSCQuest10;
    public GameObject SSCQuest20;

    public GameObject DEQuest10;
    public GameObject DEQuest20;
    public GameObject DEQuest30;
    public GameObject DEQuest40;

    public GameObject GLQuest10;
    public GameObject GLQuest20;

    public GameObject AlchQuest1;
    public GameObject AlchQuest120;
    public GameObject AlchQuest2;
    public GameObject AlchQuest220;
    public GameObject AlchQuest3;
    public GameObject AlchQuest320;

    public GameObject BookQuest10;

    /// <summary>
    /// A close request that other code can set. Update clears it whether or not the journal was
    /// open, so a request never lingers to close a journal opened later.
    /// </summary>
    public static bool JournalOff = false;
    void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        // Only the Actions map is enabled here. OnEnable then enables all maps of this instance.
        obj_PlayerInputActions.Actions.Enable();
        // The handler runs JournalMenu1 on each press. All gating against other menus happens
        // inside that method.
        obj_PlayerInputActions.Actions.JournalMenu.performed += ctx => JournalMenu1();
    }
    void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
    void Start()
    {
        // Entries are rebuilt on Start too, so a journal restored as open shows current progress
        // rather than whatever the scene was saved with.
        StartCoroutine(RunJournalConfig());
        if (JournalMenuActive == true)
        {
            JournalScreen.SetActive(true);
        }
    }
    void Update()
    {
        // The blocking menus are checked before JournalOff. If both hold, the journal closes
        // silently this frame, and the next frame the closed branch clears the still-set
        // JournalOff.
        if (JournalMenuActive == true)
        {
            if (PauseMenu1.PauseMenuActive == true)
            {
                // StartCoroutine runs JournalTurnOff up to its first yield right away. The screen
                // is therefore hidden and the flag cleared within this call, and the coroutine is
                // not started again on later frames.
                StartCoroutine(JournalTurnOff());
            }
            else if (GlobalHealth.PlayerDied == true)
            {
                StartCoroutine(JournalTurnOff());
            }
            else if (UpgradeMenu.SoulStoneActive == true)
            {
                StartCoroutine(JournalTurnOff());
            }
            else if (PauseMenu1.WeaponUpgradeOnLevelup == true)
            {
                StartCoroutine(JournalTurnOff());
            }
            else if (WeaponFindManager.InWeaponFind == true)
            {
                StartCoroutine(JournalTurnOff());
            }
            else if (WeaponFindRoll.InWeaponRoll == true)
            {
                StartCoroutine(JournalTurnOff());
            }
            else
            {
                // Only a JournalOff close plays the journal sound. Closes caused by other menus
                // are silent.
                if (JournalOff == true)
                {
                    JournalSound.Play();
                    StartCoroutine(JournalTurnOff());
                    JournalOff = false;
                }
            }
        }
        else
        {
            // Clears a request made while the journal was already closed, so the next open is not
            // undone on its first frame.
            if (JournalOff == true)
            {
                JournalOff = false;
            }
        }
    }

    /// <summary>
    /// Ignored while any of the same six blocking states is active, so the journal never opens over
    /// them. Otherwise each press toggles it, and the sound plays in both directions.
    /// </summary>
    void JournalMenu1()
    {
        if (PauseMenu1.PauseMenuActive == false)
        {
            if (GlobalHealth.PlayerDied == false)
            {
                if (UpgradeMenu.SoulStoneActive == false)
                {
                    if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                    {
                        if (WeaponFindManager.InWeaponFind == false)
                        {
                            if (WeaponFindRoll.InWeaponRoll == false)
                            {
                                if (JournalMenuActive == false)
                                {
                                    // The entries are rebuilt before the screen is shown. Because
                                    // the whole rebuild runs before the coroutine's only yield,
                                    // they are already correct in the same frame.
                                    StartCoroutine(RunJournalConfig());
                                    JournalSound.Play();
                                    JournalScreen.SetActive(true);
                                    JournalMenuActive = true;
                                }
                                else
                                {
                                    JournalSound.Play();
                                    StartCoroutine(JournalTurnOff());
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Everything is hidden first, so the entry of an earlier stage never stays visible after
    /// progress moves on. A stage with no matching object, such as DahkilQuest 0 or 13, simply
    /// shows nothing for that quest line.
    /// </summary>
    IEnumerator RunJournalConfig()
    {
        MQ0.SetActive(false);
        MQ1.SetActive(false);
        MQ10.SetActive(false);
        MQ11.SetActive(false);
        MQ12.SetActive(false);
        MQ20.SetActive(false);
        MQ21.SetActive(false);
        MQ30.SetActive(false);
        MQ31.SetActive(false);
        MQ40.SetActive(false);
        MQ41.SetActive(false);
        MQ42.SetActive(false);
        MQ43.SetActive(false);
        MQ50.SetActive(false);

        Dahkil10.SetActive(false);
        Dahkil12.SetActive(false);
        Dahkil15.SetActive(false);
        Dahkil20.SetActive(false);

        Balthor10.SetActive(false);
        Balthor20.SetActive(false);
        Balthor30.SetActive(false);

        Tobias10.SetActive(false);
        Aldren10.SetActive(false);

        FarmCat10.SetActive(false);
        FarmCat20.SetActive(false);
        FarmCat30.SetActive(false);

        RedMagicBottle10.SetActive(false);
        RedMagicBottle20.SetActive(false);

        JenQuest10.SetActive(false);
        JenQuest20.SetActive(false);

        AldEnd.SetActive(false);

        SSQuest10.SetActive(false);
        SSQuest20.SetActive(false);
        SSQuest25.SetActive(false);

        SSCQuest10.SetActive(false);
        SSCQuest20.SetActive(false);

        DEQuest10.SetActive(false);
        DEQuest20.SetActive(false);
        DEQuest30.SetActive(false);
        DEQuest40.SetActive(false);

        GLQuest10.SetActive(false);
        GLQuest20.SetActive(false);

        AlchQuest1.SetActive(false);
        AlchQuest120.SetActive(false);
        AlchQuest2.SetActive(false);
        AlchQuest220.SetActive(false);
        AlchQuest3.SetActive(false);
        AlchQuest320.SetActive(false);

        BookQuest10.SetActive(false);

        // When AldEnd is 10, its entry replaces the main quest entry whatever MainQuest holds. The
        // side quests below are still evaluated either way.
        if (QuestManager.AldEnd == 10)
        {
            AldEnd.SetActive(true);
        }
        else
        {

            // Each MainQuest value has its own object, so at most one main entry is shown, for
            // example 21 shows only MQ21. Values without an object, such as 2 or 22, show none.
            if (QuestManager.MainQuest == 0)
            {
                MQ0.SetActive(true);
            }

            if (QuestManager.MainQuest == 1)
            {
                MQ1.SetActive(true);
            }

            if (QuestManager.MainQuest == 10)
            {
                MQ10.SetActive(true);
            }

            if (QuestManager.MainQuest == 11)
            {
                MQ11.SetActive(true);
            }

            if (QuestManager.MainQuest == 12)
            {
                MQ12.SetActive(true);
            }

            if (QuestManager.MainQuest == 20)
            {
                MQ20.SetActive(true);
            }

            if (QuestManager.MainQuest == 21)
            {
                MQ21.SetActive(true);
            }

            if (QuestManager.MainQuest == 30)
            {
                MQ30.SetActive(true);
            }

            if (QuestManager.MainQuest == 31)
            {
                MQ31.SetActive(true);
            }

            if (QuestManager.MainQuest == 40)
            {
                MQ40.SetActive(true);
            }

            if (QuestManager.MainQuest == 41)
            {
                MQ41.SetActive(true);
            }

            if (QuestManager.MainQuest == 42)
            {
                MQ42.SetActive(true);
            }

            if (QuestManager.MainQuest == 43)
            {
                MQ43.SetActive(true);
            }

            if (QuestManager.MainQuest == 50)
            {
                MQ50.SetActive(true);
            }

        }

        // The side quest lines are independent of each other and of the main quest, so several
        // entries can be visible at once.
        if (QuestManager.DahkilQuest == 10)
        {
            Dahkil10.SetActive(true);
        }

        if (QuestManager.DahkilQuest == 12)
        {
            Dahkil12.SetActive(true);
        }

        if (QuestManager.DahkilQuest == 15)
        {
            Dahkil15.SetActive(true);
        }

        if (QuestManager.DahkilQuest == 20)
        {
            Dahkil20.SetActive(true);
        }

        if (QuestManager.BalthorQuest == 10)
        {
            Balthor10.SetActive(true);
        }

        if (QuestManager.BalthorQuest == 20)
        {
            Balthor20.SetActive(true);
        }

        if (QuestManager.BalthorQuest == 30)
        {
            Balthor30.SetActive(true);
        }

        if (QuestManager.TobiasQuest == 10)
        {
            Tobias10.SetActive(true);
        }

        if (QuestManager.AldrenQuest == 10)
        {
            Aldren10.SetActive(true);
        }

        if (QuestManager.FayMeadowsFarmQuest == 10)
        {
            FarmCat10.SetActive(true);
        }

        if (QuestManager.FayMeadowsFarmQuest == 20)
        {
            FarmCat20.SetActive(true);
        }

        if (QuestManager.FayMeadowsFarmQuest == 30)
        {
            FarmCat30.SetActive(true);
        }

        if (QuestManager.FayMeadowsRedMagicQuest == 10)
        {
            RedMagicBottle10.SetActive(true);
        }

        if (QuestManager.FayMeadowsRedMagicQuest == 20)
        {
            RedMagicBottle20.SetActive(true);
        }

        if (QuestManager.JenQuest == 10)
        {
            JenQuest10.SetActive(true);
        }

        if (QuestManager.JenQuest == 20)
        {
            JenQuest20.SetActive(true);
        }

        if (QuestManager.SSQuest == 10)
        {
            SSQuest10.SetActive(true);
        }

        if (QuestManager.SSQuest == 20)
        {
            SSQuest20.SetActive(true);
        }

        if (QuestManager.SSQuest == 25)
        {
            SSQuest25.SetActive(true);
        }

        if (QuestManager.SSCQuest == 10)
        {
            SSCQuest10.SetActive(true);
        }

        if (QuestManager.SSCQuest == 20)
        {
            SSCQuest20.SetActive(true);
        }

        if (QuestManager.DarkElfQuest1 == 10)
        {
            DEQuest10.SetActive(true);
        }

        if (QuestManager.DarkElfQuest1 == 20)
        {
            DEQuest20.SetActive(true);
        }

        if (QuestManager.DarkElfQuest1 == 30)
        {
            DEQuest30.SetActive(true);
        }

        if (QuestManager.DarkElfQuest1 == 40)
        {
            DEQuest40.SetActive(true);
        }

        if (QuestManager.GLQuest == 10)
        {
            GLQuest10.SetActive(true);
        }

        if (QuestManager.GLQuest == 20)
        {
            GLQuest20.SetActive(true);
        }

        // The alchemist objects without a suffix stand for stage 10 and those ending in 20 for
        // stage 20, unlike the other quest lines, whose names carry the stage.
        if (QuestManager.AlchQuest1 == 10)
        {
            AlchQuest1.SetActive(true);
        }

        if (QuestManager.AlchQuest1 == 20)
        {
            AlchQuest120.SetActive(true);
        }

        if (QuestManager.AlchQuest2 == 10)
        {
            AlchQuest2.SetActive(true);
        }

        if (QuestManager.AlchQuest2 == 20)
        {
            AlchQuest220.SetActive(true);
        }

        if (QuestManager.AlchQuest3 == 10)
        {
            AlchQuest3.SetActive(true);
        }

        if (QuestManager.AlchQuest3 == 20)
        {
            AlchQuest320.SetActive(true);
        }

        if (QuestManager.BookQuest == 10)
        {
            BookQuest10.SetActive(true);
        }

        // All the work happens before this yield, so the coroutine is effectively a synchronous
        // call.
        yield return null;
    }

    /// <summary>
    /// Every close path uses this coroutine. It hides the screen and clears the shared flag before
    /// its yield, so both take effect as soon as it starts.
    /// </summary>
    IEnumerator JournalTurnOff()
    {
        JournalScreen.SetActive(false);
        JournalMenuActive = false;
        yield return null;
    }
}
