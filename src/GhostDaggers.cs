/*
 * Fires ghost daggers while the spirit bar passive is triggered and the ghost dagger item is
 * owned. Update recomputes the static shootGhostDaggers flag every frame. Whenever no volley is
 * running, it starts a volley coroutine, which holds shootCooldown for its full 1.5 s. Volleys
 * therefore repeat back to back for as long as the passive lasts.
 */
using UnityEngine.InputSystem;
using UnityEngine;

public class GhostDaggers : MonoBehaviour
{
    /// <summary>
    /// Daggers per volley: one at level 1 or below, two at level 2, three at level 3 or above.
    /// </summary>
    public static int GhostDaggerLevel;
    /// <summary>
    /// Launch speed in world units per second, set as Rigidbody velocity along each spawn point's
    /// forward axis.
    /// </summary>
    private float GDRngSpeed = 40;
    public static bool shootGhostDaggers;
    private bool shootCooldown;
    public Transform GDSpawnPoint;
    public Transform GDSpawnPoint2;
    public Transform GDSpawnPoint3;
    public AudioSource GhostDaggerShoot;
    public GameObject PlayerGDPrefab;

    /// <summary>
    /// Deactivating the game object stops its coroutines. Without this reset, a volley cut short
    /// would leave the cooldown set, and no volley would start after reactivation.
    /// </summary>
    private void OnDisable()
    {
        shootCooldown = false;
    }

    private void Update()
    {
        if (SpiritBarManager.GhostPassiveTrig && GlobalInventory.GhostDagger == true)
        {
            shootGhostDaggers = true;
        }
        else
        {
            shootGhostDaggers = false;
        }

        if (shootGhostDaggers == true)
        {
            if (shootCooldown == false)
            {
                if (GlobalInventory.GhostDagger == true)
                {
                    StartCoroutine(GhostDaggerTrigger());
                }
            }
        }
    }

    /// <summary>
    /// Daggers leave 0.5 s apart. The final 0.5 s wait fixes the volley period at 1.5 s whatever
    /// the level. While the soul stone menu is open, shots are silent but still fired.
    /// </summary>
    private System.Collections.IEnumerator GhostDaggerTrigger()
    {
        shootCooldown = true;
        GhostDaggerShoot.pitch = UnityEngine.Random.Range(.9f, 1.1f);
        if (UpgradeMenu.SoulStoneActive == false)
        {
            GhostDaggerShoot.Play();
        }


        GameObject newdagger = Instantiate(PlayerGDPrefab, GDSpawnPoint.position, GDSpawnPoint.rotation);
        newdagger.GetComponent<Rigidbody>().velocity = GDSpawnPoint.forward * GDRngSpeed;
        yield return new WaitForSeconds(.5f);
        if (GhostDaggerLevel >= 2)
        {
            GhostDaggerShoot.pitch = UnityEngine.Random.Range(.9f, 1.1f);
            if (UpgradeMenu.SoulStoneActive == false)
            {
                GhostDaggerShoot.Play();
            }

            GameObject newdagger2 = Instantiate(PlayerGDPrefab, GDSpawnPoint2.position, GDSpawnPoint2.rotation);
            newdagger2.GetComponent<Rigidbody>().velocity = GDSpawnPoint2.forward * GDRngSpeed;
        }
        yield return new WaitForSeconds(.5f);
        if (GhostDaggerLevel >= 3)
        {
            GhostDaggerShoot.pitch = UnityEngine.Random.Range(.9f, 1.1f);
            if (UpgradeMenu.SoulStoneActive == false)
            {
                GhostDaggerShoot.Play();
            }

            GameObject newdagger3 = Instantiate(PlayerGDPrefab, GDSpawnPoint3.position, GDSpawnPoint3.rotation);
            newdagger3.GetComponent<Rigidbody>().velocity = GDSpawnPoint3.forward * GDRngSpeed;
        }
        yield return new WaitForSeconds(.5f);
        shootCooldown = false;
    }
}
