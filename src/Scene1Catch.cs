/*
 * Restarts the current scene when the player area enters this trigger, marking the player inactive
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene1Catch : MonoBehaviour
{
    private int currentScene;

    private void Start()
    {
        currentScene = SceneManager.GetActiveScene().buildIndex;
    }

    void OnTriggerEnter (Collider other) {
         
        if(other.gameObject.tag == "PlayerArea") {
            GlobalHealth.PlayerActive = false;
            SceneManager.LoadScene(currentScene);  
        }

    }
}
