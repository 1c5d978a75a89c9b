using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;  //Must remember to include this for death scene and scene changers.

/// <summary>
/// Damage sink used while the dragon is airborne. Hits add to the static HealthRelay instead of
/// reducing health, and BoneDragonAI subtracts the total on landing. Because the field is static,
/// every relay instance shares one bank.
/// </summary>
public class BoneDragonRelayAI : MonoBehaviour
{

    public static int HealthRelay;
    public int HealthRelayCk;

    [SerializeField] private ParticleSystem HitParticle; //particle hit for the enemy when taking weapon damage.
    [SerializeField] private ParticleSystem MSParticle; //Magic Sword particle hit when taking damage from it.
    [SerializeField] private ParticleSystem FFParticle; //Flareblitz particle hit when taking damage from it.

    public AudioSource DamageHit; //Hit sound for when the enemy get damaged by weapon.
    public AudioSource EnemyHit1; //sound effect for the damaging effect.
    public AudioSource MagicHit;  //Magic Hit sound for when hit by Magic.
    public AudioSource MagicSwordHit; //Magic Sword hit sound effect.
    public AudioSource SmashHitL; //a hit sound effect for when player using low damage ranged weapon.
    public AudioSource SmashHitH; //a hit sound effect for when player using high damage ranged weapon.
    public AudioSource FireDamage;
    public AudioSource IceDamage;

    void Update()
    {
        // Copies the static bank into a serialized field so its current value can be seen in the
        // Inspector.
        HealthRelayCk = HealthRelay;

    }

    private void BashEnemy(int KnockBackDamage) //method to take damage when bashed by a shield
    {
        HealthRelay += KnockBackDamage;
        // Any hit on the relay sets the alert flag that BoneDragonAI watches. That flag starts the
        // entrance and resumes chasing.
        NecroInf2AI.IsAlert = true;
        HitParticle.Play();

    }

    void OnTriggerEnter(Collider other)
    {

        // A shield collision only banks knockback damage here. No stagger is applied, because the
        // flying dragon cannot be knocked back.
        if (other.gameObject.tag == "KnockbackArea") //collides with the player shield for knockback.
        {
            HealthRelay += GlobalStats.KnockbackBonus;
            NecroInf2AI.IsAlert = true;
        }
        if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage") //checks if the player has a weapon in hand for damage input.
        {
            if (CharacterConfig.CharacterInPlay == 6) //if Tobias and weapon in slot 1
            {
                if (WeaponSwap.WeaponEquip == 1)
                {
                    if (Random.Range(1, 5) == 1)
                    {
                        GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                        //Up to 25% chance to recover HP equal to your total Magic Damage when hit with a weapon
                    }
                }
            }


            DamageHit.Play(); //plays first impact sound.
            // Only one hit sound is played here, unlike the five random ones on the ground body.
            EnemyHit1.Play(); //plays the hit sound during collision of weapon and enemy.
            HitParticle.Play();
            HealthRelay += GlobalStats.TotalWeaponBaseDamage;
            NecroInf2AI.IsAlert = true;

        }
        if (other.gameObject.tag == "MagicBallP")
        {
            MagicHit.Play();
            if (WeaponSwap.WeaponEquip == 4) //if Echoes Lost
            {
                HealthRelay += GlobalStats.TotalWeaponBaseDamage; //Use weapon's damage
                NecroInf2AI.IsAlert = true;
            }
            else //if anything else
            {
               HealthRelay += GlobalStats.MagicDamage; //subtract the health of the enemy with the damage of magic.
                NecroInf2AI.IsAlert = true;
            }
        }
        if (other.gameObject.tag == "GhostMagicBall")
        {
            MagicHit.Play();
            HealthRelay += GhostMagic.GhostMagicDmg;
            NecroInf2AI.IsAlert = true;
        }
        if (other.gameObject.tag == "Explosion")
        {
            if (WeaponSwap.WeaponEquip == 3)
            {
                SmashHitH.Play();
                HealthRelay += FireCrossbow.ExplosionDamage; //subtract from the health of enemey the amount of damage of spirit ball.
                NecroInf2AI.IsAlert = true;
            }
            else
            {
                int MagVAl1 = GlobalStats.MagicDamage;
                HealthRelay += MagVAl1 + 10;
                NecroInf2AI.IsAlert = true;
            }
        }
        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = Random.Range(0.95f, 1.00f);
            FireDamage.Play();
            FFParticle.Play();
            SmashHitH.Play();
            if (WeaponSwap.WeaponEquip == 5) //if flareblitz
            {
                HealthRelay += SwingSword.FireballDamage; //subtract from the health of enemey the amount of damage fireball.
                NecroInf2AI.IsAlert = true;
            }
            else
            {
                HealthRelay += GlobalStats.MagicDamage; //subtract from the health of enemey the amount of damage fireball.
                NecroInf2AI.IsAlert = true;
            }
        }

        if (other.gameObject.tag == "Axe")
        {
            HitParticle.Play();
            SmashHitL.Play();
            HealthRelay += ThrowAxe.BaseDamage;
            NecroInf2AI.IsAlert = true;
        }

        // Ice magic banks damage but never starts a slow, since the relay has no agent.
        if (other.gameObject.tag == "IceMagic")
        {
            HitParticle.Play();
            SmashHitL.Play();
            IceDamage.pitch = Random.Range(0.95f, 1.00f);
            IceDamage.Play();
            int MagVal1 = GlobalStats.MagicDamage;
            HealthRelay += MagVal1 + 5;
            NecroInf2AI.IsAlert = true;
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
            MagicSwordHit.pitch = Random.Range(0.95f, 1.00f);
            MagicSwordHit.Play();
            MSParticle.Play();
            HealthRelay += GhostWeapons.GhostMeleeDmg;
            NecroInf2AI.IsAlert = true;
        }
        
    }

    
} //main enemy end.
