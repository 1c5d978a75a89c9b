/*
 * Shows one of five flame objects whenever the active scene's build index changes: Flame4 while
 * inside a portal, otherwise Flame0 to Flame3 for difficulty levels 0 to 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FlameChangePlayer : MonoBehaviour
{
    public GameObject Flame0, Flame1, Flame2, Flame3, Flame4;

    /// <summary>
    /// lastScene starts at 0, so if the first scene has build index 0, no flame is chosen until the
    /// index changes.
    /// </summary>
    int lastScene, activeScene;

    // Update is called once per frame
    void Update()
    {
        activeScene = SceneManager.GetActiveScene().buildIndex;

        if (activeScene != lastScene)
        {
            // The coroutine sets lastScene before its first yield, during this call, so only one
            // coroutine starts per scene change.
            StartCoroutine(DoFlameChange());
        }
    }

    IEnumerator DoFlameChange()
    {
        if (PortalManager.InsidePortal == true)
        {
            Flame0.SetActive(false);
            Flame1.SetActive(false);
            Flame2.SetActive(false);
            Flame3.SetActive(false);
            Flame4.SetActive(true);
        }
        else
        {
            // A difficulty outside 0 to 3 matches no branch and leaves the flames as they were.
            if (GlobalStats.DifficultyLvl == 0)
            {
                Flame1.SetActive(false);
                Flame2.SetActive(false);
                Flame3.SetActive(false);
                Flame4.SetActive(false);
                Flame0.SetActive(true);
            }

            if (GlobalStats.DifficultyLvl == 1)
            {
                Flame0.SetActive(false);
                Flame2.SetActive(false);
                Flame3.SetActive(false);
                Flame4.SetActive(false);
                Flame1.SetActive(true);
            }

            if (GlobalStats.DifficultyLvl == 2)
            {
                Flame0.SetActive(false);
                Flame1.SetActive(false);
                Flame2.SetActive(true);
                Flame3.SetActive(false);
                Flame4.SetActive(false);
            }

            if (GlobalStats.DifficultyLvl == 3)
            {
                Flame0.SetActive(false);
                Flame1.SetActive(false);
                Flame2.SetActive(false);
                Flame3.SetActive(true);
                Flame4.SetActive(false);
            }
        }



        // Recorded only after the flames are set, so the next Update sees the two indexes as equal
        // and does nothing.
        lastScene = activeScene;

        yield return null;
    }
}
