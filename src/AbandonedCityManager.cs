/*
 * Sets up the scene when it starts: it marks the player active, clears the soul stone flag, and
 * switches on relic chests and enemy objects according to static counters. Chest rolls are made
 * once per run and kept in static fields, so re-entering the scene shows the same chests while
 * DoOnce stays 1. Each enemy group is tied to one static counter, and a higher counter activates
 * fewer objects of that group. The component only ever activates objects and never deactivates
 * any, so an object skipped here keeps whatever active state the scene gave it.
 */
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using EFPController;
using UnityEngine;
using UnityEngine.Animations.Rigging;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.ParticleSystemJobs;
using UnityEngine.Playables;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class AbandonedCityManager : MonoBehaviour
{
    public static int Location;
	/// <summary>
	/// These per-group counters are read in Start, and this class never writes them. A value k
	/// leaves the k lowest-numbered objects of the group unactivated. Because the fields are
	/// static, they keep their values across scene loads within one run.
	/// </summary>
	public static int EnemyCountZombie;
	public static int EnemyCountCreep;
	public static int EnemyCountSkeleMelee;
	public static int EnemyCountSkeleMagic;
	public static int EnemyCountH;
	/// <summary>
	/// This gates the relic rolls, and 0 means they have not been made yet. Start sets it to 1
	/// after rolling and nothing here sets it back, so the rolls stay fixed for the rest of the
	/// run.
	/// </summary>
	public static int DoOnce;
	/// <summary>
	/// Once rolled, each of these holds 1 or 2, and a 1 shows the chest with the same number. They
	/// start at 0, but Start always rolls them before it reads them.
	/// </summary>
	public static int RelicChance1;
	public static int RelicChance2;
	public static int RelicChance3;
	public static int RelicChance4;
	public static int RelicChance5;
	public GameObject RelicChest1;
	public GameObject RelicChest2;
	public GameObject RelicChest3;
	public GameObject RelicChest4;
	public GameObject RelicChest5;
	/// <summary>
	/// Enemy1 to Enemy6 follow EnemyCountCreep, and Enemy7 to Enemy16 follow EnemyCountZombie.
	/// Enemy17 to Enemy21 follow EnemyCountSkeleMelee, and Enemy22 to Enemy26 follow
	/// EnemyCountSkeleMagic.
	/// </summary>
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Enemy8;
	public GameObject Enemy9;
	public GameObject Enemy10;
	public GameObject Enemy11;
	public GameObject Enemy12;
	public GameObject Enemy13;
	public GameObject Enemy14;
	public GameObject Enemy15;
	public GameObject Enemy16;
	public GameObject Enemy17;
	public GameObject Enemy18;
	public GameObject Enemy19;
	public GameObject Enemy20;
	public GameObject Enemy21;
	public GameObject Enemy22;
	public GameObject Enemy23;
	public GameObject Enemy24;
	public GameObject Enemy25;
	public GameObject Enemy26;
	/// <summary>
	/// A value of 0 lets EnemyHard1 appear and any other value keeps it off. It is checked only
	/// when DifficultyLvl is at least 2.
	/// </summary>
	public static int EnemyHardCt1;
	public GameObject EnemyHard1;
	/// <summary>
	/// This drives the three EnemyUHard objects and is read only when DifficultyLvl is at least 3.
	/// A value of 0 activates all three, 2 activates only EnemyUHard3, and 3 or more activates
	/// none.
	/// </summary>
	public static int EnemyUHardCt1;
	public GameObject EnemyUHard1;
	public GameObject EnemyUHard2;
	public GameObject EnemyUHard3;
	/// <summary>
	/// UndeadMage is activated only while this is 0.
	/// </summary>
	public static int UndeadMageX;
	public GameObject UndeadMage;
	/// <summary>
	/// EnemyH1 to EnemyH80 follow EnemyCountH under the same threshold rule as the other groups.
	/// </summary>
	public GameObject EnemyH1;
	public GameObject EnemyH2;
	public GameObject EnemyH3;
	public GameObject EnemyH4;
	public GameObject EnemyH5;
	public GameObject EnemyH6;
	public GameObject EnemyH7;
	public GameObject EnemyH8;
	public GameObject EnemyH9;
	public GameObject EnemyH10;
	public GameObject EnemyH11;
	public GameObject EnemyH12;
	public GameObject EnemyH13;
	public GameObject EnemyH14;
	public GameObject EnemyH15;
	public GameObject EnemyH16;
	public GameObject EnemyH17;
	public GameObject EnemyH18;
	public GameObject EnemyH19;
	public GameObject EnemyH20;
	public GameObject EnemyH21;
	public GameObject EnemyH22;
	public GameObject EnemyH23;
	public GameObject EnemyH24;
	public GameObject EnemyH25;
	public GameObject EnemyH26;
	public GameObject EnemyH27;
	public GameObject EnemyH28;
	public GameObject EnemyH29;
	public GameObject EnemyH30;
	public GameObject EnemyH31;
	public GameObject EnemyH32;
	public GameObject EnemyH33;
	public GameObject EnemyH34;
	public GameObject EnemyH35;
	public GameObject EnemyH36;
	public GameObject EnemyH37;
	public GameObject EnemyH38;
	public GameObject EnemyH39;
	public GameObject EnemyH40;
	public GameObject EnemyH41;
	public GameObject EnemyH42;
	public GameObject EnemyH43;
	public GameObject EnemyH44;
	public GameObject EnemyH45;
	public GameObject EnemyH46;
	public GameObject EnemyH47;
	public GameObject EnemyH48;
	public GameObject EnemyH49;
	public GameObject EnemyH50;
	public GameObject EnemyH51;
	public GameObject EnemyH52;
	public GameObject EnemyH53;
	public GameObject EnemyH54;
	public GameObject EnemyH55;
	public GameObject EnemyH56;
	public GameObject EnemyH57;
	public GameObject EnemyH58;
	public GameObject EnemyH59;
	public GameObject EnemyH60;
	public GameObject EnemyH61;
	public GameObject EnemyH62;
	public GameObject EnemyH63;
	public GameObject EnemyH64;
	public GameObject EnemyH65;
	public GameObject EnemyH66;
	public GameObject EnemyH67;
	public GameObject EnemyH68;
	public GameObject EnemyH69;
	public GameObject EnemyH70;
	public GameObject EnemyH71;
	public GameObject EnemyH72;
	public GameObject EnemyH73;
	public GameObject EnemyH74;
	public GameObject EnemyH75;
	public GameObject EnemyH76;
	public GameObject EnemyH77;
	public GameObject EnemyH78;
	public GameObject EnemyH79;
	public GameObject EnemyH80;

	/// <summary>
	/// Runs once when the component starts in the loaded scene. Every step is an independent if,
	/// not an else chain, so within a group every threshold above the counter fires. The order of
	/// the checks does not change which objects end up active.
	/// </summary>
	private void Start()
	{
		// Both global flags are reset on every entry to the scene, before any spawning decision.
		GlobalHealth.PlayerActive = true;
		UpgradeMenu.SoulStoneActive = false;
		if (AbandonedCityManager.DoOnce == 0)
		{
			// Unity's integer Random.Range excludes its upper bound, so each roll is 1 or 2. That
			// gives every chest an even chance, independent of the others.
			AbandonedCityManager.RelicChance1 = UnityEngine.Random.Range(1, 3);
			AbandonedCityManager.RelicChance2 = UnityEngine.Random.Range(1, 3);
			AbandonedCityManager.RelicChance3 = UnityEngine.Random.Range(1, 3);
			AbandonedCityManager.RelicChance4 = UnityEngine.Random.Range(1, 3);
			AbandonedCityManager.RelicChance5 = UnityEngine.Random.Range(1, 3);
			AbandonedCityManager.DoOnce = 1;
		}
		// Only a roll of 1 acts, and a 2 leaves the chest in its scene state. For example, rolls
		// of 1, 2, 2, 1, 2 activate RelicChest1 and RelicChest4.
		if (AbandonedCityManager.RelicChance1 == 1)
		{
			this.RelicChest1.SetActive(true);
		}
		if (AbandonedCityManager.RelicChance2 == 1)
		{
			this.RelicChest2.SetActive(true);
		}
		if (AbandonedCityManager.RelicChance3 == 1)
		{
			this.RelicChest3.SetActive(true);
		}
		if (AbandonedCityManager.RelicChance4 == 1)
		{
			this.RelicChest4.SetActive(true);
		}
		if (AbandonedCityManager.RelicChance5 == 1)
		{
			this.RelicChest5.SetActive(true);
		}
		// There are five mage slots: the check against 5 guards Enemy26 and the check against 1
		// guards Enemy22. For example, EnemyCountSkeleMagic = 2 passes the checks against 5, 4 and
		// 3, which activates Enemy26, Enemy25 and Enemy24, and fails the checks against 2 and 1. A
		// negative value activates all five, and 5 or more activates none.
		if (AbandonedCityManager.EnemyCountSkeleMagic < 5)
		{
			this.Enemy26.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMagic < 4)
		{
			this.Enemy25.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMagic < 3)
		{
			this.Enemy24.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMagic < 2)
		{
			this.Enemy23.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMagic < 1)
		{
			this.Enemy22.SetActive(true);
		}
		// The same pattern applies to Enemy21 down to Enemy17, driven by EnemyCountSkeleMelee.
		if (AbandonedCityManager.EnemyCountSkeleMelee < 5)
		{
			this.Enemy21.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMelee < 4)
		{
			this.Enemy20.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMelee < 3)
		{
			this.Enemy19.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMelee < 2)
		{
			this.Enemy18.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountSkeleMelee < 1)
		{
			this.Enemy17.SetActive(true);
		}
		// There are ten slots, Enemy16 down to Enemy7. A counter of 0 activates all ten, and 10 or
		// more leaves them all off.
		if (AbandonedCityManager.EnemyCountZombie < 10)
		{
			this.Enemy16.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 9)
		{
			this.Enemy15.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 8)
		{
			this.Enemy14.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 7)
		{
			this.Enemy13.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 6)
		{
			this.Enemy12.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 5)
		{
			this.Enemy11.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 4)
		{
			this.Enemy10.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 3)
		{
			this.Enemy9.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 2)
		{
			this.Enemy8.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountZombie < 1)
		{
			this.Enemy7.SetActive(true);
		}
		// There are six slots, Enemy6 down to Enemy1. For example, a counter of 4 activates only
		// Enemy6 and Enemy5.
		if (AbandonedCityManager.EnemyCountCreep < 6)
		{
			this.Enemy6.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountCreep < 5)
		{
			this.Enemy5.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountCreep < 4)
		{
			this.Enemy4.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountCreep < 3)
		{
			this.Enemy3.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountCreep < 2)
		{
			this.Enemy2.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountCreep < 1)
		{
			this.Enemy1.SetActive(true);
		}
		// There are eighty slots, and a counter of k activates EnemyH(k+1) through EnemyH80. For
		// example, 30 activates EnemyH31 to EnemyH80, which is fifty objects. Each slot needs both
		// its field and a check here whose threshold equals its number.
		if (AbandonedCityManager.EnemyCountH < 80)
		{
			this.EnemyH80.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 79)
		{
			this.EnemyH79.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 78)
		{
			this.EnemyH78.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 77)
		{
			this.EnemyH77.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 76)
		{
			this.EnemyH76.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 75)
		{
			this.EnemyH75.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 74)
		{
			this.EnemyH74.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 73)
		{
			this.EnemyH73.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 72)
		{
			this.EnemyH72.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 71)
		{
			this.EnemyH71.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 70)
		{
			this.EnemyH70.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 69)
		{
			this.EnemyH69.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 68)
		{
			this.EnemyH68.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 67)
		{
			this.EnemyH67.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 66)
		{
			this.EnemyH66.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 65)
		{
			this.EnemyH65.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 64)
		{
			this.EnemyH64.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 63)
		{
			this.EnemyH63.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 62)
		{
			this.EnemyH62.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 61)
		{
			this.EnemyH61.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 60)
		{
			this.EnemyH60.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 59)
		{
			this.EnemyH59.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 58)
		{
			this.EnemyH58.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 57)
		{
			this.EnemyH57.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 56)
		{
			this.EnemyH56.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 55)
		{
			this.EnemyH55.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 54)
		{
			this.EnemyH54.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 53)
		{
			this.EnemyH53.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 52)
		{
			this.EnemyH52.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 51)
		{
			this.EnemyH51.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 50)
		{
			this.EnemyH50.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 49)
		{
			this.EnemyH49.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 48)
		{
			this.EnemyH48.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 47)
		{
			this.EnemyH47.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 46)
		{
			this.EnemyH46.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 45)
		{
			this.EnemyH45.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 44)
		{
			this.EnemyH44.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 43)
		{
			this.EnemyH43.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 42)
		{
			this.EnemyH42.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 41)
		{
			this.EnemyH41.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 40)
		{
			this.EnemyH40.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 39)
		{
			this.EnemyH39.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 38)
		{
			this.EnemyH38.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 37)
		{
			this.EnemyH37.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 36)
		{
			this.EnemyH36.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 35)
		{
			this.EnemyH35.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 34)
		{
			this.EnemyH34.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 33)
		{
			this.EnemyH33.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 32)
		{
			this.EnemyH32.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 31)
		{
			this.EnemyH31.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 30)
		{
			this.EnemyH30.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 29)
		{
			this.EnemyH29.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 28)
		{
			this.EnemyH28.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 27)
		{
			this.EnemyH27.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 26)
		{
			this.EnemyH26.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 25)
		{
			this.EnemyH25.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 24)
		{
			this.EnemyH24.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 23)
		{
			this.EnemyH23.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 22)
		{
			this.EnemyH22.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 21)
		{
			this.EnemyH21.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 20)
		{
			this.EnemyH20.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 19)
		{
			this.EnemyH19.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 18)
		{
			this.EnemyH18.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 17)
		{
			this.EnemyH17.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 16)
		{
			this.EnemyH16.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 15)
		{
			this.EnemyH15.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 14)
		{
			this.EnemyH14.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 13)
		{
			this.EnemyH13.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 12)
		{
			this.EnemyH12.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 11)
		{
			this.EnemyH11.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 10)
		{
			this.EnemyH10.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 9)
		{
			this.EnemyH9.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 8)
		{
			this.EnemyH8.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 7)
		{
			this.EnemyH7.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 6)
		{
			this.EnemyH6.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 5)
		{
			this.EnemyH5.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 4)
		{
			this.EnemyH4.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 3)
		{
			this.EnemyH3.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 2)
		{
			this.EnemyH2.SetActive(true);
		}
		if (AbandonedCityManager.EnemyCountH < 1)
		{
			// EnemyH1 is activated only when the counter is 0 or below.
			this.EnemyH1.SetActive(true);
		}
		// This is a single flag rather than a count, so any nonzero value keeps the mage off.
		if (AbandonedCityManager.UndeadMageX == 0)
		{
			this.UndeadMage.SetActive(true);
		}
		// Both conditions must hold, so with DifficultyLvl below 2 EnemyHard1 is never activated
		// here, whatever its counter.
		if (GlobalStats.DifficultyLvl >= 2 && AbandonedCityManager.EnemyHardCt1 == 0)
		{
			this.EnemyHard1.SetActive(true);
		}
		// All three EnemyUHard checks sit inside this test, so below level 3 none of them is
		// activated, even when EnemyUHardCt1 is 0.
		if (GlobalStats.DifficultyLvl >= 3)
		{
			// As in the other groups, the lowest-numbered object drops out first: a counter of 1
			// skips EnemyUHard1 but activates EnemyUHard2 and EnemyUHard3.
			if (AbandonedCityManager.EnemyUHardCt1 < 1)
			{
				this.EnemyUHard1.SetActive(true);
			}
			if (AbandonedCityManager.EnemyUHardCt1 < 2)
			{
				this.EnemyUHard2.SetActive(true);
			}
			if (AbandonedCityManager.EnemyUHardCt1 < 3)
			{
				this.EnemyUHard3.SetActive(true);
			}
		}
	}
}
