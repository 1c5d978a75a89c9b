/*
 * Rolls a random drop when the object starts, spawning items at itemSpawnPoint. Chance totals
 * include the player's find upgrades.
 */
using UnityEngine;

public class RegularItemDrop : MonoBehaviour
{
    int itemGen;
    int ammoGen;

    const int normalSoulChance = 20;
    const int normalItemChance = 56;

    int soulChanceTotal;
    int itemChanceTotal;

    public Transform itemSpawnPoint;

    public GameObject DropAxe;
    public GameObject DropBolt;
    public GameObject DropLifePotion;
    public GameObject DropManaPotion;
    public GameObject DropSoul;

    void Start()
    {
        soulChanceTotal = normalSoulChance + GlobalStats.PSoulFindUpgrade;
        itemChanceTotal = normalItemChance + GlobalStats.PItemFindUpgrade;

        // The integer overload excludes the upper bound, so ammoGen is 1 or 2 and itemGen is 1 to
        // 100.
        ammoGen = Random.Range(1, 3);

        itemGen = Random.Range(1, 101);

        // With no upgrade the soul threshold is 20, so rolls 1–19 spawn a soul (19%).
        if (itemGen < soulChanceTotal)
        {
            Instantiate(DropSoul, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }

        // With no upgrade this covers rolls 42–55. A large soul upgrade can overlap this band, so
        // one roll may spawn both a soul and ammo.
        if (itemGen > 41 && itemGen < itemChanceTotal)
        {
            // Ammo type follows ammoGen (1 gives bolts, 2 gives an axe), but nothing drops if the
            // player lacks that weapon.
            if (ammoGen <= 1 && GlobalInventory.Crossbow == true)
            {
                Instantiate(DropBolt, itemSpawnPoint.position, itemSpawnPoint.rotation);
            }

            if (ammoGen >= 2 && GlobalInventory.ThrowAxe == true)
            {
                Instantiate(DropAxe, itemSpawnPoint.position, itemSpawnPoint.rotation);
            }
        }

        // Rolls 99 and 100 each give a 1% potion drop.
        if (itemGen == 99)
        {
            Instantiate(DropLifePotion, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }

        if (itemGen == 100)
        {
            Instantiate(DropManaPotion, itemSpawnPoint.position, itemSpawnPoint.rotation);
        }
    }
}
