/*
 * On each scene load, moves the player to one of three entry points chosen by the static
 * ForestOutpostLocation and re-enables movement and camera look. At one story point it also shows
 * one of two characters, depending on the character in play.
 */
using UnityEngine;

public class ForestOutpostManager : MonoBehaviour
{
    public GameObject ThePlayer;
    
    public GameObject ThePlayerCam;
    
    public Transform FromDarkwood;
    
    public Transform FromPortal1;
    
    public Transform FromX;
    
    public static int ForestOutpostLocation;
    
    public GameObject IGHerwig;
    
    public GameObject IGDalrevio;

    private void Start()
    {
        // If no object carries the tag, FindGameObjectWithTag returns null and the transform
        // access below throws.
        ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");
        GlobalHealth.PlayerActive = true;
        UpgradeMenu.SoulStoneActive = false;
        
        // Values 0, 1 and 2 map to FromDarkwood, FromPortal1 and FromX; any other value leaves the
        // player at its scene position.
        if (ForestOutpostLocation == 0) 
        {
            ThePlayer.transform.position = FromDarkwood.transform.position;
            ThePlayer.transform.eulerAngles = FromDarkwood.transform.eulerAngles;
        }
        if (ForestOutpostLocation == 1) 
        {
            ThePlayer.transform.position = FromPortal1.transform.position;
            ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
        }
        if (ForestOutpostLocation == 2) 
        {
            ThePlayer.transform.position = FromX.transform.position;
            ThePlayer.transform.eulerAngles = FromX.transform.eulerAngles;
        }
        
        ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
        ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;

        // At story point 40, IGHerwig shows when character 8 is in play, and IGDalrevio for every
        // other character.
        if (DialogueManager.StoryPoint == 40)
        {
            // Neither object is touched at any other story point, so each keeps its scene state.
            if (CharacterConfig.CharacterInPlay == 8)
            {
                IGHerwig.SetActive(true);
            }
            else
            {
                IGDalrevio.SetActive(true);
            }
        }
    }
}
