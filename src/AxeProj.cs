/*
 * Thrown-axe projectile: on spawn it shows the Level2 or Level3 visuals matching ThrowAxe.AxeLevel
 * and destroys itself after life seconds; its first impact faster than 1 unit/s hides them, stops
 * the animation and trails, and sets ThrowAxe.AxeHit.
 */
using UnityEngine;
using UnityEngine.UI;


public class AxeProj : MonoBehaviour
{
    public float life = 5f;
    public GameObject TheAxe;
    public GameObject TheTrails;
    public GameObject Level2;
    public GameObject Level3;

    /// <summary>
    /// Latches after the first qualifying impact, so later contacts do nothing.
    /// </summary>
    bool SoundCk;
    void Start()
    {
        if (ThrowAxe.AxeLevel == 2)
        {
            Level2.SetActive(true);
        }

        if (ThrowAxe.AxeLevel == 3)
        {
            Level3.SetActive(true);
        }
        Destroy(gameObject, life);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > 1f && !SoundCk)
        {
            Level2.SetActive(false);
            Level3.SetActive(false);
            ThrowAxe.AxeHit = true;
            TheAxe.GetComponent<Animation>().Stop("ThrowAxeProjAnim");
            TheTrails.SetActive(false);
            SoundCk = true;
        }
    }
}
