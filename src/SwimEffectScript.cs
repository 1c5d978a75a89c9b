/*
 * Checks static request flags each frame to switch the swim state. Turning swimming on hides
 * ItemsCamera and turns off the player's WeaponSwap 0.1 s later; turning it off reverses both at
 * once.
 */
using UnityEngine;
using System.Collections;

public class SwimEffectScript : MonoBehaviour
{

    public GameObject ThePlayer;
    public static bool Swimming;
    public GameObject ItemsCamera;
    public static bool FlipSwimEffectOn;
    public static bool FlipSwimEffectOff;
    public static bool FlipOn;
    public static bool FlipOff;

// Update is called once per frame
void Update()
{
    if(FlipSwimEffectOn)
    {
        StartCoroutine(DoSwimming());
        // Clearing the request after starting the coroutine makes each request run only once.
        FlipSwimEffectOn = false;


    }
if(FlipSwimEffectOff)
    {   
        StartCoroutine(NotSwimming());
        FlipSwimEffectOff = false;

    }
}

 IEnumerator DoSwimming()
 {
    FlipOn = true;
    Swimming = true;
    ItemsCamera.SetActive(false);
    yield return new WaitForSeconds(0.1f);
    ThePlayer.GetComponent<WeaponSwap>().enabled = false;

 }

IEnumerator NotSwimming()
 {
    FlipOff = true;
    Swimming = false;
    ItemsCamera.SetActive(true);
    ThePlayer.GetComponent<WeaponSwap>().enabled = true;
    yield return null;

 }
}
