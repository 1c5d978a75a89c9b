/*
 * Handles the crossbow (WeaponEquip 3): Attack fires a bolt prefab chosen by the static
 * CrossbowLevel, and Bash delivers a short-range kick, both holding the shared
 * WeaponSwap.Attacking lock while their coroutines run. Update keeps the level 2 and level 3
 * models in step with CrossbowLevel, caps BoltCount at MaxBoltCount, and reloads once bolts are
 * available after running dry. It also plays the explosion sound whenever the static ExplodeTrig
 * is set, then clears it. Damage values are published in static fields as each attack starts.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;


public class FireCrossbow : MonoBehaviour
{
    public static int BaseDamage;
    public static int KnockBackDamage;
    /// <summary>
    /// Set when a shot uses the last bolt; Update clears it after starting a reload.
    /// </summary>
    public bool OutOfAmmo;
    float AllowedRange = 1.5f;
    float TargetDistance;
    /// <summary>
    /// Static, so the ammo count is shared; capped every frame in Update.
    /// </summary>
    public static int BoltCount = 5;
    public static int MaxBoltCount = 100;


    public AudioSource CrossbowFire;
    public AudioSource CrossbowLoad;
    public AudioSource CrossbowBash;

    public GameObject TheCrossbow;
    public GameObject TheCrossbowEmpty;
    public GameObject CrossbowL2;
    public GameObject CrossbowL3;

    public Transform BulletSpawnPoint;
    public GameObject BulletPrefab;
    public GameObject BulletPrefabL2;
    public GameObject BulletPrefabL3;
    public GameObject TheBolt;
    public float BulletSpeed = 40f;
    public GameObject TheLoadHand;

    public static int CrossbowLevel;
    public static int ExplosionDamage;
    public static bool ExplodeTrig;
    public AudioSource ExplosionSound;

    PlayerInputActions obj_PlayerInputActions;
    private void Awake()
    {
        obj_PlayerInputActions = new PlayerInputActions();
        obj_PlayerInputActions.Actions.Attack.performed += i => Attack();
        obj_PlayerInputActions.Actions.Attack2.performed += i => Bash();

        obj_PlayerInputActions.Actions.Enable();

    }
    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }
    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
    void Update()
    {
        // Levels 0 and 1 show neither upgrade model.
        if (CrossbowLevel <= 1)
        {
            CrossbowL2.SetActive(false);
            CrossbowL3.SetActive(false);
        }
        if (CrossbowLevel == 2)
        {
            CrossbowL2.SetActive(true);
            CrossbowL3.SetActive(false);
        }
        if (CrossbowLevel == 3)
        {
            CrossbowL2.SetActive(false);
            CrossbowL3.SetActive(true);
        }
        // Any count above the cap is cut back on the next frame.
        if (BoltCount > MaxBoltCount)
        {
            BoltCount = MaxBoltCount;
        }
        // Reload runs only with the crossbow equipped; clearing OutOfAmmo makes it start just
        // once.
        if (WeaponSwap.WeaponEquip == 3 && OutOfAmmo == true && BoltCount > 0)
        {
            StartCoroutine(ReloadAmmo());
            OutOfAmmo = false;
        }
        // A one-shot request: played and cleared on the frame it is seen, so several sets within
        // one frame give one sound.
        if (ExplodeTrig == true)
        {
            ExplosionSound.pitch = UnityEngine.Random.Range(0.95f, 1f);
            ExplosionSound.Play();
            ExplodeTrig = false;
        }
    }
    public void Attack()
    {
        if (!GlobalHealth.PlayerDied && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 3 && !WeaponSwap.Attacking && BoltCount > 0)
        {
            // Per-level damage; e.g. base 10 and magic 5 give bolt 25 and explosion 30 at level 2,
            // and 30 and 55 at level 3.
            if (CrossbowLevel <= 1)
            {
                BaseDamage = GlobalStats.BaseDamage + 10;
                ExplosionDamage= GlobalStats.MagicDamage + 10;
            }
            if (CrossbowLevel == 2)
            {
                BaseDamage = GlobalStats.BaseDamage + 15;
                ExplosionDamage = GlobalStats.MagicDamage + 25;
            }
            if (CrossbowLevel == 3)
            {
                BaseDamage = GlobalStats.BaseDamage + 20;
                ExplosionDamage = GlobalStats.MagicDamage + 50;
            }
            StartCoroutine(FiringCrossbow());
        }
    }
    public void Bash()
    {
        if (!GlobalHealth.PlayerDied && !PauseMenu1.PauseMenuActive && !PauseMenu1.WeaponUpgradeOnLevelup && !UpgradeMenu.SoulStoneActive && WeaponSwap.WeaponEquip == 3 && !WeaponSwap.Attacking)
        {
            StartCoroutine(BashCrossbow());
            StartCoroutine(BashCrossbowDelay());
        }
    }
    /// <summary>
    /// Same load steps as the reload chain in FiringCrossbow, started by Update after running dry;
    /// it does not take the Attacking lock.
    /// </summary>
    IEnumerator ReloadAmmo()
    {
        TheLoadHand.GetComponent<Animation>().Play("CrossbowHandAnim");
        yield return new WaitForSeconds(0.1f);
        CrossbowLoad.Play();
        TheCrossbow.GetComponent<Animation>().Stop("CrossbowShoot");
        yield return new WaitForSeconds(0.1f);
        TheBolt.SetActive(true);
        TheCrossbow.GetComponent<Animation>().Play("CrossbowLoad");
    }
    IEnumerator FiringCrossbow()
    {
        // Blocks further shots and bashes until the sequence ends.
        WeaponSwap.Attacking = true;
        // Levels 0 and 1 share the base bolt; levels 2 and 3
        // instantiate their own.
        if (CrossbowLevel <= 1)
        {
            var bullet = Instantiate(
                      BulletPrefab,
                      BulletSpawnPoint.position,
                      BulletSpawnPoint.rotation);

            // Velocity is set directly, so the bolt flies at BulletSpeed (40 by default) along the
            // spawn point's forward axis.
            bullet.GetComponent<Rigidbody>().velocity = BulletSpawnPoint.forward * BulletSpeed;
        }
        if (CrossbowLevel == 2)
        {
            var bullet = Instantiate(
                      BulletPrefabL2,
                      BulletSpawnPoint.position,
                      BulletSpawnPoint.rotation);

            bullet.GetComponent<Rigidbody>().velocity = BulletSpawnPoint.forward * BulletSpeed;
        }
        if (CrossbowLevel == 3)
        {
            var bullet = Instantiate(
                      BulletPrefabL3,
                      BulletSpawnPoint.position,
                      BulletSpawnPoint.rotation);

            bullet.GetComponent<Rigidbody>().velocity = BulletSpawnPoint.forward * BulletSpeed;
        }
        BoltCount -= 1;
            TheCrossbow.GetComponent<Animation>().Play("CrossbowShoot");
            CrossbowFire.Play();
            yield return new WaitForSeconds(0.1f);
            TheBolt.SetActive(false);
        // With bolts left the reload plays inline and Attacking lasts 0.1 + 0.1 + 0.1 + 0.8 = 1.1
        // s; on the last bolt it clears after 0.1 s and Update reloads later.
        if (BoltCount > 0)
        {
            TheLoadHand.GetComponent<Animation>().Play("CrossbowHandAnim");
            yield return new WaitForSeconds(0.1f);
            CrossbowLoad.Play();
            TheCrossbow.GetComponent<Animation>().Stop("CrossbowShoot");
            yield return new WaitForSeconds(0.1f);
            TheBolt.SetActive(true);
            TheCrossbow.GetComponent<Animation>().Play("CrossbowLoad");
            yield return new WaitForSeconds(0.8f);
        }
        else
        {
            OutOfAmmo = true;
        }
        WeaponSwap.Attacking = false;
        
    }
    IEnumerator BashCrossbowDelay()
    {
        // e.g. base 10 with bonus 3 gives 19, one less than the dagger bash.
        KnockBackDamage = GlobalStats.BaseDamage + 6 + GlobalStats.KnockbackBonus;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            TargetDistance = hit.distance;

            if (TargetDistance <= AllowedRange)
            {
                // The kick lands 0.2 s after the press on the object hit at cast time, only within
                // 1.5 units.
                yield return new WaitForSeconds(0.2f);
                hit.transform.SendMessage("BashEnemy", KnockBackDamage, SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.31f);
            }

        }

    }
    IEnumerator BashCrossbow()
    {
        WeaponSwap.Attacking = true;
        CrossbowBash.pitch = UnityEngine.Random.Range(0.85f, 0.95f);
        CrossbowBash.Play();
        TheCrossbowEmpty.GetComponent<Animation>().Play("CrossbowBashAnim");
        // Bash locks all crossbow attacks for 0.51 s.
        yield return new WaitForSeconds(0.51f);
        WeaponSwap.Attacking= false;
    }

}
