/*
 * Gives the wand a melee bash on the Attack2 action. Bash requires the wand in slot 4, no attack
 * in progress and no block, then runs BashWand. That coroutine plays the sound and animation,
 * waits 0.2 seconds, casts a forward ray and sends BashEnemy with knockback damage to a hit within
 * 2.2 units. It then releases the shared Attacking lock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.InputSystem;

public class WandBash : MonoBehaviour
{
    /// <summary>
    /// Set at the start of each bash from BaseDamage, a fixed 3 and KnockbackBonus. For example, 20
    /// + 3 + 2 gives 25.
    /// </summary>
    public static int KnockBackDamage;

    public GameObject TheWand;

    public AudioSource WandBashX;

    /// <summary>
    /// Slightly longer than the axe bash's 2 units.
    /// </summary>
    private float AllowedRange = 2.2f;
    private float TargetDistance;


    //The new input action sytem
    private PlayerInputActions obj_PlayerInputActions;

    //The new input action sytem
    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        
        obj_PlayerInputActions.Actions.Attack2.performed += i => Bash();
        
        obj_PlayerInputActions.Actions.Enable();
    }

    //The new input action sytem
    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    //The new input action sytem
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }

    public void Bash()
    {
        if (GlobalHealth.PlayerDied == false)
        {
            if (PauseMenu1.PauseMenuActive == false)
            {
                if (PauseMenu1.WeaponUpgradeOnLevelup == false)
                {
                    if (UpgradeMenu.SoulStoneActive == false)
                    {
                        if (WeaponSwap.WeaponEquip == 4)
                        {
                            if (WeaponSwap.Attacking == false)
                            {
                                // The wand bash, unlike the axe bash, refuses to run while
                                // WeaponSwap.Blocking is set.
                                if (WeaponSwap.Blocking == false)
                                {
                                    StartCoroutine(BashWand());

                                    WeaponSwap.Attacking = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    IEnumerator BashWand()
    {
        WeaponSwap.Attacking = true;
        WandBashX.pitch = Random.Range(0.85f, 0.95f);
        WandBashX.Play();
        TheWand.GetComponent<Animation>().Play("MagicWandBashAnim");
        KnockBackDamage = GlobalStats.BaseDamage + 3 + GlobalStats.KnockbackBonus;
        // Unlike the axe bash, the ray is cast after this wait, so it hits whatever is in front
        // 0.2 seconds after the press.
        yield return new WaitForSeconds(0.2f);

        RaycastHit hit;
        //Does the ray intersect any objects
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            TargetDistance = hit.distance;
            if (TargetDistance <= AllowedRange)
            {
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
            }
        }

        // Brings the total lock to 0.51 seconds, the same length as the axe bash.
        yield return new WaitForSeconds(0.31f);
        WeaponSwap.Attacking = false;
    }
}
