/*
 * Holds static dialogue state: which NPC owns the shared dialogue box, and story progress.
 */
using UnityEngine;

public class DialogueManager : MonoBehaviour
{
    public static int CharacterDialogueNo;
    public static int StoryPoint;
}
