/*
 * Plays a casting sequence once, when the object starts. The staff animator's cast trigger and the
 * sound fire together, then the shield-start particles, the return to idle and the shield effect
 * follow at half-second steps.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CrookstaffCast : MonoBehaviour
{

    [SerializeField]
    private ParticleSystem ShieldStart;
    [SerializeField]
    private ParticleSystem TheShield;
    public AudioSource MagicCast;

    public GameObject Crookstaff;

    void Start()
    {
        StartCoroutine(DoCasting());
    }

    private IEnumerator DoCasting()
    {
        Crookstaff.GetComponent<Animator>().SetTrigger("DoCast");
        MagicCast.Play();
        yield return new WaitForSeconds(0.5f);
        ShieldStart.Play();
        yield return new WaitForSeconds(0.5f);
        Crookstaff.GetComponent<Animator>().SetTrigger("BackToIdle");
        yield return new WaitForSeconds(0.5f);
        TheShield.Play();


    }

}
