/*
 * Totals damage taken while the dragon is in its flying form into the static HealthRelay, and
 * marks the dragon alert on every hit. EleDragonAI zeroes the total when a flight begins and
 * subtracts it from its health on landing, so hits registered here between flights are discarded.
 * The damage rules mirror EleDragonAI's but without elemental immunity or doubling, without the
 * fixed MagicBall hit and without slowing.
 */
using UnityEngine;
using UnityEngine.AI;

public class EleDragonRelayAI : MonoBehaviour
{
    /// <summary>
    /// Static running total shared with EleDragonAI, which resets it. Values only ever grow here.
    /// </summary>
    public static int HealthRelay;
    /// <summary>
    /// Instance copy of the static total, refreshed every frame in Update.
    /// </summary>
    public int HealthRelayCk;

    [SerializeField] private ParticleSystem HitParticle;
    [SerializeField] private ParticleSystem MSParticle;
    [SerializeField] private ParticleSystem FFParticle;

    public AudioSource DamageHit;
    public AudioSource EnemyHit1;
    public AudioSource MagicHit;
    public AudioSource MagicSwordHit;
    public AudioSource SmashHitL;
    public AudioSource SmashHitH;
    public AudioSource FireDamage;
    public AudioSource IceDamage;

    void Update()
    {
        HealthRelayCk = HealthRelay;
    }

    /// <summary>
    /// Counterpart of EleDragonAI.BashEnemy for the flying form: it adds the damage to the relay
    /// total and causes no hit reaction.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {
        HealthRelay += KnockBackDamage;
        EleDragonAI.IsAlert = true;

        HitParticle.Play();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "KnockbackArea")
        {
            HealthRelay += GlobalStats.KnockbackBonus;
            EleDragonAI.IsAlert = true;
        }

        if (other.gameObject.tag == "PlayerWeaponDamage" || other.gameObject.tag == "BoltDamage")
        {
            if (CharacterConfig.CharacterInPlay == 6 && WeaponSwap.WeaponEquip == 1)
            {
                // Values 1 to 4: a one-in-four chance to heal the player by MagicDamage, the same
                // rule as on the ground body.
                int GenSuckLife = Random.Range(1, 5);
                if (GenSuckLife == 1)
                {
                    GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                }
            }

            DamageHit.Play();
            EnemyHit1.Play();
            HitParticle.Play();
            HealthRelay += GlobalStats.TotalWeaponBaseDamage;
            EleDragonAI.IsAlert = true;
        }

        if (other.gameObject.tag == "MagicBallP")
        {
            MagicHit.Play();
            if (WeaponSwap.WeaponEquip == 4)
            {
                HealthRelay += GlobalStats.TotalWeaponBaseDamage;
                EleDragonAI.IsAlert = true;
            }
            else
            {
                HealthRelay += GlobalStats.MagicDamage;
                EleDragonAI.IsAlert = true;
            }

        }

        if (other.gameObject.tag == "GhostMagicBall")
        {
            MagicHit.Play();
            HealthRelay += GhostMagic.GhostMagicDmg;
            EleDragonAI.IsAlert = true;
        }

        if (other.gameObject.tag == "Explosion")
        {
            if (WeaponSwap.WeaponEquip == 3)
            {
                SmashHitH.Play();
                HealthRelay += FireCrossbow.ExplosionDamage;
                EleDragonAI.IsAlert = true;
            }
            else
            {

                int MagicDmgExplosion = GlobalStats.MagicDamage + 10;
                HealthRelay += MagicDmgExplosion;
                EleDragonAI.IsAlert = true;
            }
        }

        // With MagicDamage 30 this adds 30 whatever dragon is flying; the fire dragon's immunity
        // and the ice dragon's doubling are not applied to relayed hits.
        if (other.gameObject.tag == "Fireball")
        {
            FireDamage.pitch = Random.Range(0.95f, 1.0f);
            FireDamage.Play();
            FFParticle.Play();
            SmashHitH.Play();
            if (WeaponSwap.WeaponEquip == 5)
            {
                HealthRelay += SwingSword.FireballDamage;
                EleDragonAI.IsAlert = true;
            }
            else
            {
                HealthRelay += GlobalStats.MagicDamage;
                EleDragonAI.IsAlert = true;
            }
        }

        if (other.gameObject.tag == "Axe")
        {
            HitParticle.Play();
            SmashHitL.Play();
            HealthRelay += ThrowAxe.BaseDamage;
            EleDragonAI.IsAlert = true;
        }

        if (other.gameObject.tag == "IceMagic")
        {
            HitParticle.Play();
            SmashHitL.Play();
            IceDamage.pitch = Random.Range(0.95f, 1.0f);
            IceDamage.Play();

            // With MagicDamage 30 this adds 35. No slow is started, since speed belongs to the
            // ground body's agent.
            int MagicDmgIce = GlobalStats.MagicDamage + 5;
            HealthRelay += MagicDmgIce;
            EleDragonAI.IsAlert = true;
        }

        if (other.gameObject.tag == "MagicSwordP")
        {
            MagicSwordHit.pitch = Random.Range(0.95f, 1.0f);
            MagicSwordHit.Play();
            MSParticle.Play();
            HealthRelay += GhostWeapons.GhostMeleeDmg;
            EleDragonAI.IsAlert = true;
        }
    }
}
