/*
 * Runs scripted events while the player area stays inside this trigger. The int fields are
 * one-shot switches: 1 arms an event, and after it fires the switch is set to 2. Events work
 * through shared static state: ruin circle and curse flags on RuinsManager, story and inventory
 * checks, and skeleton activation on two AI classes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class TriggerOnEnter : MonoBehaviour
{
    public GameObject TheObject;
    public int RuinsCircle1;
    public int RuinsCircle2;
    public int CurseTrigger;
    public int HiddenWall1;
    public int MoonDoors;
    public GameObject TheObject2;
    public AudioSource SoundFx;

    void OnTriggerStay (Collider other) {
         
        if(other.gameObject.tag == "PlayerArea") {

          

            // Runs on every physics step of the overlap, not just once, and comes before the
            // animations below that play on TheObject.
            TheObject.SetActive(true);

           if(RuinsCircle1 == 1){
                RuinsManager.Circle1 = true;
                RuinsCircle1 = 2;
            }

            if(RuinsCircle2 == 1){
                RuinsManager.Circle2 = true;
                RuinsCircle2 = 2;
            }

            // Until every condition holds, the switch stays at 1 and is rechecked each step.
            if(CurseTrigger == 1 && RuinsManager.NecroDeath && DialogueManager.StoryPoint < 30 && GlobalStats.TheCurse == 0){
                RuinsManager.DoCurse = true;
                CurseTrigger = 2;
            }

            if(HiddenWall1 == 1){
                // The coroutine releases the skeletons three seconds after the wall opens.
                StartCoroutine(DoWallEvent());
                TheObject2.SetActive(true);
                SoundFx.Play();
                TheObject.GetComponent<Animation>().Play("HiddenWallAnim");
                 HiddenWall1 = 2;
            }

            // Without the glyph key the doors stay armed, so they open on the first step after the
            // key is held.
            if(MoonDoors == 1 && GlobalInventory.GlyphKey == 1){
                SoundFx.Play();
                TheObject.GetComponent<Animation>().Play("MoonGate1Anim");
                TheObject2.GetComponent<Animation>().Play("MoonGate2Anim");
                 MoonDoors = 2;
            }
        }

    }

    /// <summary>
    /// Sets static flags that the two skeleton AI classes read; it runs once because HiddenWall1 is
    /// already 2 afterward.
    /// </summary>
    IEnumerator DoWallEvent(){
        yield return new WaitForSeconds(3.0f);
        AldSkeletonWarrior1AI.SkeletonActivate = 1;
        AldSkeletonWarrior2AI.SkeletonActivate = 1;
    }
}
