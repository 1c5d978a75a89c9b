/*
 * Makes a melee character face the player and swing at it while the player's area stays in its
 * trigger. OnTriggerStay and OnTriggerExit keep enterCk current. Update starts DoCombatEvent when
 * no swing is running, enterCk is set and GlobalHealth.CurrentHealth is above 0. Once
 * SHKeepManager.NecroDeath is seen, StatusCheck becomes 9 and all turning and attacking stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UIElements;

public class HerwigCombatScript : MonoBehaviour
{

    public GameObject TheDest;
    public GameObject TheCharacter;

    private int StatusCheck;
    private bool doCombat;
    private bool enterCk;

    public AudioSource SlashFx;
    public GameObject HitBox;

    public bool AnamusAttack;

    void Start()
    {
        // Replaces any inspector value, so an object tagged PlayerMaster must exist when Start
        // runs.
        TheDest = GameObject.FindGameObjectWithTag("PlayerMaster");
    }

    // Update is called once per frame
    void Update()
    {

        if (StatusCheck == 0)
        {
            transform.LookAt(TheDest.transform);
        }

        if (SHKeepManager.NecroDeath == true)
        {
            if (StatusCheck == 0)
            {
                StatusCheck = 9;
            }
        }

        if (StatusCheck == 0)
        {
            if (doCombat == false)
            {
                if (enterCk == true)
                {
                    if (GlobalHealth.CurrentHealth > 0)
                    {
                        StartCoroutine(DoCombatEvent());
                    }
                }
            }
        }

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            enterCk = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            enterCk = false;
        }
    }

    /// <summary>
    /// One swing: a 0.5 s wind-up when AnamusAttack is set or 1 s otherwise, the hit box live for
    /// 0.1 s, 3.1 s until idle, then 3 s before doCombat clears. That makes each swing 6.7 s or 7.2
    /// s.
    /// </summary>
    private IEnumerator DoCombatEvent()
    {
        doCombat = true;
        TheCharacter.GetComponent<Animator>().SetTrigger("SSAttack");
        if(AnamusAttack == true)
        {
        yield return new WaitForSeconds(0.5f);
        }
        else
        {
            yield return new WaitForSeconds(1);
        }
        SlashFx.Play();
        HitBox.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        HitBox.SetActive(false);
        yield return new WaitForSeconds(3.1f);
        TheCharacter.GetComponent<Animator>().SetTrigger("BackToIdle");
        transform.LookAt(TheDest.transform);
        yield return new WaitForSeconds(3);
        doCombat = false;
    }
}
