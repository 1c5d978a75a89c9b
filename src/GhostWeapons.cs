/*
 * Runs the ghost passive each frame: it copies the spirit bar's trigger into two static flags,
 * recomputes ghost melee damage, shows the ghost sword and flame objects up to the current levels,
 * and summons spirit ghosts on a cooldown. GhostSpiritTrigger spawns one spirit at the main point,
 * then starts the left and right coroutine pair for the spirit level, and each of the pair may add
 * a delayed spirit. The summonCooldown flag is set when a summon starts and cleared after that
 * level's wait, which keeps Update from starting a second summon while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GhostWeapons : MonoBehaviour
{

    /// <summary>
    /// Recomputed every frame in Update from three GlobalStats terms and exposed as a static for
    /// other scripts.
    /// </summary>
    public static int GhostMeleeDmg;

    public static bool ghostWeaponActive;
    public static int GhostSwordLevel;
    public static int GhostFlameLevel;
    public static int GhostSpiritLevel;

    public static bool summonSpiritGhosts;
    /// <summary>
    /// While true, Update starts no new summon; GhostSpiritTrigger sets it at its start and clears
    /// it after the level's wait.
    /// </summary>
    private bool summonCooldown;

    //audio
    public AudioSource GhostSpiritSummonSound1;
    public AudioSource GhostSpiritSummonSound2;
    public AudioSource GhostSpiritSummonSound3;
    public AudioSource GhostSpiritSummonSound4;
    /// <summary>
    /// Picks which of the four summon sounds plays; Random.Range(1, 5) gives 1 to 4 because the int
    /// upper bound is exclusive. Every summon coroutine shares it and rerolls it before use.
    /// </summary>
    private int ghostSoundGen;

    //Objects
    public GameObject GhostSpiritPrefab;
    public Transform GhostSpiritSpawnPoint;
    public Transform GhostSpiritSpawnPoint2;
    public Transform GhostSpiritSpawnPoint3;
    /// <summary>
    /// Rolls from 1 to 10, made at each summon; the side coroutines compare them with a level
    /// threshold to decide whether an extra spirit appears.
    /// </summary>
    private int ghostspawnGen1;
    private int ghostspawnGen2;
    /// <summary>
    /// Delay of 1 to 3 whole seconds before a side spirit spawns. Each side coroutine overwrites
    /// it, but WaitForSeconds takes the value when it is built, so a later overwrite does not
    /// change a wait already running.
    /// </summary>
    private int ghostspawnTime;
    public GameObject GhostSwordLevel1;
    public GameObject GhostSwordLevel2;
    public GameObject GhostSwordLevel3;
    public GameObject GhostFlameFire1A;
    public GameObject GhostFlameFire1B;
    public GameObject GhostFlameFire2A;
    public GameObject GhostFlameFire2B; 
    public GameObject GhostFlameFire3A;
    public GameObject GhostFlameFire3B;

    void Update()
    {
        //if pasive enabled
        if (SpiritBarManager.GhostPassiveTrig)
        {
            ghostWeaponActive = true;
            summonSpiritGhosts = true;
        }
        else
        {
            ghostWeaponActive = false;
            summonSpiritGhosts = false;
        }



        // Example: MagicDamage 10, PMagicSwordUpgrade 4 and ArmorGhostWeapon 2 give 16.
        GhostMeleeDmg = GlobalStats.MagicDamage + GlobalStats.PMagicSwordUpgrade + GlobalStats.ArmorGhostWeapon;


        //Spirit Abilities
        if (summonSpiritGhosts && !summonCooldown && GlobalInventory.GhostSpirit)
        {
            StartCoroutine(GhostSpiritTrigger());
        }
        

        //update visuals
        if (ghostWeaponActive)
        {
            // Level 1 objects depend on owning the item, higher levels only on the level count.
            // Objects are only switched on here, so they stay on until the passive ends.
            if (GlobalInventory.GhostSwords)
            {
                GhostSwordLevel1.SetActive(true);
            } 
            if (GhostSwordLevel >= 2)
            {
                GhostSwordLevel2.SetActive(true);
            }
            if (GhostSwordLevel >= 3)
            {
                GhostSwordLevel3.SetActive(true);
            }
            
            if (GlobalInventory.GhostFlame)
            {
                GhostFlameFire1A.SetActive(true);
                GhostFlameFire1B.SetActive(true);
            }
            if (GhostFlameLevel >= 2)
            {
                GhostFlameFire2A.SetActive(true);
                GhostFlameFire2B.SetActive(true);
            }
            if (GhostFlameLevel >= 3)
            {
                GhostFlameFire3A.SetActive(true);
                GhostFlameFire3B.SetActive(true);
            }
           
        }
        else
        {
            // All nine objects are switched off together, so the next activation turns on only the
            // objects its levels allow at that time.
            GhostSwordLevel1.SetActive(false);
            GhostSwordLevel2.SetActive(false);
            GhostSwordLevel3.SetActive(false);
            GhostFlameFire1A.SetActive(false);
            GhostFlameFire1B.SetActive(false);
            GhostFlameFire2A.SetActive(false);
            GhostFlameFire2B.SetActive(false);
            GhostFlameFire3A.SetActive(false);
            GhostFlameFire3B.SetActive(false);
        }
    }


    IEnumerator GhostSpiritTrigger()
    {
        //initialise
        summonCooldown = true;
        ghostSoundGen = Random.Range(1, 5);


        // Both rolls are made before the side coroutines start, because those coroutines read them
        // on their first step.
        ghostspawnGen1 = Random.Range(1, 11);
        ghostspawnGen2 = Random.Range(1, 11);


        //spawn ghost source

        if (!UpgradeMenu.SoulStoneActive)
        {
            if (ghostSoundGen == 1)
            {
                GhostSpiritSummonSound1.Play();
            }
            if (ghostSoundGen == 2)
            {
                GhostSpiritSummonSound2.Play();
            }
            if (ghostSoundGen == 3)
            {
                GhostSpiritSummonSound3.Play();
            }
            if (ghostSoundGen == 4)
            {
                GhostSpiritSummonSound4.Play();
            }

        }

        

        //spawn ghost
       Instantiate(GhostSpiritPrefab, GhostSpiritSpawnPoint.position, GhostSpiritSpawnPoint.rotation);

        //Spirit Lvl 1 Events
        if (GhostSpiritLevel <= 1)
        {
            StartCoroutine(GhostSpiritLvl1EventL());
            StartCoroutine(GhostSpiritLvl1EventR());
        }
        //Spirit Lvl 2 Events
        if (GhostSpiritLevel == 2)
        {
            StartCoroutine(GhostSpiritLvl2EventL());
            StartCoroutine(GhostSpiritLvl2EventR());
        }
        //Spirit Lvl 3 Events
        if (GhostSpiritLevel == 3)
        {
            StartCoroutine(GhostSpiritLvl3EventL());
            StartCoroutine(GhostSpiritLvl3EventR());
        }

        // The cooldown shortens with level: 10 seconds at level 1 or below, 7.5 at level 2 and 5
        // at level 3.
        if (GhostSpiritLevel <= 1)
        yield return new WaitForSeconds(10f);
        if (GhostSpiritLevel == 2)
        yield return new WaitForSeconds(7.5f);
        if (GhostSpiritLevel == 3)
        yield return new WaitForSeconds(5f);
        summonCooldown = false;

    }

    /// <summary>
    /// Right side at level 1: reads ghostspawnGen1 and spawns at the second spawn point when it is
    /// 2 or less.
    /// </summary>
    IEnumerator GhostSpiritLvl1EventR()
    {
        if (ghostspawnGen1 <= 2)
        {
            ghostspawnTime = Random.Range(1, 4);  
            ghostSoundGen = Random.Range(1, 5);
            if (!UpgradeMenu.SoulStoneActive)
            {
                if (ghostSoundGen == 1)
                {
                    GhostSpiritSummonSound1.Play();
                }
                if (ghostSoundGen == 2)
                {
                    GhostSpiritSummonSound2.Play();
                }
                if (ghostSoundGen == 3)
                {
                    GhostSpiritSummonSound3.Play();
                }
                if (ghostSoundGen == 4)
                {
                    GhostSpiritSummonSound4.Play();
                }
            }

            // The sound plays at once, and the spirit appears only after this delay of 1 to 3
            // seconds.
            yield return new WaitForSeconds(ghostspawnTime);

            Instantiate(GhostSpiritPrefab, GhostSpiritSpawnPoint2.position, GhostSpiritSpawnPoint2.rotation);

        }
    }
    /// <summary>
    /// Left counterpart using ghostspawnGen2 and the third spawn point; the two rolls are
    /// independent, so both sides, one side or neither may spawn.
    /// </summary>
    IEnumerator GhostSpiritLvl1EventL()
    {
        if (ghostspawnGen2 <= 2)
        {
            ghostspawnTime = Random.Range(1, 4);
            ghostSoundGen = Random.Range(1, 5);
            if (!UpgradeMenu.SoulStoneActive)
            {
                if (ghostSoundGen == 1)
                {
                    GhostSpiritSummonSound1.Play();
                }
                if (ghostSoundGen == 2)
                {
                    GhostSpiritSummonSound2.Play();
                }
                if (ghostSoundGen == 3)
                {
                    GhostSpiritSummonSound3.Play();
                }
                if (ghostSoundGen == 4)
                {
                    GhostSpiritSummonSound4.Play();
                }
            }
            yield return new WaitForSeconds(ghostspawnTime);

            Instantiate(GhostSpiritPrefab, GhostSpiritSpawnPoint3.position, GhostSpiritSpawnPoint3.rotation);

        }
    }
    //lvl2
    IEnumerator GhostSpiritLvl2EventR()
    {
        if (ghostspawnGen1 <= 5)
        {
            ghostspawnTime = Random.Range(1, 4);
            ghostSoundGen = Random.Range(1, 5);
            if (!UpgradeMenu.SoulStoneActive)
            {
                if (ghostSoundGen == 1)
                {
                    GhostSpiritSummonSound1.Play();
                }
                if (ghostSoundGen == 2)
                {
                    GhostSpiritSummonSound2.Play();
                }
                if (ghostSoundGen == 3)
                {
                    GhostSpiritSummonSound3.Play();
                }
                if (ghostSoundGen == 4)
                {
                    GhostSpiritSummonSound4.Play();
                }
            }
            yield return new WaitForSeconds(ghostspawnTime);

            Instantiate(GhostSpiritPrefab, GhostSpiritSpawnPoint2.position, GhostSpiritSpawnPoint2.rotation);

        }
    }
    IEnumerator GhostSpiritLvl2EventL()
    {
        if (ghostspawnGen2 <= 5)
        {
            ghostspawnTime = Random.Range(1, 4);
            ghostSoundGen = Random.Range(1, 5);
            if (!UpgradeMenu.SoulStoneActive)
            {
                if (ghostSoundGen == 1)
                {
                    GhostSpiritSummonSound1.Play();
                }
                if (ghostSoundGen == 2)
                {
                    GhostSpiritSummonSound2.Play();
                }
                if (ghostSoundGen == 3)
                {
                    GhostSpiritSummonSound3.Play();
                }
                if (ghostSoundGen == 4)
                {
                    GhostSpiritSummonSound4.Play();
                }
            }
            yield return new WaitForSeconds(ghostspawnTime);

            Instantiate(GhostSpiritPrefab, GhostSpiritSpawnPoint3.position, GhostSpiritSpawnPoint3.rotation);

        }
    }
    //lvl3
    IEnumerator GhostSpiritLvl3EventL()
    {
        if (ghostspawnGen1 <= 7)
        {
            ghostspawnTime = Random.Range(1, 4);
            ghostSoundGen = Random.Range(1, 5);
            if (!UpgradeMenu.SoulStoneActive)
            {
                if (ghostSoundGen == 1)
                {
                    GhostSpiritSummonSound1.Play();
                }
                if (ghostSoundGen == 2)
                {
                    GhostSpiritSummonSound2.Play();
                }
                if (ghostSoundGen == 3)
                {
                    GhostSpiritSummonSound3.Play();
                }
                if (ghostSoundGen == 4)
                {
                    GhostSpiritSummonSound4.Play();
                }
            }
            yield return new WaitForSeconds(ghostspawnTime);

            Instantiate(GhostSpiritPrefab, GhostSpiritSpawnPoint2.position, GhostSpiritSpawnPoint2.rotation);

        }
    }
    IEnumerator GhostSpiritLvl3EventR()
    {
        if (ghostspawnGen2 <= 7)
        {
            ghostspawnTime = Random.Range(1, 4);
            ghostSoundGen = Random.Range(1, 5);
            if (!UpgradeMenu.SoulStoneActive)
            {
                if (ghostSoundGen == 1)
                {
                    GhostSpiritSummonSound1.Play();
                }
                if (ghostSoundGen == 2)
                {
                    GhostSpiritSummonSound2.Play();
                }
                if (ghostSoundGen == 3)
                {
                    GhostSpiritSummonSound3.Play();
                }
                if (ghostSoundGen == 4)
                {
                    GhostSpiritSummonSound4.Play();
                }
            }
            yield return new WaitForSeconds(ghostspawnTime);

            Instantiate(GhostSpiritPrefab, GhostSpiritSpawnPoint3.position, GhostSpiritSpawnPoint3.rotation);

        }
    }
}
