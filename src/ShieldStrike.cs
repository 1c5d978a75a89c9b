/*
 * Plays ShieldHit whenever DamageEnemy is invoked.
 */
using UnityEngine;

public class ShieldStrike : MonoBehaviour
{
    public AudioSource ShieldHit;
    void DamageEnemy()
    {
        ShieldHit.Play();
    }
}
