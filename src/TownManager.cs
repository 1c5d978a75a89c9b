/*
 * Configures the town at scene start from quest and inventory statics. It restores the player
 * control flags, shows or hides NPCs and guards, and opens the well and tavern once the needed
 * items are held. It also advances DialogueManager.StoryPoint, so the order of the checks matters.
 */
using UnityEngine;
using TMPro;

public class TownManager : MonoBehaviour
{
    public static int TownLocation;

    public GameObject CrookstaffNPC;
    public GameObject TheVisage;
    public GameObject Guard1Pre;
    public GameObject Guard1Post;
    public GameObject Guard2Pre;
    public GameObject Guard2Post;
    public GameObject WellEntry;
    public GameObject WellLocked;
    public GameObject TavernEntry;
    public GameObject TavernLocked;

    public GameObject WarningMessage;

    // Start is called before the first frame update
    void Start()
    {
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;

        if (GYDungeonManager.NecroDeath == false)
        {
            WarningMessage.SetActive(true);
        }

        if (DialogueManager.StoryPoint == 50)
        {
            CrookstaffNPC.SetActive(false);
        }

        // These two steps only raise StoryPoint and cannot reach 40, so they never trigger the
        // guard swap below. Example: both NecroDeath flags true, MainQuest 11 and StoryPoint 5
        // give StoryPoint 10, then 30, and the Visage appears.
        if (GYDungeonManager.NecroDeath == true && QuestManager.MainQuest <= 11 && DialogueManager.StoryPoint < 20)
        {
            TheVisage.SetActive(true);
            DialogueManager.StoryPoint = 10;
        }

        if (RuinsManager.NecroDeath == true && DialogueManager.StoryPoint < 30)
        {
            DialogueManager.StoryPoint = 30;
        }

        if (DialogueManager.StoryPoint >= 40)
        {
            Guard1Pre.SetActive(false);
            Guard1Post.SetActive(true);
            Guard2Pre.SetActive(false);
            Guard2Post.SetActive(true);
        }

        if (GlobalInventory.Rope == 1)
        {
            WellLocked.SetActive(false);
            WellEntry.SetActive(true);
        }

        if (GlobalInventory.TavernKey == 1)
        {
            TavernEntry.SetActive(true);
            TavernLocked.SetActive(false);
        }

    }
}
