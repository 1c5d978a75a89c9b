/*
 * Places an optional random illusion event that triggers once when the player area enters. At
 * Start the event is kept with a one in three chance and given a roll from 1 to 100. On entry, a
 * coroutine plays effects, picks an outcome from that roll, then hides the illusion after three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;

public class TriggerRandomOnEnter : MonoBehaviour
{
    private bool doOnce;

    public GameObject TheEvent;
    public int randomGen;
    public int randomEvent;
    public GameObject TheIllusion1;
    public GameObject TheSmoke;
    public AudioSource IllusionMagicFx;
    public AudioSource CrazyItemFx;
    public Transform itemSpawnPoint;
    public GameObject MonsterSpawn;
    public GameObject DropSoul;
    public GameObject DropSoulGroup;
    public GameObject DropLifePotion;
    public GameObject DropManaPotion;
    public GameObject DropCrazyItem;


    private void Start()
    {
        // Integer range 1 to 3; only 1 keeps the event, so about one in three instances stays
        // active.
        randomGen = Random.Range(1, 4);
        if (randomGen == 1)
        {
            // Integer range 1 to 100, rolled once, so the outcome is fixed before the player
            // arrives.
            randomEvent = Random.Range(1, 101);
        }
        else
        {
            TheEvent.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        // doOnce and the collider being disabled in the coroutine both stop repeat runs.
        if (randomGen == 1 && other.gameObject.tag == "PlayerArea" && !doOnce)
        {
            StartCoroutine(DoIllusionEvent());
            doOnce = true;

        }

    }

    IEnumerator DoIllusionEvent()
    {
        IllusionMagicFx.Play();
        GetComponent<Collider>().enabled = false;
        TheIllusion1.GetComponent<Animation>().Play("IllusionEventAnim");
        // Ranges: 1-25 monsters (25%), 26-50 soul (25%), 51-60 soul group (10%), 61-62 life
        // potion, 63-64 mana potion, 65 crazy item (1%); 66-100 spawns nothing beyond the
        // illusion.
        if (randomEvent <= 25)
        {
            MonsterSpawn.SetActive(true);
        }
        if (randomEvent >= 26 && randomEvent <= 50)
        {
            Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }
        if (randomEvent >= 51 && randomEvent <= 60)
        {
            Instantiate(DropSoulGroup, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }
        if ( randomEvent == 61 || randomEvent == 62)
        {
            Instantiate(DropLifePotion, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }
        if (randomEvent == 63 || randomEvent == 64)
        {
            Instantiate(DropManaPotion, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }
        if (randomEvent == 65)
        {
            // The crazy item drops regardless of whether Steam is initialized; only the
            // achievement depends on it.
            if (SteamManager.Initialized)
            {
                SteamUserStats.SetAchievement ("NECROSLAYER_CRAZYITEM");
                SteamUserStats.StoreStats();
            }
            CrazyItemFx.Play();
            Instantiate(DropCrazyItem, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }
        // Gives the illusion animation three seconds before the object is hidden.
        yield return new WaitForSeconds(3.0f);
        TheIllusion1.SetActive(false);
    }

   
}
