/*
 * Fires a repeating volley of projectiles, one at a time, from 25 spawn points in numbered order.
 * Start arms the doShoot flag. Update starts the ShootAll coroutine when the flag is set and
 * clears it at once. ShootAll sets the flag again after its last wait, so a new volley begins on
 * the frame after the previous one ends. Each shot spawns PlayerMBPrefab at a spawn point and
 * gives its Rigidbody a velocity along that point's forward axis. There is a 3 s wait before every
 * shot and one more after the last, so one cycle lasts 26 × 3 = 78 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MagicWallAuto : MonoBehaviour
{
    /// <summary>
    /// ShootAll reads these in order from 1 to 25, and every one must be assigned. An unassigned
    /// point throws when its turn comes, which ends the coroutine there, skips the remaining points
    /// and leaves doShoot false, so no later volley starts.
    /// </summary>
    public Transform MBSpawnPoint;
    public Transform MBSpawnPoint2;
    public Transform MBSpawnPoint3;
    public Transform MBSpawnPoint4;
    public Transform MBSpawnPoint5;
    public Transform MBSpawnPoint6;
    public Transform MBSpawnPoint7;
    public Transform MBSpawnPoint8;
    public Transform MBSpawnPoint9;
    public Transform MBSpawnPoint10;
    public Transform MBSpawnPoint11;
    public Transform MBSpawnPoint12;
    public Transform MBSpawnPoint13;
    public Transform MBSpawnPoint14;
    public Transform MBSpawnPoint15;
    public Transform MBSpawnPoint16;
    public Transform MBSpawnPoint17;
    public Transform MBSpawnPoint18;
    public Transform MBSpawnPoint19;
    public Transform MBSpawnPoint20;
    public Transform MBSpawnPoint21;
    public Transform MBSpawnPoint22;
    public Transform MBSpawnPoint23;
    public Transform MBSpawnPoint24;
    public Transform MBSpawnPoint25;

    /// <summary>
    /// Must carry a Rigidbody, because every shot calls GetComponent&lt;Rigidbody&gt;() on the new
    /// instance and writes to it without a null check.
    /// </summary>
    public GameObject PlayerMBPrefab;

    /// <summary>
    /// Multiplies a unit-length forward vector, so each projectile leaves at 15 units per second.
    /// Being private and not serialized, it can only be changed here.
    /// </summary>
    private float MBRngSpeed = 15;
    
    /// <summary>
    /// True only while no volley is running, which keeps ShootAll from running more than once at a
    /// time.
    /// </summary>
    private bool doShoot;

    void Start()
    {
        doShoot = true;
    }

    void Update()
    {
        // Checked every frame, so the flag must be cleared in the same frame the coroutine starts.
        // Otherwise a new ShootAll would begin each frame and the volleys would overlap.
        if (doShoot == true)
        {
            StartCoroutine(ShootAll());
            doShoot = false;
        }
    }
    /// <summary>
    /// Shot n leaves 3n seconds after the volley starts, so point 1 fires at 3 s and point 25 fires
    /// at 75 s.
    /// </summary>
    IEnumerator ShootAll()
    {
        yield return new WaitForSeconds(3);
        var go1 = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
        // Assigning the velocity directly sets the starting speed regardless of the prefab's mass.
        // Any later motion is left to physics.
        go1.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go2 = Instantiate(PlayerMBPrefab, MBSpawnPoint2.position, MBSpawnPoint2.rotation);
        go2.GetComponent<Rigidbody>().velocity = MBSpawnPoint2.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go3 = Instantiate(PlayerMBPrefab, MBSpawnPoint3.position, MBSpawnPoint3.rotation);
        go3.GetComponent<Rigidbody>().velocity = MBSpawnPoint3.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go4 = Instantiate(PlayerMBPrefab, MBSpawnPoint4.position, MBSpawnPoint4.rotation);
        go4.GetComponent<Rigidbody>().velocity = MBSpawnPoint4.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go5 = Instantiate(PlayerMBPrefab, MBSpawnPoint5.position, MBSpawnPoint5.rotation);
        go5.GetComponent<Rigidbody>().velocity = MBSpawnPoint5.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go6 = Instantiate(PlayerMBPrefab, MBSpawnPoint6.position, MBSpawnPoint.rotation);
        go6.GetComponent<Rigidbody>().velocity = MBSpawnPoint6.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go7 = Instantiate(PlayerMBPrefab, MBSpawnPoint7.position, MBSpawnPoint2.rotation);
        go7.GetComponent<Rigidbody>().velocity = MBSpawnPoint7.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go8 = Instantiate(PlayerMBPrefab, MBSpawnPoint8.position, MBSpawnPoint3.rotation);
        go8.GetComponent<Rigidbody>().velocity = MBSpawnPoint8.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go9 = Instantiate(PlayerMBPrefab, MBSpawnPoint9.position, MBSpawnPoint4.rotation);
        go9.GetComponent<Rigidbody>().velocity = MBSpawnPoint9.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go10 = Instantiate(PlayerMBPrefab, MBSpawnPoint10.position, MBSpawnPoint5.rotation);
        go10.GetComponent<Rigidbody>().velocity = MBSpawnPoint10.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go11 = Instantiate(PlayerMBPrefab, MBSpawnPoint11.position, MBSpawnPoint.rotation);
        go11.GetComponent<Rigidbody>().velocity = MBSpawnPoint11.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go12 = Instantiate(PlayerMBPrefab, MBSpawnPoint12.position, MBSpawnPoint2.rotation);
        go12.GetComponent<Rigidbody>().velocity = MBSpawnPoint12.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go13 = Instantiate(PlayerMBPrefab, MBSpawnPoint13.position, MBSpawnPoint3.rotation);
        go13.GetComponent<Rigidbody>().velocity = MBSpawnPoint13.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go14 = Instantiate(PlayerMBPrefab, MBSpawnPoint14.position, MBSpawnPoint4.rotation);
        go14.GetComponent<Rigidbody>().velocity = MBSpawnPoint14.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go15 = Instantiate(PlayerMBPrefab, MBSpawnPoint15.position, MBSpawnPoint5.rotation);
        go15.GetComponent<Rigidbody>().velocity = MBSpawnPoint15.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go16 = Instantiate(PlayerMBPrefab, MBSpawnPoint16.position, MBSpawnPoint.rotation);
        go16.GetComponent<Rigidbody>().velocity = MBSpawnPoint16.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go17 = Instantiate(PlayerMBPrefab, MBSpawnPoint17.position, MBSpawnPoint2.rotation);
        go17.GetComponent<Rigidbody>().velocity = MBSpawnPoint17.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go18 = Instantiate(PlayerMBPrefab, MBSpawnPoint18.position, MBSpawnPoint3.rotation);
        go18.GetComponent<Rigidbody>().velocity = MBSpawnPoint18.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go19 = Instantiate(PlayerMBPrefab, MBSpawnPoint19.position, MBSpawnPoint4.rotation);
        go19.GetComponent<Rigidbody>().velocity = MBSpawnPoint19.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go20 = Instantiate(PlayerMBPrefab, MBSpawnPoint20.position, MBSpawnPoint5.rotation);
        go20.GetComponent<Rigidbody>().velocity = MBSpawnPoint20.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go21 = Instantiate(PlayerMBPrefab, MBSpawnPoint21.position, MBSpawnPoint.rotation);
        go21.GetComponent<Rigidbody>().velocity = MBSpawnPoint21.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go22 = Instantiate(PlayerMBPrefab, MBSpawnPoint22.position, MBSpawnPoint2.rotation);
        go22.GetComponent<Rigidbody>().velocity = MBSpawnPoint22.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go23 = Instantiate(PlayerMBPrefab, MBSpawnPoint23.position, MBSpawnPoint3.rotation);
        go23.GetComponent<Rigidbody>().velocity = MBSpawnPoint23.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go24 = Instantiate(PlayerMBPrefab, MBSpawnPoint24.position, MBSpawnPoint4.rotation);
        go24.GetComponent<Rigidbody>().velocity = MBSpawnPoint24.forward * MBRngSpeed;
        yield return new WaitForSeconds(3);
        var go25 = Instantiate(PlayerMBPrefab, MBSpawnPoint25.position, MBSpawnPoint5.rotation);
        go25.GetComponent<Rigidbody>().velocity = MBSpawnPoint25.forward * MBRngSpeed;
        // This pause after point 25 makes the gap before the next volley's first shot 3 + 3 = 6 s.
        yield return new WaitForSeconds(3);
        // After Start, this is the only place the flag is set back to true, so the loop continues
        // only if the coroutine reaches this line.
        doShoot = true;
    }
}
