/*
 * Turns a breakable prop into a one-shot quest trigger: a hit from any of ten tagged damage
 * sources, or a call to BashEnemy or DamageEnemy, spawns InstObject at the prop's pose and size
 * and starts DoEnabledEvents. That coroutine hides DestroyedObject at once, marks Fire Crystal
 * flags on GrayrockManager if the prop is set up to, then destroys this GameObject 0.1 s later.
 * The prop's Inspector settings decide which crystal, if any, it counts toward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BreakObjectForQuest : MonoBehaviour
{

    /// <summary>
    /// Hidden as soon as the prop breaks, before this object itself is destroyed.
    /// </summary>
    public GameObject DestroyedObject;
    public GameObject InstObject;
    /// <summary>
    /// Master switch for the five FireCrystal flags below: they are read only when this is true,
    /// and each flag that is set writes 1 to the matching GrayrockManager field.
    /// </summary>
    public bool DoFireCrystal;
    public bool FireCrystal1;
    public bool FireCrystal2;
    public bool FireCrystal3;
    public bool FireCrystal4;
    public bool FireCrystal5;

      /// <summary>
      /// The knock-back value is ignored, so the break works exactly like a weapon hit.
      /// </summary>
      private void BashEnemy(int KnockBackDamage)
     {

        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        // Copying localScale keeps the spawned replacement the same size as a scaled prop;
        // Instantiate has already matched position and rotation.
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
    }

      private void DamageEnemy(int DamageAmount)
     {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
     }

    private void OnTriggerEnter(Collider other)
    {
        // Each of the ten tag checks below runs the same three-step break, so this list of tags
        // alone decides which colliders can break the prop.
        if (other.gameObject.tag == "PlayerWeaponDamage")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "MagicBall")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "GhostMagicBall")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "MagicBallP")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "Explosion")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "Fireball")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "Axe")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "IceMagic")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }

        if (other.gameObject.tag == "BoltDamage")
        {
        GameObject Inst = Instantiate(InstObject, transform.position, transform.rotation);
        Inst.transform.localScale = gameObject.transform.localScale;
        StartCoroutine(DoEnabledEvents());
        }
    }

IEnumerator DoEnabledEvents()
    {
        // This runs synchronously when the coroutine starts, so the prop vanishes in the same
        // frame as the hit.
        DestroyedObject.SetActive(false);
            if(DoFireCrystal)
            {
                // The flags are separate ifs, so a prop with several flags set marks every one of
                // those crystals.
                if(FireCrystal1){
                GrayrockManager.FireCrystal1 = 1;}
                if(FireCrystal2){
                GrayrockManager.FireCrystal2 = 1;}
                if(FireCrystal3){
                GrayrockManager.FireCrystal3 = 1;}
                if(FireCrystal4){
                GrayrockManager.FireCrystal4 = 1;}
                if(FireCrystal5){
                GrayrockManager.FireCrystal5 = 1;}
            }
        // The object stays alive for 0.1 s after DestroyedObject is hidden; destroying it also
        // stops this coroutine.
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }
}
