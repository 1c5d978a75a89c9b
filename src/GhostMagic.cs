/*
 * Fires bursts of ghost magic projectiles while the spirit bar passive is triggered and the magic
 * burst item is owned. Update recomputes the static shootGhostMagic flag and GhostMagicDmg every
 * frame. It then starts a burst whenever none is cooling down. Each burst spawns all its
 * projectiles in one frame from paired spawn points, then holds shootCooldown for 2 s.
 */
using UnityEngine.InputSystem;
using UnityEngine;

public class GhostMagic : MonoBehaviour
{
    /// <summary>
    /// Burst size: two projectiles at level 1 or below, four at level 2, six at level 3 or above.
    /// </summary>
    public static int GhostMagicLevel;
    private float GMRngSpeed = 40;
    /// <summary>
    /// Sum of the magic damage, magic sword upgrade and ghost weapon armor stats. It is refreshed
    /// every frame even when nothing fires; for example, 12 + 3 + 5 gives 20.
    /// </summary>
    public static int GhostMagicDmg;
    public static bool shootGhostMagic;
    private bool shootCooldown;
    public Transform GMSpawnPoint;
    public Transform GMSpawnPoint2;
    public Transform GMSpawnPoint3;
    public Transform GMSpawnPoint4;
    public Transform GMSpawnPoint5;
    public Transform GMSpawnPoint6;
    public AudioSource GhostMagicShoot;
    public GameObject PlayerGMPrefab;

    /// <summary>
    /// Deactivating the game object stops the running burst before its cooldown clears. This reset
    /// lets bursts resume after reactivation.
    /// </summary>
    private void OnDisable()
    {
        shootCooldown = false;
    }

    private void Update()
    {
        if (SpiritBarManager.GhostPassiveTrig && GlobalInventory.MagicBurst == true)
        {
            shootGhostMagic = true;
        }
        else
        {
            shootGhostMagic = false;
        }

        // Recomputed before the firing check, so projectiles spawned this frame see the current
        // stats.
        GhostMagicDmg = GlobalStats.MagicDamage + GlobalStats.PMagicSwordUpgrade + GlobalStats.ArmorGhostWeapon;
        if (shootGhostMagic == true)
        {
            if (shootCooldown == false)
            {
                if (GlobalInventory.MagicBurst == true)
                {
                    StartCoroutine(GhostMTrigger());
                }
            }
        }
    }

    /// <summary>
    /// Plays one shared sound, silent while the soul stone menu is open, then spawns the projectile
    /// pairs in order. The 2 s wait sets the rate at one burst every 2 s.
    /// </summary>
    private System.Collections.IEnumerator GhostMTrigger()
    {
        shootCooldown = true;
        GhostMagicShoot.pitch = UnityEngine.Random.Range(.9f, 1.1f);
        if (UpgradeMenu.SoulStoneActive == false)
        {
            GhostMagicShoot.Play();
        }


        GameObject newthrust = Instantiate(PlayerGMPrefab, GMSpawnPoint.position, GMSpawnPoint.rotation);
        newthrust.GetComponent<Rigidbody>().velocity = GMSpawnPoint.forward * GMRngSpeed;
        GameObject newthrust2 = Instantiate(PlayerGMPrefab, GMSpawnPoint2.position, GMSpawnPoint2.rotation);
        newthrust2.GetComponent<Rigidbody>().velocity = GMSpawnPoint2.forward * GMRngSpeed;
        if (GhostMagicLevel >= 2)
        {
            GameObject newthrust3 = Instantiate(PlayerGMPrefab, GMSpawnPoint3.position, GMSpawnPoint3.rotation);
            newthrust3.GetComponent<Rigidbody>().velocity = GMSpawnPoint3.forward * GMRngSpeed;
            GameObject newthrust4 = Instantiate(PlayerGMPrefab, GMSpawnPoint4.position, GMSpawnPoint4.rotation);
            newthrust4.GetComponent<Rigidbody>().velocity = GMSpawnPoint4.forward * GMRngSpeed;
        }
        if (GhostMagicLevel >= 3)
        {
            GameObject newthrust5 = Instantiate(PlayerGMPrefab, GMSpawnPoint5.position, GMSpawnPoint5.rotation);
            newthrust5.GetComponent<Rigidbody>().velocity = GMSpawnPoint5.forward * GMRngSpeed;
            GameObject newthrust6 = Instantiate(PlayerGMPrefab, GMSpawnPoint6.position, GMSpawnPoint6.rotation);
            newthrust6.GetComponent<Rigidbody>().velocity = GMSpawnPoint6.forward * GMRngSpeed;
        } 
        yield return new WaitForSeconds(2f);
        shootCooldown = false;
    }
}
