/*
 * Loads the scene at build index 1 behind a loading screen, easing a slider toward the load's real
 * progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashToMenu : MonoBehaviour
{

    public GameObject LoaderUI;
    public Slider progressSlider;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadScene_Coroutine());
    }

    public IEnumerator LoadScene_Coroutine()
    {
        progressSlider.value = 0;

        LoaderUI.SetActive(true);

        AsyncOperation operation = SceneManager.LoadSceneAsync(1);
        operation.allowSceneActivation = false;

        float progress = 0f;

        while (!operation.isDone)
        {
            // MoveTowards advances at most Time.deltaTime per frame, so even an instant load takes
            // at least 0.9 s to reach the threshold below.
            progress = Mathf.MoveTowards(progress, operation.progress, Time.deltaTime);
            progressSlider.value = progress;
            // With activation held back, Unity's load progress stops at 0.9, so reaching 0.9
            // counts as loaded: the bar fills and the scene may activate.
            if (progress >= 0.9f)
            {
                progressSlider.value = 1f;
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
    }


}
