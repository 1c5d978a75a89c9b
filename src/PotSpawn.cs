/*
 * Activates at most one of twelve pot objects on start, picked by an integer roll of
 * Random.Range(1, TotalSpawnChance), which excludes its upper bound. With the default of 24 the
 * roll is 1 to 23. Rolls of 1 to 12 switch on the matching pot and rolls of 13 to 23 switch on
 * none, so each pot appears with chance 1/23 and no pot with chance 11/23.
 */
using UnityEngine;

public class PotSpawn : MonoBehaviour
{
    public GameObject Pot1;
    public GameObject Pot2;
    public GameObject Pot3;
    public GameObject Pot4;
    public GameObject Pot5;
    public GameObject Pot6;
    public GameObject Pot7;
    public GameObject Pot8;
    public GameObject Pot9;
    public GameObject Pot10;
    public GameObject Pot11;
    public GameObject Pot12;

    /// <summary>
    /// A value of 13 makes the roll exactly 1 to 12, so some pot always appears. Any larger value
    /// only adds empty outcomes.
    /// </summary>
    public int TotalSpawnChance = 24;

    // Start is called before the first frame update
    void Start()
    {
        int PotGen = Random.Range(1, TotalSpawnChance);
        if (PotGen == 1)
        {
            Pot1.SetActive(true);
        }
        if (PotGen == 2)
        {
            Pot2.SetActive(true);
        }
        if (PotGen == 3)
        {
            Pot3.SetActive(true);
        }
        if (PotGen == 4)
        {
            Pot4.SetActive(true);
        }
        if (PotGen == 5)
        {
            Pot5.SetActive(true);
        }
        if (PotGen == 6)
        {
            Pot6.SetActive(true);
        }
        if (PotGen == 7)
        {
            Pot7.SetActive(true);
        }
        if (PotGen == 8)
        {
            Pot8.SetActive(true);
        }
        if (PotGen == 9)
        {
            Pot9.SetActive(true);
        }
        if (PotGen == 10)
        {
            Pot10.SetActive(true);
        }
        if (PotGen == 11)
        {
            Pot11.SetActive(true);
        }
        if (PotGen == 12)
        {
            Pot12.SetActive(true);
        }
    }
}
