/*
 * Every two seconds, snaps two flame objects back to the position and rotation of their anchor
 * transforms.
 */
using System.Collections;
using UnityEngine;

public class EnemyFlameRespawn : MonoBehaviour
{
    bool checkLocation;

    public GameObject TheFlame1;
    public GameObject TheFlame2;
    public Transform Flame1;
    public Transform Flame2;


    // Update is called once per frame
    void Update()
    {
        // checkLocation stops new coroutines from starting while one is waiting. RespawnPositions
        // clears it, so the next frame starts the following cycle.
        if(checkLocation == false)
        {
            StartCoroutine(RespawnPositions());
            checkLocation = true;
        }
    }
    IEnumerator RespawnPositions()
    {
        yield return new WaitForSeconds(2f);
        TheFlame1.transform.position = Flame1.transform.position;
        TheFlame1.transform.eulerAngles = Flame1.transform.eulerAngles;
        TheFlame2.transform.position = Flame2.transform.position;
        TheFlame2.transform.eulerAngles = Flame2.transform.eulerAngles;
        checkLocation = false;
    }
}
