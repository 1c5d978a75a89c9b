/*
 * Reveals three loading objects in sequence after the scene starts, at about 0.1, 0.2 and 1.2
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SecondaryLoading : MonoBehaviour
{
    public GameObject Load1;
    public GameObject Load2;
    public GameObject Load3;    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DoSecondaryLoading());
    }
    IEnumerator DoSecondaryLoading()
    {
        // WaitForSeconds uses scaled time, so a time scale of 0 holds the sequence.
        yield return new WaitForSeconds(0.1f);
        Load1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Load2.SetActive(true);
        yield return new WaitForSeconds(1f);
        Load3.SetActive(true);        
    }
}
