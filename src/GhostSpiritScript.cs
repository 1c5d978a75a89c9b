/*
 * Runs one summoned ghost spirit. It rises with one of three random animations, plays one of two
 * scare animations, drops down, and then destroys itself after a delay that grows with
 * GhostWeapons.GhostSpiritLevel. Meanwhile, Update pulses two hit boxes on for 0.1 s about every
 * 1.1 s for as long as the object exists.
 */
using UnityEngine;

public class GhostSpiritScript : MonoBehaviour
{
    /// <summary>
    /// Seconds passed to Destroy, starting at 1 plus the spirit level. For example, level 2 gives 3
    /// s after the drop.
    /// </summary>
    public int life = 1;
    public GameObject TheGhostSpirit;
    public bool HitBoxGen;
    public GameObject TheHitBox;
    public GameObject TheHitBox2;
    private int wakeGen;
    private int attackGen;

    private void Start()
    {
        life += GhostWeapons.GhostSpiritLevel;
        StartCoroutine(DoAttacks());
    }

    private void Update()
    {
        // HitBoxGen works as a lock. It is set when a pulse starts and cleared by the coroutine
        // when the pulse ends, so pulses never overlap.
        if (HitBoxGen == false)
        {
            StartCoroutine(DoHitBoxAttack());
            HitBoxGen = true;
            return;
        }
    }

    private System.Collections.IEnumerator DoHitBoxAttack()
    {
        TheHitBox.SetActive(true);
        TheHitBox2.SetActive(true);
        yield return new WaitForSeconds(.1f);
        TheHitBox.SetActive(false);
        TheHitBox2.SetActive(false);
        yield return new WaitForSeconds(1f);
        HitBoxGen = false;
    }

    private System.Collections.IEnumerator DoAttacks()
    {
        // Range(1, 4) gives 1 to 3. The first rise clip waits 3 s; the other two wait 5 s.
        wakeGen = UnityEngine.Random.Range(1, 4);
        if (wakeGen == 1)
        {
            TheGhostSpirit.GetComponent<Animation>().Play("from_the_ground");
            yield return new WaitForSeconds(3f);
        }
        if (wakeGen == 2)
        {
            TheGhostSpirit.GetComponent<Animation>().Play("from_the_ground_2");
            yield return new WaitForSeconds(5f);
        }
        if (wakeGen == 3)
        {
            TheGhostSpirit.GetComponent<Animation>().Play("from_the_ground_3");
            yield return new WaitForSeconds(5f);
        }

        // Stops all three rise clips, whichever one played.
        TheGhostSpirit.GetComponent<Animation>().Stop("from_the_ground");
        TheGhostSpirit.GetComponent<Animation>().Stop("from_the_ground_2");
        TheGhostSpirit.GetComponent<Animation>().Stop("from_the_ground_3");
        // Range(1, 3) gives 1 or 2. Scare 1 runs 1.5 s and scare 2 runs 2 s, each followed by a
        // 0.5 s drop. For example, rise 2, scare 2 and level 0 give 5 + 2 + 0.5 + 1 = 8.5 s before
        // the object is removed.
        attackGen = UnityEngine.Random.Range(1, 3);
        if (attackGen == 1)
        {
            TheGhostSpirit.GetComponent<Animation>().Play("Scares_1");

            yield return new WaitForSeconds(1.5f);
            TheGhostSpirit.GetComponent<Animation>().Play("DropDown");
            yield return new WaitForSeconds(.5f);
            Destroy(gameObject, life);
        }
        if (attackGen == 2)
        {
            TheGhostSpirit.GetComponent<Animation>().Play("Scares_2");

            yield return new WaitForSeconds(2f);
            TheGhostSpirit.GetComponent<Animation>().Play("DropDown");
            yield return new WaitForSeconds(.5f);
            Destroy(gameObject, life);

        }
    }
}
