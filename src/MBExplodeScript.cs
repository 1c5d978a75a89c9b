/*
 * Destroys its object `life` seconds after creation and, unless TurnOffSound is set, plays one
 * explosion sound chosen by RedMagic.
 */
using UnityEngine;

public class MBExplodeScript : MonoBehaviour
{
    public float life = 2;
    public bool RedMagic;
    public AudioSource MagicExplode;
    public AudioSource RedMagicExplode;
    public bool TurnOffSound;

    void Awake()
    {
        Destroy(gameObject, life);
    }
    void Start()
    {
        if (TurnOffSound == false)
        {
            if (RedMagic)
            {
                RedMagicExplode.Play();
            }
            else
            {
                MagicExplode.Play();
            }
        }
    }
}
