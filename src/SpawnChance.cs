/*
 * Randomly removes this object when it starts, so it only sometimes appears.
 */
using UnityEngine;

public class SpawnChance : MonoBehaviour
{
    public int chanceToSpawn = 2;

    private void Start()
    {
        // The int overload excludes the upper bound: with chanceToSpawn 4 this yields 1 to 3, so
        // the object survives only on a 1, one chance in three.
        int chance = Random.Range(1, chanceToSpawn);
        if (chance > 1) Destroy(this.gameObject);
    }
}
