/*
 * Holds the whole inventory as static fields, so every script reads and writes the same values
 * without a reference to an instance, and the values outlive scene loads. Counts are ints and
 * one-off items are bools; all start at 0 or false except the two potion caps. GlobalHealth spends
 * RevivePotion when health reaches 0, and its death coroutines save Souls to PlayerPrefs. The
 * class has no methods, so it enforces no limits: any cap or range must be kept by the scripts
 * that change these fields.
 */
using UnityEngine;

public class GlobalInventory : MonoBehaviour
{
//Money Items
public static int Souls;

//Use Items
public static int RevivePotion;
/// <summary>
/// Plain counts; nothing here keeps them between 0 and the caps below.
/// </summary>
public static int LifePotion;
public static int ManaPotion;
/// <summary>
/// Caps of 3 for life and mana potions, readable by other scripts, but this class does not apply
/// them itself.
/// </summary>
public static int MaxLifePotion = 3;
public static int MaxManaPotion = 3;

//Weapons
public static bool Crossbow;
public static bool MagicStaff;
public static bool GreatSword;
public static bool ThrowAxe;
public static bool PoleArm;

//Class Abilities
public static int HerwigRelic;

/// <summary>
/// Relic values are counts, unlike the ability flags below, which only record whether an ability is
/// held.
/// </summary>
public static int AnamusRelic;

public static int MysanaRelic;

public static bool GhostSwords;
public static bool MagicBurst;
public static bool GhostFlame;
public static bool GhostSpirit;
public static bool GhostDagger;

public static bool RelicSword;

//Key and misc
public static bool BoxofHerbs;
public static bool DeadCat;
public static bool AliveCat;
public static bool EmptyBottle;
public static bool FullBottle;
public static bool FamilyNecklace;
public static bool IceStaff;
public static bool MemoryShard;
/// <summary>
/// Stackable items such as keys, elemental shards and alchemy ingredients are counts; the unique
/// items above are bools.
/// </summary>
public static int GlyphKey;
public static int IceShard;
public static int FireShard;
public static int ThunderShard;
public static int TavernKey;
public static int QuestBook;
public static int Rope;

public static int AlchMushroom;
public static int AlchHerb;
public static int AlchFlower;

//Coins
public static bool Gold1;
/// <summary>
/// Fifty independent Gold flags, one field per number, with no array to loop over; code that checks
/// or saves them must name each field.
/// </summary>
public static bool Gold2;
public static bool Gold3;
public static bool Gold4;
public static bool Gold5;
public static bool Gold6;
public static bool Gold7;
public static bool Gold8;
public static bool Gold9;
public static bool Gold10;

public static bool Gold11;
public static bool Gold12;
public static bool Gold13;
public static bool Gold14;
public static bool Gold15;
public static bool Gold16;
public static bool Gold17;
public static bool Gold18;
public static bool Gold19;
public static bool Gold20;

public static bool Gold21;
public static bool Gold22;
public static bool Gold23;
public static bool Gold24;
public static bool Gold25;
public static bool Gold26;
public static bool Gold27;
public static bool Gold28;
public static bool Gold29;
public static bool Gold30;

public static bool Gold31;
public static bool Gold32;
public static bool Gold33;
public static bool Gold34;
public static bool Gold35;
public static bool Gold36;
public static bool Gold37;
public static bool Gold38;
public static bool Gold39;
public static bool Gold40;

public static bool Gold41;
public static bool Gold42;
public static bool Gold43;
public static bool Gold44;
public static bool Gold45;
public static bool Gold46;
public static bool Gold47;
public static bool Gold48;
public static bool Gold49;
public static bool Gold50;

/// <summary>
/// Fifty Silver flags laid out the same way as the Gold ones.
/// </summary>
public static bool Silver1;
public static bool Silver2;
public static bool Silver3;
public static bool Silver4;
public static bool Silver5;
public static bool Silver6;
public static bool Silver7;
public static bool Silver8;
public static bool Silver9;
public static bool Silver10;

public static bool Silver11;
public static bool Silver12;
public static bool Silver13;
public static bool Silver14;
public static bool Silver15;
public static bool Silver16;
public static bool Silver17;
public static bool Silver18;
public static bool Silver19;
public static bool Silver20;

public static bool Silver21;
public static bool Silver22;
public static bool Silver23;
public static bool Silver24;
public static bool Silver25;
public static bool Silver26;
public static bool Silver27;
public static bool Silver28;
public static bool Silver29;
public static bool Silver30;

public static bool Silver31;
public static bool Silver32;
public static bool Silver33;
public static bool Silver34;
public static bool Silver35;
public static bool Silver36;
public static bool Silver37;
public static bool Silver38;
public static bool Silver39;
public static bool Silver40;

public static bool Silver41;
public static bool Silver42;
public static bool Silver43;
public static bool Silver44;
public static bool Silver45;
public static bool Silver46;
public static bool Silver47;
public static bool Silver48;
public static bool Silver49;
public static bool Silver50;

}
