/*
 * Reacts to hits on a raised guard. Update polls the static ShieldBlock flag and, while
 * WeaponSwap.Blocking holds, starts BlockEventX, which picks a block animation and sound from
 * WeaponSwap.WeaponEquip and CharacterConfig.CharacterInPlay. The static Parry flag, set true by
 * Swing1HSword.StartBlock, opens a short parry window; DoParryCheck closes it after 0.25 s and
 * then locks out new checks for a further second. A block that lands while Parry is still set
 * becomes a parry and raises ParryTrigger for 4.5 s. Swing1HSword reads ParryTrigger when a swing
 * begins to arm its parry damager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShieldManager : MonoBehaviour
{
    /// <summary>
    /// Instance copies of the three static parry flags, refreshed every frame in Update; Unity
    /// shows public instance fields in the Inspector but not static ones.
    /// </summary>
    public bool parryCk;
    public bool parryCDCk;
    public bool parryTCk;

    //base components
    [SerializeField] ParticleSystem ParryParticle;

    //local
    public static bool Parry;
    /// <summary>
    /// True from the moment DoParryCheck starts until 1.25 s later; while it is set, Update will
    /// not start another check.
    /// </summary>
    bool ParryCooldown;

    //external
    public GameObject ParryCircle;
    /// <summary>
    /// Raised for 4.5 s after a parry lands; Swing1HSword copies it into parryAttack at the start
    /// of each swing.
    /// </summary>
    public static bool ParryTrigger;
    public GameObject ShieldSpawn;
    public GameObject SwordShieldGroup;
    public GameObject MageGroup;
    public GameObject MonkGroup;
    public GameObject RogueGroup;
    public GameObject WarlockGroup;
    public GameObject TheGreatSword;
    public GameObject ThePoleArm;
    public AudioSource Block1;
    public AudioSource Block2;
    public AudioSource Block3;
    public AudioSource MonkShieldHit;
    public AudioSource MagicShieldHit;
    public AudioSource ParryFx;
    /// <summary>
    /// Polled by Update each frame and always cleared there, whether or not a block was in
    /// progress.
    /// </summary>
    public static bool ShieldBlock;
    /// <summary>
    /// Integer Random.Range(1, 4) excludes the upper bound, so this holds 1, 2 or 3 and picks one
    /// of the three block sounds.
    /// </summary>
    int BlockSoundGen;
    public Transform MonkSpawnPoint;
    public GameObject MonkExplodePrefab;
    public GameObject TheShield;


    private void Update()
    {
        parryCk = Parry;
        parryCDCk = ParryCooldown;
        parryTCk = ParryTrigger;

        // A hit that arrives while WeaponSwap.Blocking is false is dropped: the flag is reset
        // anyway, so it cannot trigger a block on a later frame.
        if (ShieldBlock)
        {
            if (WeaponSwap.Blocking)
            {
                StartCoroutine(BlockEventX());
                ShieldBlock = false;
            }
            else
                ShieldBlock = false;
        }

        // A coroutine runs up to its first yield inside StartCoroutine, so DoParryCheck sets
        // ParryCooldown before this call returns and the check starts only once. If Parry is set
        // again during the cooldown, it stays set until the cooldown ends, and the next check
        // closes it 0.25 s after that.
        if (Parry && !ParryCooldown)
        {
            StopCoroutine(DoParryCheck());
            StartCoroutine(DoParryCheck());
        }
    }

    /// <summary>
    /// Starts the same block reaction as the ShieldBlock path, but only while WeaponSwap.Blocking
    /// is set.
    /// </summary>
    private void DamagePlayerSkele(int DamageAmount)
    {
        if (WeaponSwap.Blocking)
        {
            StartCoroutine(BlockEventX());
        }
    }

    /// <summary>
    /// Timeline from start: the cooldown begins at 0 s, the parry window closes at 0.25 s, and the
    /// cooldown ends at 1.25 s.
    /// </summary>
    IEnumerator DoParryCheck()
    {
        ParryCooldown = true;
        yield return new WaitForSeconds(0.25f);
        Parry = false;

        yield return new WaitForSeconds(1f);
        ParryCooldown = false;
    }

    /// <summary>
    /// All work happens before the single yield at the end, so the whole reaction runs inside the
    /// StartCoroutine call. The parry branch is checked independently of the weapon tests below.
    /// For any pair of WeaponEquip and CharacterInPlay values, at most one of the following
    /// branches matches. WeaponEquip 5 and 7 play regardless of character.
    /// </summary>
    IEnumerator BlockEventX()
    {
        if (Parry)
        {
            ParryTrigger = true;
            ParryParticle.Play();
            ParryFx.Play();
            // ParryActivatedTemp clears Parry before its first yield, so a second hit in the same
            // window does not parry again.
            StartCoroutine(ParryActivatedTemp());
        }

        if (WeaponSwap.WeaponEquip == 1)
        {
            // Characters 1, 2, 5 and 8 share the sword-and-shield group; the same set gates input
            // in Swing1HSword.
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 2 || CharacterConfig.CharacterInPlay == 5
            || CharacterConfig.CharacterInPlay == 8)
            {
                SwordShieldGroup.GetComponent<Animation>().Play("GroupBlockAnim");

                BlockSoundGen = Random.Range(1, 4);
                if (BlockSoundGen == 1)
                {
                    Block1.pitch = Random.Range(0.95f, 0.85f);
                    Block1.Play();
                }
                if (BlockSoundGen == 2)
                {
                    Block2.pitch = Random.Range(0.95f, 0.85f);
                    Block2.Play();
                }
                if (BlockSoundGen == 3)
                {
                    Block3.pitch = Random.Range(0.95f, 0.85f);
                    Block3.Play();
                }
            }
        }

        if (WeaponSwap.WeaponEquip == 1 && CharacterConfig.CharacterInPlay == 3)
        {

            // Integer Random.Range(1, 5) yields 1 to 4, so the prefab spawns on about one block in
            // four.
            if (Random.Range(1, 5) == 1)
            {
                Instantiate(MonkExplodePrefab, new Vector3
                      (MonkSpawnPoint.transform.position.x, MonkSpawnPoint.transform.position.y,
                      MonkSpawnPoint.transform.position.z), MonkSpawnPoint.transform.rotation);
            }

            MonkGroup.GetComponent<Animation>().Play("FistsBlockAnim");
            MonkShieldHit.pitch = Random.Range(0.95f, 1.1f);
            MonkShieldHit.Play();
        }

        if (WeaponSwap.WeaponEquip == 2)
        {
            if (CharacterConfig.CharacterInPlay == 1 || CharacterConfig.CharacterInPlay == 2 || CharacterConfig.CharacterInPlay == 5
            || CharacterConfig.CharacterInPlay == 8)
            {
                SwordShieldGroup.GetComponent<Animation>().Play("GroupBlockAnim");
                BlockSoundGen = Random.Range(1, 4);
                if (BlockSoundGen == 1)
                {
                    Block1.pitch = Random.Range(0.95f, 1.05f);
                    Block1.Play();
                }
                if (BlockSoundGen == 2)
                {
                    Block1.pitch = Random.Range(0.95f, 1.05f);
                    Block2.Play();
                }
                if (BlockSoundGen == 3)
                {
                    Block1.pitch = Random.Range(0.95f, 1.05f);
                    Block3.Play();
                }
            }
        }

        // WeaponEquip <= 2 covers both slot 1 and slot 2, so this character uses one animation for
        // either.
        if (WeaponSwap.WeaponEquip <= 2 && CharacterConfig.CharacterInPlay == 4)
        {
            RogueGroup.GetComponent<Animation>().Play("DaggersBackAnim");
            BlockSoundGen = Random.Range(1, 4);
            if (BlockSoundGen == 1)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block1.Play();
            }
            if (BlockSoundGen == 2)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block2.Play();
            }
            if (BlockSoundGen == 3)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block3.Play();
            }
        }

        if (WeaponSwap.WeaponEquip <= 2 && CharacterConfig.CharacterInPlay == 7)
        {
            WarlockGroup.GetComponent<Animation>().Play("GroupBlockAnim");
            BlockSoundGen = Random.Range(1, 4);
            if (BlockSoundGen == 1)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block1.Play();
            }
            if (BlockSoundGen == 2)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block2.Play();
            }
            if (BlockSoundGen == 3)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block3.Play();
            }
        }

        if (WeaponSwap.WeaponEquip <= 2 && CharacterConfig.CharacterInPlay == 6)
        {
            MageGroup.GetComponent<Animation>().Play("GroupBlockAnim");
            MagicShieldHit.pitch = Random.Range(0.95f, 1.05f);
            MagicShieldHit.Play();
        }


        if (WeaponSwap.WeaponEquip == 2 && CharacterConfig.CharacterInPlay == 3)
        {
            MonkGroup.GetComponent<Animation>().Play("FistsBlockAnim");
            BlockSoundGen = Random.Range(1, 4);
            if (BlockSoundGen == 1)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block1.Play();
            }
            if (BlockSoundGen == 2)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block2.Play();
            }
            if (BlockSoundGen == 3)
            {
                Block1.pitch = Random.Range(0.95f, 1.05f);
                Block3.Play();
            }
        }

        // WeaponEquip 5 and 7 are tested without any character check.
        if (WeaponSwap.WeaponEquip == 5)
        {
            TheGreatSword.GetComponent<Animation>().Play("GroupBlockAnim");
            BlockSoundGen = Random.Range(1, 4);
            if (BlockSoundGen == 1)
            {
                Block1.pitch = Random.Range(0.85f, 0.95f);
                Block1.Play();
            }
            if (BlockSoundGen == 2)
            {
                Block1.pitch = Random.Range(0.85f, 0.95f);
                Block2.Play();
            }
            if (BlockSoundGen == 3)
            {
                Block1.pitch = Random.Range(0.85f, 0.95f);
                Block3.Play();
            }
        }

        if (WeaponSwap.WeaponEquip == 7)
        {
            ThePoleArm.GetComponent<Animation>().Play("GroupBlockAnim");
            BlockSoundGen = Random.Range(1, 4);
            if (BlockSoundGen == 1)
            {
                Block1.pitch = Random.Range(0.95f, 0.85f);
                Block1.Play();
            }
            if (BlockSoundGen == 2)
            {
                Block2.pitch = Random.Range(0.95f, 0.85f);
                Block2.Play();
            }
            if (BlockSoundGen == 3)
            {
                Block3.pitch = Random.Range(0.95f, 0.85f);
                Block3.Play();
            }
        }
        yield return null;
    }

    /// <summary>
    /// SteamCk.Parry counts landed parries. Clearing Parry ends the window at once. ParryTrigger
    /// and the visible circle then last 4.5 s, and any swing started in that span gets the parry
    /// damager.
    /// </summary>
    IEnumerator ParryActivatedTemp()
    {
        SteamCk.Parry += 1;
        ParryCircle.SetActive(true);
        Parry = false;
        yield return new WaitForSeconds(4.5f);
        ParryTrigger = false;
        ParryCircle.SetActive(false);
    }
}
