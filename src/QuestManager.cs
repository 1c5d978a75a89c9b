/*
 * Announces quest events that other scripts raise through static flags, and holds quest progress
 * as static ints that those scripts read and write. Update checks each flag every frame, plays its
 * sound and text animation, and clears it, so one raise gives one announcement. Several flags
 * raised in the same frame all play together.
 */
using UnityEngine;
using MalbersAnimations;
using UnityEngine.AI;
using UnityEngine.Rendering;
using Pathfinding;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class QuestManager: MonoBehaviour
  {
    public AudioSource QuestStartFx;
    public AudioSource QuestCompleteFx;
    public AudioSource WUPFx;
    public GameObject QuestStartText;
    public GameObject QuestCompleteText;
    public GameObject QuestUpdateText;
    public GameObject WUPText;

    public static bool QuestStart;
    public static bool QuestUpdate;
    public static bool QuestComplete;
    public static bool WUPoint;

    public static int MainQuest;
    public static int FayMeadowsFarmQuest;
    public static int FayMeadowsRedMagicQuest;
    public static int BalthorQuest;
    public static int AldrenQuest;
    public static int AldEnd;
    public static int TobiasQuest;
    public static int DahkilQuest;
    public static int MysanaQuest;
    public static int JenQuest;
    public static int SSQuest;
    public static int SSCQuest;
    public static int DarkElfQuest1;
    public static int DarkElfQuest2;
    public static int GLQuest;
    public static int AlchQuest1;
    public static int AlchQuest2;
    public static int AlchQuest3;
    public static int BookQuest;

    /// <summary>
    /// A flag stays set until some QuestManager runs Update, so a raise made while none is active
    /// plays as soon as one is.
    /// </summary>
    void Update()
    {
        if (QuestStart == true)
        {
            JournalMenu.JournalOff = true;
            QuestStartFx.Play();
            QuestStartText.GetComponent<Animation>().Play("QuestTextAnim");
            QuestStart = false;
        }
        if (QuestComplete == true)
        {
            JournalMenu.JournalOff = true;
            QuestCompleteFx.Play();
            QuestCompleteText.GetComponent<Animation>().Play("QuestTextAnim");
            QuestComplete = false;
        }
        if (QuestUpdate == true)
        {
            JournalMenu.JournalOff = true;
            // Quest updates reuse the quest-start sound with their own text.
            QuestStartFx.Play();
            QuestUpdateText.GetComponent<Animation>().Play("QuestTextAnim");
            QuestUpdate = false;
        }
        // Unlike the other three flags, this one leaves JournalMenu.JournalOff untouched.
        if (WUPoint == true)
        {
            WUPFx.Play();
            WUPText.GetComponent<Animation>().Play("QuestTextAnim");
            WUPoint = false;
        }

    }
}
