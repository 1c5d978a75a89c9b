/*
 * Each frame, reads ten upgrade counters from GlobalStats and switches on the GameObjects in the
 * fields B1U1 through B10U4 whose thresholds those counters have reached. Each row of fields reads
 * one counter, and its thresholds are cumulative: reaching a higher one also re-activates every
 * lower one in the same frame. Nothing in this class ever deactivates an object, so a counter that
 * drops leaves the objects it already switched on showing.
 */
using UnityEngine;

/// <summary>
/// Update only runs while this component and its GameObject are active. The checks run every frame
/// rather than only when a counter changes, so a counter raised by any other code shows up within
/// one frame.
/// </summary>
public class UpgradeSoulManager : MonoBehaviour
{
    /// <summary>
    /// B1U1 to B1U10 switch on as PLifeUpgrade reaches 10, 20, and so on up to 100, one field per
    /// step of 10. Every field must be assigned in the Inspector: SetActive on an unassigned
    /// reference throws, which ends Update for that frame and skips all later checks.
    /// </summary>
    [SerializeField]
    private GameObject B1U1;
    [SerializeField]
    private GameObject B1U2;
    [SerializeField]
    private GameObject B1U3;
    [SerializeField]
    private GameObject B1U4;
    [SerializeField]
    private GameObject B1U5;
    [SerializeField]
    private GameObject B1U6;
    [SerializeField]
    private GameObject B1U7;
    [SerializeField]
    private GameObject B1U8;
    [SerializeField]
    private GameObject B1U9;
    [SerializeField]
    private GameObject B1U10;
    /// <summary>
    /// B2U1 to B2U10 follow PManaUpgrade with the same thresholds of 10 through 100.
    /// </summary>
    [SerializeField]
    private GameObject B2U1;
    [SerializeField]
    private GameObject B2U2;
    [SerializeField]
    private GameObject B2U3;
    [SerializeField]
    private GameObject B2U4;
    [SerializeField]
    private GameObject B2U5;
    [SerializeField]
    private GameObject B2U6;
    [SerializeField]
    private GameObject B2U7;
    [SerializeField]
    private GameObject B2U8;
    [SerializeField]
    private GameObject B2U9;
    [SerializeField]
    private GameObject B2U10;
    /// <summary>
    /// B3U1 to B3U4 switch on at PLifePotionPotencyUpgrade 25, 50, 75 and 100.
    /// </summary>
    [SerializeField]
    private GameObject B3U1;
    [SerializeField]
    private GameObject B3U2;
    [SerializeField]
    private GameObject B3U3;
    [SerializeField]
    private GameObject B3U4;
    /// <summary>
    /// B4U1 to B4U4 use the same four thresholds, read from PManaPotionPotencyUpgrade.
    /// </summary>
    [SerializeField]
    private GameObject B4U1;
    [SerializeField]
    private GameObject B4U2;
    [SerializeField]
    private GameObject B4U3;
    [SerializeField]
    private GameObject B4U4;
    /// <summary>
    /// B5U1 to B5U3 switch on at PMagicSwordUpgrade 1, 2 and 3.
    /// </summary>
    [SerializeField]
    private GameObject B5U1;
    [SerializeField]
    private GameObject B5U2;
    [SerializeField]
    private GameObject B5U3;
    /// <summary>
    /// B6U1 to B6U5 switch on at PMeleeDef 2, 4, 6, 8 and 10.
    /// </summary>
    [SerializeField]
    private GameObject B6U1;
    [SerializeField]
    private GameObject B6U2;
    [SerializeField]
    private GameObject B6U3;
    [SerializeField]
    private GameObject B6U4;
    [SerializeField]
    private GameObject B6U5;
    /// <summary>
    /// B7U1 to B7U5 use the same steps of 2, read from PMagicDef.
    /// </summary>
    [SerializeField]
    private GameObject B7U1;
    [SerializeField]
    private GameObject B7U2;
    [SerializeField]
    private GameObject B7U3;
    [SerializeField]
    private GameObject B7U4;
    [SerializeField]
    private GameObject B7U5;
    /// <summary>
    /// B8U1 and B8U2 switch on at PWeaponRerollMax 1 and 2.
    /// </summary>
    [SerializeField]
    private GameObject B8U1;
    [SerializeField]
    private GameObject B8U2;
    /// <summary>
    /// B9U1 to B9U4 switch on at PSoulFindUpgrade 5, 10, 15 and 20.
    /// </summary>
    [SerializeField]
    private GameObject B9U1;
    [SerializeField]
    private GameObject B9U2;
    [SerializeField]
    private GameObject B9U3;
    [SerializeField]
    private GameObject B9U4;
    /// <summary>
    /// B10U1 to B10U4 use the same steps of 5, read from PItemFindUpgrade.
    /// </summary>
    [SerializeField]
    private GameObject B10U1;
    [SerializeField]
    private GameObject B10U2;
    [SerializeField]
    private GameObject B10U3;
    [SerializeField]
    private GameObject B10U4;
    
    // Update is called once per frame
    void Update()
    {
        // The checks are independent ifs with no else. So a PLifeUpgrade of 35 passes the 10, 20
        // and 30 tests and activates B1U1 to B1U3, while B1U4 onward stay as they are. Any value
        // of 100 or more activates all ten.
        if(GlobalStats.PLifeUpgrade >=10)
        {
            B1U1.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=20)
        {
            B1U2.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=30)
        {
            B1U3.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=40)
        {
            B1U4.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=50)
        {
            B1U5.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=60)
        {
            B1U6.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=70)
        {
            B1U7.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=80)
        {
            B1U8.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=90)
        {
            B1U9.SetActive(true);            
        }
        if(GlobalStats.PLifeUpgrade >=100)
        {
            B1U10.SetActive(true);            
        }

        // The mana row works the same way: PManaUpgrade 90 activates B2U1 through B2U9, and B2U10
        // waits for 100.
        if(GlobalStats.PManaUpgrade >=10)
        {
            B2U1.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=20)
        {
            B2U2.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=30)
        {
            B2U3.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=40)
        {
            B2U4.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=50)
        {
            B2U5.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=60)
        {
            B2U6.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=70)
        {
            B2U7.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=80)
        {
            B2U8.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=90)
        {
            B2U9.SetActive(true);            
        }
        if(GlobalStats.PManaUpgrade >=100)
        {
            B2U10.SetActive(true);            
        }
        // The potency rows step by 25, so a value of 60 passes only 25 and 50 and activates two of
        // the four objects.
        if(GlobalStats.PLifePotionPotencyUpgrade >=25)
        {
            B3U1.SetActive(true);            
        }
        if(GlobalStats.PLifePotionPotencyUpgrade >=50)
        {
            B3U2.SetActive(true);            
        }
        if(GlobalStats.PLifePotionPotencyUpgrade >=75)
        {
            B3U3.SetActive(true);            
        }
        if(GlobalStats.PLifePotionPotencyUpgrade >=100)
        {
            B3U4.SetActive(true);            
        }
        if(GlobalStats.PManaPotionPotencyUpgrade >=25)
        {
            B4U1.SetActive(true);            
        }
        if(GlobalStats.PManaPotionPotencyUpgrade >=50)
        {
            B4U2.SetActive(true);            
        }
        if(GlobalStats.PManaPotionPotencyUpgrade >=75)
        {
            B4U3.SetActive(true);            
        }
        if(GlobalStats.PManaPotionPotencyUpgrade >=100)
        {
            B4U4.SetActive(true);            
        }
        // Only whole steps count here. PMagicSwordUpgrade 2 activates B5U1 and B5U2, and 0
        // activates none of the three.
        if(GlobalStats.PMagicSwordUpgrade >=1)
        {
            B5U1.SetActive(true);            
        }
        if(GlobalStats.PMagicSwordUpgrade >=2)
        {
            B5U2.SetActive(true);            
        }
        if(GlobalStats.PMagicSwordUpgrade >=3)
        {
            B5U3.SetActive(true);            
        }

        // The defence rows step by 2, so PMeleeDef 7 activates B6U1 to B6U3 (thresholds 2, 4 and
        // 6).
        if(GlobalStats.PMeleeDef >=2)
        {
            B6U1.SetActive(true);            
        }
        if(GlobalStats.PMeleeDef >=4)
        {
            B6U2.SetActive(true);            
        }
        if(GlobalStats.PMeleeDef >=6)
        {
            B6U3.SetActive(true);            
        }
        if(GlobalStats.PMeleeDef >=8)
        {
            B6U4.SetActive(true);            
        }
        if(GlobalStats.PMeleeDef >=10)
        {
            B6U5.SetActive(true);            
        }

        if(GlobalStats.PMagicDef >=2)
        {
            B7U1.SetActive(true);            
        }
        if(GlobalStats.PMagicDef >=4)
        {
            B7U2.SetActive(true);            
        }
        if(GlobalStats.PMagicDef >=6)
        {
            B7U3.SetActive(true);            
        }
        if(GlobalStats.PMagicDef >=8)
        {
            B7U4.SetActive(true);            
        }
        if(GlobalStats.PMagicDef >=10)
        {
            B7U5.SetActive(true);            
        }
        // This row reads the stored maximum PWeaponRerollMax, not WeaponRerollCurrent. Spending
        // rerolls in WeaponFindManager therefore leaves these two objects unchanged.
        if(GlobalStats.PWeaponRerollMax >=1)
        {
            B8U1.SetActive(true);            
        }
        if(GlobalStats.PWeaponRerollMax >=2)
        {
            B8U2.SetActive(true);            
        }
        // The find rows step by 5: PSoulFindUpgrade 12 activates B9U1 and B9U2 only.
        if(GlobalStats.PSoulFindUpgrade >=5)
        {
            B9U1.SetActive(true);            
        }
        if(GlobalStats.PSoulFindUpgrade >=10)
        {
            B9U2.SetActive(true);            
        }
        if(GlobalStats.PSoulFindUpgrade >=15)
        {
            B9U3.SetActive(true);            
        }
        if(GlobalStats.PSoulFindUpgrade >=20)
        {
            B9U4.SetActive(true);            
        }
        // This is the last row. Any PItemFindUpgrade of 20 or more activates all four of its
        // objects.
        if(GlobalStats.PItemFindUpgrade >=5)
        {
            B10U1.SetActive(true);            
        }
        if(GlobalStats.PItemFindUpgrade >=10)
        {
            B10U2.SetActive(true);            
        }
        if(GlobalStats.PItemFindUpgrade >=15)
        {
            B10U3.SetActive(true);            
        }
        if(GlobalStats.PItemFindUpgrade >=20)
        {
            B10U4.SetActive(true);            
        }        
    }
}
