/*
 * Shows the relic objects whose matching inventory flags are set, but only while the player is
 * inside this trigger. Start reads fifty gold and fifty silver static flags on GlobalInventory and
 * switches on the object with the same number for each flag that is true, then hides RelicGroup.
 * From then on, a collider tagged PlayerArea shows the group on entering and hides it on leaving.
 * For example, with Gold3 and Silver7 true, RelicG3 and RelicS7 are switched on during Start and
 * become visible the next time the player walks in.
 */
using UnityEngine;

public class RelicsInTown : MonoBehaviour
{
    /// <summary>
    /// The triggers show and hide this object as a whole. A relic placed under it keeps the active
    /// state Start gave it while the group is hidden. It becomes visible whenever the group is
    /// turned on, because an object is active in the hierarchy only when it and all its parents are
    /// active.
    /// </summary>
    public GameObject RelicGroup;

    /// <summary>
    /// RelicGN is paired with GlobalInventory.GoldN by number alone. A slot needs assigning only if
    /// its flag can be true. An unassigned slot whose flag is true throws at its check and stops
    /// Start there: the later relics stay off and RelicGroup is not hidden.
    /// </summary>
    public GameObject RelicG1;
    public GameObject RelicG2;
    public GameObject RelicG3;
    public GameObject RelicG4;
    public GameObject RelicG5;
    public GameObject RelicG6;
    public GameObject RelicG7;
    public GameObject RelicG8;
    public GameObject RelicG9;
    public GameObject RelicG10;
    public GameObject RelicG11;
    public GameObject RelicG12;
    public GameObject RelicG13;
    public GameObject RelicG14;
    public GameObject RelicG15;
    public GameObject RelicG16;
    public GameObject RelicG17;
    public GameObject RelicG18;
    public GameObject RelicG19;
    public GameObject RelicG20;
    public GameObject RelicG21;
    public GameObject RelicG22;
    public GameObject RelicG23;
    public GameObject RelicG24;
    public GameObject RelicG25;
    public GameObject RelicG26;
    public GameObject RelicG27;
    public GameObject RelicG28;
    public GameObject RelicG29;
    public GameObject RelicG30;
    public GameObject RelicG31;
    public GameObject RelicG32;
    public GameObject RelicG33;
    public GameObject RelicG34;
    public GameObject RelicG35;
    public GameObject RelicG36;
    public GameObject RelicG37;
    public GameObject RelicG38;
    public GameObject RelicG39;
    public GameObject RelicG40;
    public GameObject RelicG41;
    public GameObject RelicG42;
    public GameObject RelicG43;
    public GameObject RelicG44;
    public GameObject RelicG45;
    public GameObject RelicG46;
    public GameObject RelicG47;
    public GameObject RelicG48;
    public GameObject RelicG49;
    public GameObject RelicG50;

    /// <summary>
    /// Each of these is paired with GlobalInventory.SilverN in the same way. Silver numbers are
    /// separate from gold ones, so RelicS4 and RelicG4 answer to different flags.
    /// </summary>
    public GameObject RelicS1;
    public GameObject RelicS2;
    public GameObject RelicS3;
    public GameObject RelicS4;
    public GameObject RelicS5;
    public GameObject RelicS6;
    public GameObject RelicS7;
    public GameObject RelicS8;
    public GameObject RelicS9;
    public GameObject RelicS10;
    public GameObject RelicS11;
    public GameObject RelicS12;
    public GameObject RelicS13;
    public GameObject RelicS14;
    public GameObject RelicS15;
    public GameObject RelicS16;
    public GameObject RelicS17;
    public GameObject RelicS18;
    public GameObject RelicS19;
    public GameObject RelicS20;
    public GameObject RelicS21;
    public GameObject RelicS22;
    public GameObject RelicS23;
    public GameObject RelicS24;
    public GameObject RelicS25;
    public GameObject RelicS26;
    public GameObject RelicS27;
    public GameObject RelicS28;
    public GameObject RelicS29;
    public GameObject RelicS30;
    public GameObject RelicS31;
    public GameObject RelicS32;
    public GameObject RelicS33;
    public GameObject RelicS34;
    public GameObject RelicS35;
    public GameObject RelicS36;
    public GameObject RelicS37;
    public GameObject RelicS38;
    public GameObject RelicS39;
    public GameObject RelicS40;
    public GameObject RelicS41;
    public GameObject RelicS42;
    public GameObject RelicS43;
    public GameObject RelicS44;
    public GameObject RelicS45;
    public GameObject RelicS46;
    public GameObject RelicS47;
    public GameObject RelicS48;
    public GameObject RelicS49;
    public GameObject RelicS50;

    /// <summary>
    /// Start runs once per component, so the flags are read only at that moment. A relic gained
    /// while this instance exists does not appear until Start runs on a new instance.
    /// </summary>
    void Start()
    {
        // Every check here can only switch a relic on, and none switches one off. A relic object
        // already active in the scene therefore stays active even when its flag is false, and
        // these checks only add to the scene's starting state.
        if (GlobalInventory.Gold1 == true)
        {
            RelicG1.SetActive(true);
        }
        if (GlobalInventory.Gold2 == true)
        {
            RelicG2.SetActive(true);
        }
        if (GlobalInventory.Gold3 == true)
        {
            RelicG3.SetActive(true);
        }
        if (GlobalInventory.Gold4 == true)
        {
            RelicG4.SetActive(true);
        }
        if (GlobalInventory.Gold5 == true)
        {
            RelicG5.SetActive(true);
        }
        if (GlobalInventory.Gold6 == true)
        {
            RelicG6.SetActive(true);
        }
        if (GlobalInventory.Gold7 == true)
        {
            RelicG7.SetActive(true);
        }
        if (GlobalInventory.Gold8 == true)
        {
            RelicG8.SetActive(true);
        }
        if (GlobalInventory.Gold9 == true)
        {
            RelicG9.SetActive(true);
        }
        if (GlobalInventory.Gold10 == true)
        {
            RelicG10.SetActive(true);
        }
        if (GlobalInventory.Gold11 == true)
        {
            RelicG11.SetActive(true);
        }
        if (GlobalInventory.Gold12 == true)
        {
            RelicG12.SetActive(true);
        }
        if (GlobalInventory.Gold13 == true)
        {
            RelicG13.SetActive(true);
        }
        if (GlobalInventory.Gold14 == true)
        {
            RelicG14.SetActive(true);
        }
        if (GlobalInventory.Gold15 == true)
        {
            RelicG15.SetActive(true);
        }
        if (GlobalInventory.Gold16 == true)
        {
            RelicG16.SetActive(true);
        }
        if (GlobalInventory.Gold17 == true)
        {
            RelicG17.SetActive(true);
        }
        if (GlobalInventory.Gold18 == true)
        {
            RelicG18.SetActive(true);
        }
        if (GlobalInventory.Gold19 == true)
        {
            RelicG19.SetActive(true);
        }
        if (GlobalInventory.Gold20 == true)
        {
            RelicG20.SetActive(true);
        }
        if (GlobalInventory.Gold21 == true)
        {
            RelicG21.SetActive(true);
        }
        if (GlobalInventory.Gold22 == true)
        {
            RelicG22.SetActive(true);
        }
        if (GlobalInventory.Gold23 == true)
        {
            RelicG23.SetActive(true);
        }
        if (GlobalInventory.Gold24 == true)
        {
            RelicG24.SetActive(true);
        }
        if (GlobalInventory.Gold25 == true)
        {
            RelicG25.SetActive(true);
        }
        if (GlobalInventory.Gold26 == true)
        {
            RelicG26.SetActive(true);
        }
        if (GlobalInventory.Gold27 == true)
        {
            RelicG27.SetActive(true);
        }
        if (GlobalInventory.Gold28 == true)
        {
            RelicG28.SetActive(true);
        }
        if (GlobalInventory.Gold29 == true)
        {
            RelicG29.SetActive(true);
        }
        if (GlobalInventory.Gold30 == true)
        {
            RelicG30.SetActive(true);
        }
        if (GlobalInventory.Gold31 == true)
        {
            RelicG31.SetActive(true);
        }
        if (GlobalInventory.Gold32 == true)
        {
            RelicG32.SetActive(true);
        }
        if (GlobalInventory.Gold33 == true)
        {
            RelicG33.SetActive(true);
        }
        if (GlobalInventory.Gold34 == true)
        {
            RelicG34.SetActive(true);
        }
        if (GlobalInventory.Gold35 == true)
        {
            RelicG35.SetActive(true);
        }
        if (GlobalInventory.Gold36 == true)
        {
            RelicG36.SetActive(true);
        }
        if (GlobalInventory.Gold37 == true)
        {
            RelicG37.SetActive(true);
        }
        if (GlobalInventory.Gold38 == true)
        {
            RelicG38.SetActive(true);
        }
        if (GlobalInventory.Gold39 == true)
        {
            RelicG39.SetActive(true);
        }
        if (GlobalInventory.Gold40 == true)
        {
            RelicG40.SetActive(true);
        }
        if (GlobalInventory.Gold41 == true)
        {
            RelicG41.SetActive(true);
        }
        if (GlobalInventory.Gold42 == true)
        {
            RelicG42.SetActive(true);
        }
        if (GlobalInventory.Gold43 == true)
        {
            RelicG43.SetActive(true);
        }
        if (GlobalInventory.Gold44 == true)
        {
            RelicG44.SetActive(true);
        }
        if (GlobalInventory.Gold45 == true)
        {
            RelicG45.SetActive(true);
        }
        if (GlobalInventory.Gold46 == true)
        {
            RelicG46.SetActive(true);
        }
        if (GlobalInventory.Gold47 == true)
        {
            RelicG47.SetActive(true);
        }
        if (GlobalInventory.Gold48 == true)
        {
            RelicG48.SetActive(true);
        }
        if (GlobalInventory.Gold49 == true)
        {
            RelicG49.SetActive(true);
        }
        if (GlobalInventory.Gold50 == true)
        {
            RelicG50.SetActive(true);
        }
        // The checks run gold 1 to 50 and then silver 1 to 50. They are independent of each other,
        // so their order matters only for which relics are already on if one check throws.
        if (GlobalInventory.Silver1 == true)
        {
            RelicS1.SetActive(true);
        }
        if (GlobalInventory.Silver2 == true)
        {
            RelicS2.SetActive(true);
        }
        if (GlobalInventory.Silver3 == true)
        {
            RelicS3.SetActive(true);
        }
        if (GlobalInventory.Silver4 == true)
        {
            RelicS4.SetActive(true);
        }
        if (GlobalInventory.Silver5 == true)
        {
            RelicS5.SetActive(true);
        }
        if (GlobalInventory.Silver6 == true)
        {
            RelicS6.SetActive(true);
        }
        if (GlobalInventory.Silver7 == true)
        {
            RelicS7.SetActive(true);
        }
        if (GlobalInventory.Silver8 == true)
        {
            RelicS8.SetActive(true);
        }
        if (GlobalInventory.Silver9 == true)
        {
            RelicS9.SetActive(true);
        }
        if (GlobalInventory.Silver10 == true)
        {
            RelicS10.SetActive(true);
        }
        if (GlobalInventory.Silver11 == true)
        {
            RelicS11.SetActive(true);
        }
        if (GlobalInventory.Silver12 == true)
        {
            RelicS12.SetActive(true);
        }
        if (GlobalInventory.Silver13 == true)
        {
            RelicS13.SetActive(true);
        }
        if (GlobalInventory.Silver14 == true)
        {
            RelicS14.SetActive(true);
        }
        if (GlobalInventory.Silver15 == true)
        {
            RelicS15.SetActive(true);
        }
        if (GlobalInventory.Silver16 == true)
        {
            RelicS16.SetActive(true);
        }
        if (GlobalInventory.Silver17 == true)
        {
            RelicS17.SetActive(true);
        }
        if (GlobalInventory.Silver18 == true)
        {
            RelicS18.SetActive(true);
        }
        if (GlobalInventory.Silver19 == true)
        {
            RelicS19.SetActive(true);
        }
        if (GlobalInventory.Silver20 == true)
        {
            RelicS20.SetActive(true);
        }
        if (GlobalInventory.Silver21 == true)
        {
            RelicS21.SetActive(true);
        }
        if (GlobalInventory.Silver22 == true)
        {
            RelicS22.SetActive(true);
        }
        if (GlobalInventory.Silver23 == true)
        {
            RelicS23.SetActive(true);
        }
        if (GlobalInventory.Silver24 == true)
        {
            RelicS24.SetActive(true);
        }
        if (GlobalInventory.Silver25 == true)
        {
            RelicS25.SetActive(true);
        }
        if (GlobalInventory.Silver26 == true)
        {
            RelicS26.SetActive(true);
        }
        if (GlobalInventory.Silver27 == true)
        {
            RelicS27.SetActive(true);
        }
        if (GlobalInventory.Silver28 == true)
        {
            RelicS28.SetActive(true);
        }
        if (GlobalInventory.Silver29 == true)
        {
            RelicS29.SetActive(true);
        }
        if (GlobalInventory.Silver30 == true)
        {
            RelicS30.SetActive(true);
        }
        if (GlobalInventory.Silver31 == true)
        {
            RelicS31.SetActive(true);
        }
        if (GlobalInventory.Silver32 == true)
        {
            RelicS32.SetActive(true);
        }
        if (GlobalInventory.Silver33 == true)
        {
            RelicS33.SetActive(true);
        }
        if (GlobalInventory.Silver34 == true)
        {
            RelicS34.SetActive(true);
        }
        if (GlobalInventory.Silver35 == true)
        {
            RelicS35.SetActive(true);
        }
        if (GlobalInventory.Silver36 == true)
        {
            RelicS36.SetActive(true);
        }
        if (GlobalInventory.Silver37 == true)
        {
            RelicS37.SetActive(true);
        }
        if (GlobalInventory.Silver38 == true)
        {
            RelicS38.SetActive(true);
        }
        if (GlobalInventory.Silver39 == true)
        {
            RelicS39.SetActive(true);
        }
        if (GlobalInventory.Silver40 == true)
        {
            RelicS40.SetActive(true);
        }
        if (GlobalInventory.Silver41 == true)
        {
            RelicS41.SetActive(true);
        }
        if (GlobalInventory.Silver42 == true)
        {
            RelicS42.SetActive(true);
        }
        if (GlobalInventory.Silver43 == true)
        {
            RelicS43.SetActive(true);
        }
        if (GlobalInventory.Silver44 == true)
        {
            RelicS44.SetActive(true);
        }
        if (GlobalInventory.Silver45 == true)
        {
            RelicS45.SetActive(true);
        }
        if (GlobalInventory.Silver46 == true)
        {
            RelicS46.SetActive(true);
        }
        if (GlobalInventory.Silver47 == true)
        {
            RelicS47.SetActive(true);
        }
        if (GlobalInventory.Silver48 == true)
        {
            RelicS48.SetActive(true);
        }
        if (GlobalInventory.Silver49 == true)
        {
            RelicS49.SetActive(true);
        }
        if (GlobalInventory.Silver50 == true)
        {
            RelicS50.SetActive(true);
        }
        // Runs after all hundred checks, so the group starts hidden whatever its state in the
        // scene was. The relics switched on above stay out of sight until the player arrives. If
        // any check threw, this line is never reached and the group keeps its scene state.
        RelicGroup.SetActive(false);
    }
    /// <summary>
    /// Uses Enter rather than Stay, so the group is shown once per entry. Unity sends trigger
    /// messages only when at least one of the two colliders has a Rigidbody, so either the
    /// PlayerArea collider or this object needs one.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Colliders with any other tag pass through without changing the group.
        if (other.gameObject.tag == "PlayerArea")
        {
            RelicGroup.SetActive(true);
        }
    }
    /// <summary>
    /// Hides the group on any PlayerArea exit. If more than one PlayerArea collider overlaps the
    /// trigger, the first one to leave hides the relics even while another is still inside.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            RelicGroup.SetActive(false);
        }
    }
}
