/*
 * Keeps this object on the player's position and rotation across scene loads, then removes it
 * after the scene changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayerTrail : MonoBehaviour
{

    int lastScene;
    int activeScene;
    public GameObject ThePlayer;
 
    void Start()
    {
        DontDestroyOnLoad(gameObject);

        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        activeScene = SceneManager.GetActiveScene().buildIndex;
        lastScene = SceneManager.GetActiveScene().buildIndex;
        }


    void Update()
    {
        activeScene = SceneManager.GetActiveScene().buildIndex;

        if(activeScene != lastScene)
        {
            StartCoroutine(SetToDelete());
        }

        transform.position = ThePlayer.transform.position;
        transform.eulerAngles = ThePlayer.transform.eulerAngles;

    }

    IEnumerator SetToDelete()
    {
        yield return new WaitForSeconds(5f);
        // With the 5 s wait plus the 1 s destroy delay, the object disappears about 6 s after the
        // build index first changes.
        Destroy(gameObject, 1f);
    }
}
