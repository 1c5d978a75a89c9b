/*
 * When an object tagged MagicBall enters this trigger, spawns 25 copies of PlayerMBPrefab, one at
 * each spawn point, and launches each along its own point's forward direction. Each entry is
 * handled on its own: nothing is counted or limited, so every qualifying entry produces another
 * full set of 25.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class MagicWall : MonoBehaviour
{
  /// <summary>
  /// All 25 points must be assigned in the inspector. OnTriggerEnter reads each one in order, and
  /// an unassigned point throws at its spawn, so the points after it are skipped.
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
  /// Must carry a Rigidbody, because the velocity is set through GetComponent&lt;Rigidbody&gt;() on
  /// each copy.
  /// </summary>
  public GameObject PlayerMBPrefab;
  
   /// <summary>
   /// Launch speed in units per second. Since forward is a unit vector, every ball starts at
   /// exactly this speed.
   /// </summary>
   float MBRngSpeed = 15;
  
  void OnTriggerEnter(Collider other)
  {
    // Matched by tag on the entering object, so any object tagged MagicBall triggers the burst.
    if(other.gameObject.tag == "MagicBall")
    {
      // Points 1 to 5 use their own position and rotation.
      GameObject MagicB = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
      // Velocity is assigned directly, replacing whatever the prefab's Rigidbody started with, so
      // the launch does not depend on mass or forces.
      MagicB.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed ;

      GameObject MagicB2 = Instantiate(PlayerMBPrefab, MBSpawnPoint2.position, MBSpawnPoint2.rotation);
      MagicB2.GetComponent<Rigidbody>().velocity = MBSpawnPoint2.forward * MBRngSpeed ;

      GameObject MagicB3 = Instantiate(PlayerMBPrefab, MBSpawnPoint3.position, MBSpawnPoint3.rotation);
      MagicB3.GetComponent<Rigidbody>().velocity = MBSpawnPoint3.forward * MBRngSpeed ;

      GameObject MagicB4 = Instantiate(PlayerMBPrefab, MBSpawnPoint4.position, MBSpawnPoint4.rotation);
      MagicB4.GetComponent<Rigidbody>().velocity = MBSpawnPoint4.forward * MBRngSpeed ;

      GameObject MagicB5 = Instantiate(PlayerMBPrefab, MBSpawnPoint5.position, MBSpawnPoint5.rotation);
      MagicB5.GetComponent<Rigidbody>().velocity = MBSpawnPoint5.forward * MBRngSpeed ;

      // From here on, each copy takes its position from its own point but its rotation from points
      // 1 to 5 in turn: 6 uses point 1, 7 uses point 2, and so on up to 10, which uses point 5.
      GameObject MagicB6 = Instantiate(PlayerMBPrefab, MBSpawnPoint6.position, MBSpawnPoint.rotation);
      // Velocity still follows point 6's own forward, so the ball's facing and its direction of
      // travel can differ.
      MagicB6.GetComponent<Rigidbody>().velocity = MBSpawnPoint6.forward * MBRngSpeed ;

      GameObject MagicB7 = Instantiate(PlayerMBPrefab, MBSpawnPoint7.position, MBSpawnPoint2.rotation);
      MagicB7.GetComponent<Rigidbody>().velocity = MBSpawnPoint7.forward * MBRngSpeed ;

      GameObject MagicB8 = Instantiate(PlayerMBPrefab, MBSpawnPoint8.position, MBSpawnPoint3.rotation);
      MagicB8.GetComponent<Rigidbody>().velocity = MBSpawnPoint8.forward * MBRngSpeed ;

      GameObject MagicB9 = Instantiate(PlayerMBPrefab, MBSpawnPoint9.position, MBSpawnPoint4.rotation);
      MagicB9.GetComponent<Rigidbody>().velocity = MBSpawnPoint9.forward * MBRngSpeed ;

      GameObject MagicB10 = Instantiate(PlayerMBPrefab, MBSpawnPoint10.position, MBSpawnPoint5.rotation);
      MagicB10.GetComponent<Rigidbody>().velocity = MBSpawnPoint10.forward * MBRngSpeed ;

      // The cycle repeats: 11 to 15 again take rotations from points 1 to 5, so ball n takes the
      // rotation of point (n-1) mod 5 + 1.
      GameObject MagicB11 = Instantiate(PlayerMBPrefab, MBSpawnPoint11.position, MBSpawnPoint.rotation);
      MagicB11.GetComponent<Rigidbody>().velocity = MBSpawnPoint11.forward * MBRngSpeed ;

      GameObject MagicB12 = Instantiate(PlayerMBPrefab, MBSpawnPoint12.position, MBSpawnPoint2.rotation);
      MagicB12.GetComponent<Rigidbody>().velocity = MBSpawnPoint12.forward * MBRngSpeed ;

      GameObject MagicB13 = Instantiate(PlayerMBPrefab, MBSpawnPoint13.position, MBSpawnPoint3.rotation);
      MagicB13.GetComponent<Rigidbody>().velocity = MBSpawnPoint13.forward * MBRngSpeed ;

      GameObject MagicB14 = Instantiate(PlayerMBPrefab, MBSpawnPoint14.position, MBSpawnPoint4.rotation);
      MagicB14.GetComponent<Rigidbody>().velocity = MBSpawnPoint14.forward * MBRngSpeed ;

      GameObject MagicB15 = Instantiate(PlayerMBPrefab, MBSpawnPoint15.position, MBSpawnPoint5.rotation);
      MagicB15.GetComponent<Rigidbody>().velocity = MBSpawnPoint15.forward * MBRngSpeed ;

      // Example: ball 16 spawns at point 16, faces the way point 1 does, and moves along point
      // 16's forward at 15 units per second.
      GameObject MagicB16 = Instantiate(PlayerMBPrefab, MBSpawnPoint16.position, MBSpawnPoint.rotation);
      MagicB16.GetComponent<Rigidbody>().velocity = MBSpawnPoint16.forward * MBRngSpeed ;

      GameObject MagicB17 = Instantiate(PlayerMBPrefab, MBSpawnPoint17.position, MBSpawnPoint2.rotation);
      MagicB17.GetComponent<Rigidbody>().velocity = MBSpawnPoint17.forward * MBRngSpeed ;

      GameObject MagicB18 = Instantiate(PlayerMBPrefab, MBSpawnPoint18.position, MBSpawnPoint3.rotation);
      MagicB18.GetComponent<Rigidbody>().velocity = MBSpawnPoint18.forward * MBRngSpeed ;

      GameObject MagicB19 = Instantiate(PlayerMBPrefab, MBSpawnPoint19.position, MBSpawnPoint4.rotation);
      MagicB19.GetComponent<Rigidbody>().velocity = MBSpawnPoint19.forward * MBRngSpeed ;

      GameObject MagicB20 = Instantiate(PlayerMBPrefab, MBSpawnPoint20.position, MBSpawnPoint5.rotation);
      MagicB20.GetComponent<Rigidbody>().velocity = MBSpawnPoint20.forward * MBRngSpeed ;

      GameObject MagicB21 = Instantiate(PlayerMBPrefab, MBSpawnPoint21.position, MBSpawnPoint.rotation);
      MagicB21.GetComponent<Rigidbody>().velocity = MBSpawnPoint21.forward * MBRngSpeed ;

      GameObject MagicB22 = Instantiate(PlayerMBPrefab, MBSpawnPoint22.position, MBSpawnPoint2.rotation);
      MagicB22.GetComponent<Rigidbody>().velocity = MBSpawnPoint22.forward * MBRngSpeed ;

      GameObject MagicB23 = Instantiate(PlayerMBPrefab, MBSpawnPoint23.position, MBSpawnPoint3.rotation);
      MagicB23.GetComponent<Rigidbody>().velocity = MBSpawnPoint23.forward * MBRngSpeed ;

      GameObject MagicB24 = Instantiate(PlayerMBPrefab, MBSpawnPoint24.position, MBSpawnPoint4.rotation);
      MagicB24.GetComponent<Rigidbody>().velocity = MBSpawnPoint24.forward * MBRngSpeed ;

      // The last copy, 25, takes point 5's rotation, which completes the fifth pass through points
      // 1 to 5.
      GameObject MagicB25 = Instantiate(PlayerMBPrefab, MBSpawnPoint25.position, MBSpawnPoint5.rotation);
      MagicB25.GetComponent<Rigidbody>().velocity = MBSpawnPoint25.forward * MBRngSpeed ;
    }
  }
}
