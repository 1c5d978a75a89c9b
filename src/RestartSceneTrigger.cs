/*
 * Lets the player enter Stormhold through this object. While the mouse is over it and the player
 * is within 2 units, it shows the prompt. A press of the Action input then fades out and loads
 * build index 4.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;


public class RestartSceneTrigger : MonoBehaviour
{
    public float TheDistance;
    public GameObject ThePlayer;
    public GameObject ActionDisplay;
    public GameObject FadeOut;
    public GameObject LoadingText;
    public AudioSource DoorSound;
    public GameObject ExtraCross;
    public Text ActionText;
    private bool activate;

    private PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();

        obj_PlayerInputActions.Actions.Enable();

        obj_PlayerInputActions.Actions.Action.performed += ctx => Action();
    }

    // Update is called once per frame
    void Update()
    {
        TheDistance = Vector3.Distance(this.transform.position, ThePlayer.transform.position);
    }

    /// <summary>
    /// A press only sets activate, and OnMouseOver consumes it. A press made while the cursor is
    /// elsewhere stays pending until the next frame the cursor is over this object.
    /// </summary>
    void Action()
    {
        activate = true;
    }

    void OnMouseOver()
    {
                if (TheDistance <= 2)
                {
                    ExtraCross.SetActive(true);
                    ActionText.GetComponent<Text>().text = "Enter Stormhold";
                    ActionDisplay.SetActive(true);
                }
                else
                {
                    ExtraCross.SetActive(false);
                    ActionDisplay.SetActive(false);
                }

                if (activate)
                {
                    if (TheDistance <= 2)
                    {
                        FadeOut.SetActive(true);
                        LoadingText.SetActive(true);
                        CharacterConfig.ChangeCharacter = false;
                        DoorSound.Play();
                        ExtraCross.SetActive(false);
                        ActionDisplay.SetActive(false);
                        // LoadScene completes at the end of the frame, so the flag below is still
                        // cleared.
                        SceneManager.LoadScene(4);
                        activate = false;
                    }
                    else
                    {
                        // A press out of range is discarded rather than kept for later.
                        activate = false;
                    }
                }

    }

    void OnMouseExit()
    {
        ExtraCross.SetActive(false);
        ActionDisplay.SetActive(false);
    }

}
