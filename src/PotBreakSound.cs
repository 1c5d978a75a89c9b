/*
 * Switches on exactly one of three sound objects, picked at random on start. The integer
 * Random.Range(1, 4) excludes its upper bound, so it returns 1, 2 or 3, each with chance 1/3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PotBreakSound : MonoBehaviour
{
    public GameObject Sound1;
    public GameObject Sound2;
    public GameObject Sound3;
    private int soundGen;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DoSound());
    }
    IEnumerator DoSound()
    {
        soundGen = Random.Range(1, 4);
        if (soundGen == 1)
        {
            Sound1.SetActive(true);
        }
        if (soundGen == 2)
        {
            Sound2.SetActive(true);
        }
        if (soundGen == 3)
        {
            Sound3.SetActive(true);
        }
        yield return null;
    }
}
