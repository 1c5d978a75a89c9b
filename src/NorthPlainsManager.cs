/*
 * Sets up the North Plains scene on load: it places the player at a spawn point chosen by a static
 * location code, turns player movement and camera look on, and switches on each enemy whose group
 * counter says it should return. The counters, flags and location code are static, so their values
 * persist across scene loads while the app runs, and Start reads them once to rebuild the scene's
 * state. Quest progress decides whether the post groups appear, a random roll picks one of three
 * animals, and Update watches four of the counters to set Vanquished once.
 */
using UnityEngine;

public class NorthPlainsManager : MonoBehaviour {

	/// <summary>
	/// Holds the 1–3 roll made in Start; nothing else reads it.
	/// </summary>
	private int animalGen;
	/// <summary>
	/// Both are replaced in Start by tag lookups, so values assigned in the Inspector are
	/// discarded.
	/// </summary>
	public GameObject ThePlayer, ThePlayerCam;

	/// <summary>
	/// Spawn points selected in Start by NorthPlainsLocation: 0 OldRoad, 1 Portal1, 2 NorthRoad, 3
	/// SkyCastle, 4 Grayrock.
	/// </summary>
	public Transform FromOldRoad, FromPortal1, FromNorthRoad, FromSkyCastle, FromGrayrock;
	/// <summary>
	/// It is static, so it must hold its value before the scene loads; any value outside 0–4
	/// matches no branch and leaves the player where it already is.
	/// </summary>
	public static int NorthPlainsLocation;

	/// <summary>
	/// Each counter is the number of enemies in a group that stay off when the scene loads. Start's
	/// thresholds give group sizes of 5, 5, 6, 10, 6 and 6 in declaration order.
	/// </summary>
	public static int EnemyCount1, EnemyCount2, EnemyCount3, EnemyCountP, EnemyCountPost, EnemyCountSK;
	/// <summary>
	/// Update sets this to true once and nothing here clears it.
	/// </summary>
	public static bool Vanquished;
	/// <summary>
	/// When true, Start hides PortalGate on every later load.
	/// </summary>
	public static bool PortalGateEntered;
	public GameObject PortalGate;

	/// <summary>
	/// Only the value 0 lets EnemyHard1 return; any other value keeps it off.
	/// </summary>
	public static int EnemyHardCt1;
	public GameObject EnemyHard1;
	public static int EnemyUHardCt1;
	public GameObject EnemyUHard1;

	/// <summary>
	/// Start gives H1 13 enemies, H2 and H3 six each, and H4 eleven.
	/// </summary>
	public static int EnemyCountH1, EnemyCountH2, EnemyCountH3, EnemyCountH4, EnemyCountH5, EnemyCountH6;
	/// <summary>
	/// EnemyCountHXL governs EnemyHXL1–EnemyHXL70 and EnemyCountHXL2 governs EnemyHXL71–EnemyHXL72.
	/// </summary>
	public static int EnemyCountHXL, EnemyCountHXL2;

	/// <summary>
	/// Split by counter: Enemy1–5 use EnemyCount1, Enemy6–10 EnemyCount2, Enemy11–16 EnemyCount3,
	/// and Enemy17–26 EnemyCountP.
	/// </summary>
	public GameObject Enemy1, Enemy2, Enemy3, Enemy4, Enemy5, Enemy6, Enemy7, Enemy8, Enemy9, Enemy10,
		Enemy11, Enemy12, Enemy13, Enemy14, Enemy15, Enemy16, Enemy17, Enemy18, Enemy19, Enemy20,
		Enemy21, Enemy22, Enemy23, Enemy24, Enemy25, Enemy26;
	/// <summary>
	/// These use EnemyCountPost, not EnemyCountP, despite the P in their names.
	/// </summary>
	public GameObject EnemyP1, EnemyP2, EnemyP3, EnemyP4, EnemyP5, EnemyP6;
	public GameObject EnemySK1, EnemySK2, EnemySK3, EnemySK4, EnemySK5, EnemySK6;
	/// <summary>
	/// Both are activated together once MainQuest reaches 40.
	/// </summary>
	public GameObject PostGroup, PostEnemyGroup;
	public GameObject Enemy1H1, Enemy2H1, Enemy3H1, Enemy4H1, Enemy5H1, Enemy6H1, Enemy7H1, Enemy8H1, Enemy9H1,
		Enemy10H1, Enemy11H1, Enemy12H1, Enemy13H1;
	public GameObject Enemy1H2, Enemy2H2, Enemy3H2, Enemy4H2, Enemy5H2, Enemy6H2;
	public GameObject Enemy1H3, Enemy2H3, Enemy3H3, Enemy4H3, Enemy5H3, Enemy6H3;
	public GameObject Enemy1H4, Enemy2H4, Enemy3H4, Enemy4H4, Enemy5H4, Enemy6H4, Enemy7H4, Enemy8H4, Enemy9H4,
		Enemy10H4, Enemy11H4;
	public GameObject EnemyHXL1, EnemyHXL2, EnemyHXL3, EnemyHXL4, EnemyHXL5, EnemyHXL6,
		EnemyHXL7, EnemyHXL8, EnemyHXL9, EnemyHXL10, EnemyHXL11, EnemyHXL12,
		EnemyHXL13, EnemyHXL14, EnemyHXL15, EnemyHXL16, EnemyHXL17, EnemyHXL18,
		EnemyHXL19, EnemyHXL20, EnemyHXL21, EnemyHXL22, EnemyHXL23, EnemyHXL24,
		EnemyHXL25, EnemyHXL26, EnemyHXL27, EnemyHXL28, EnemyHXL29, EnemyHXL30,
		EnemyHXL31, EnemyHXL32, EnemyHXL33, EnemyHXL34, EnemyHXL35, EnemyHXL36,
		EnemyHXL37, EnemyHXL38, EnemyHXL39, EnemyHXL40, EnemyHXL41, EnemyHXL42,
		EnemyHXL43, EnemyHXL44, EnemyHXL45, EnemyHXL46, EnemyHXL47, EnemyHXL48,
		EnemyHXL49, EnemyHXL50, EnemyHXL51, EnemyHXL52, EnemyHXL53, EnemyHXL54,
		EnemyHXL55, EnemyHXL56, EnemyHXL57, EnemyHXL58, EnemyHXL59, EnemyHXL60,
		EnemyHXL61, EnemyHXL62, EnemyHXL63, EnemyHXL64, EnemyHXL65, EnemyHXL66,
		EnemyHXL67, EnemyHXL68, EnemyHXL69, EnemyHXL70, EnemyHXL71, EnemyHXL72;

	public GameObject Animal1, Animal2, Animal3;

	/// <summary>
	/// A value of 1 hides TheWUP1 on load; any other value leaves it as the scene has it.
	/// </summary>
	public static int WUP1;
	public GameObject TheWUP1;



	// Use this for initialization
	void Start () {

		// FindGameObjectWithTag returns null when no object has the tag, and then the placement
		// and component calls below would throw NullReferenceException.
		ThePlayer = GameObject.FindGameObjectWithTag ("PlayerMaster");
		ThePlayerCam = GameObject.FindGameObjectWithTag ("CameraRoot");

		GlobalHealth.PlayerActive = true;
		UpgradeMenu.SoulStoneActive = false;

		// The gate is only hidden here, never shown, so a false flag leaves it in its scene state.
		if (PortalGateEntered == true) {
			PortalGate.SetActive (false);
		}

		// The values are exclusive, so at most one branch runs. Copying eulerAngles as well as
		// position makes the player face the same way as the spawn marker.
		if (NorthPlainsLocation == 0) {
			ThePlayer.transform.position = FromOldRoad.transform.position;
			ThePlayer.transform.eulerAngles = FromOldRoad.transform.eulerAngles;
		}
		if (NorthPlainsLocation == 1) {
			ThePlayer.transform.position = FromPortal1.transform.position;
			ThePlayer.transform.eulerAngles = FromPortal1.transform.eulerAngles;
		}
		if (NorthPlainsLocation == 2) {
			ThePlayer.transform.position = FromNorthRoad.transform.position;
			ThePlayer.transform.eulerAngles = FromNorthRoad.transform.eulerAngles;
		}
		if (NorthPlainsLocation == 3) {
			ThePlayer.transform.position = FromSkyCastle.transform.position;
			ThePlayer.transform.eulerAngles = FromSkyCastle.transform.eulerAngles;
		}
		if (NorthPlainsLocation == 4) {
			ThePlayer.transform.position = FromGrayrock.transform.position;
			ThePlayer.transform.eulerAngles = FromGrayrock.transform.eulerAngles;
		}

		ThePlayer.GetComponent<EFPController.PlayerMovement> ().enabled = true;
		ThePlayerCam.GetComponent<EFPController.SmoothLook> ().enabled = true;

		// The hard enemy needs difficulty 2 or above and the ultra-hard one 3, and each one returns
		// only while its own count is still 0.
		if (GlobalStats.DifficultyLvl >= 2 && EnemyHardCt1 == 0) {
			EnemyHard1.SetActive (true);
		}
		if (GlobalStats.DifficultyLvl >= 3 && EnemyUHardCt1 == 0) {
			EnemyUHard1.SetActive (true);
		}

		// Each group follows one rule: a counter of n keeps the first n members off. For example,
		// with EnemyCount1 = 2, Enemy1 and Enemy2 are skipped and Enemy3–Enemy5 are activated, and
		// 5 or more activates none. Only SetActive(true) is called, so an enemy already active in
		// the scene stays active whatever the counter says.
		if (EnemyCount1 < 1) {
			Enemy1.SetActive (true);
		}
		if (EnemyCount1 < 2) {
			Enemy2.SetActive (true);
		}
		if (EnemyCount1 < 3) {
			Enemy3.SetActive (true);
		}
		if (EnemyCount1 < 4) {
			Enemy4.SetActive (true);
		}
		if (EnemyCount1 < 5) {
			Enemy5.SetActive (true);
		}


		if (EnemyCount2 < 1) {
			Enemy6.SetActive (true);
		}
		if (EnemyCount2 < 2) {
			Enemy7.SetActive (true);
		}
		if (EnemyCount2 < 3) {
			Enemy8.SetActive (true);
		}
		if (EnemyCount2 < 4) {
			Enemy9.SetActive (true);
		}
		if (EnemyCount2 < 5) {
			Enemy10.SetActive (true);
		}


		if (EnemyCount3 < 1) {
			Enemy11.SetActive (true);
		}
		if (EnemyCount3 < 2) {
			Enemy12.SetActive (true);
		}
		if (EnemyCount3 < 3) {
			Enemy13.SetActive (true);
		}
		if (EnemyCount3 < 4) {
			Enemy14.SetActive (true);
		}
		if (EnemyCount3 < 5) {
			Enemy15.SetActive (true);
		}
		if (EnemyCount3 < 6) {
			Enemy16.SetActive (true);
		}


		// With EnemyCountP = 7, only Enemy24, Enemy25 and Enemy26 pass their checks.
		if (EnemyCountP < 1) {
			Enemy17.SetActive (true);
		}
		if (EnemyCountP < 2) {
			Enemy18.SetActive (true);
		}
		if (EnemyCountP < 3) {
			Enemy19.SetActive (true);
		}
		if (EnemyCountP < 4) {
			Enemy20.SetActive (true);
		}
		if (EnemyCountP < 5) {
			Enemy21.SetActive (true);
		}
		if (EnemyCountP < 6) {
			Enemy22.SetActive (true);
		}
		if (EnemyCountP < 7) {
			Enemy23.SetActive (true);
		}
		if (EnemyCountP < 8) {
			Enemy24.SetActive (true);
		}
		if (EnemyCountP < 9) {
			Enemy25.SetActive (true);
		}
		if (EnemyCountP < 10) {
			Enemy26.SetActive (true);
		}

		// Same rule for the post group: EnemyCountPost = 4 brings back only EnemyP5 and EnemyP6.
		if (EnemyCountPost < 1) {
			EnemyP1.SetActive (true);
		}
		if (EnemyCountPost < 2) {
			EnemyP2.SetActive (true);
		}
		if (EnemyCountPost < 3) {
			EnemyP3.SetActive (true);
		}
		if (EnemyCountPost < 4) {
			EnemyP4.SetActive (true);
		}
		if (EnemyCountPost < 5) {
			EnemyP5.SetActive (true);
		}
		if (EnemyCountPost < 6) {
			EnemyP6.SetActive (true);
		}

		// With EnemyCountSK = 6 or more, none of the six return.
		if (EnemyCountSK < 1) {
			EnemySK1.SetActive (true);
		}
		if (EnemyCountSK < 2) {
			EnemySK2.SetActive (true);
		}
		if (EnemyCountSK < 3) {
			EnemySK3.SetActive (true);
		}
		if (EnemyCountSK < 4) {
			EnemySK4.SetActive (true);
		}
		if (EnemyCountSK < 5) {
			EnemySK5.SetActive (true);
		}
		if (EnemyCountSK < 6) {
			EnemySK6.SetActive (true);
		}



		// These groups are checked from the highest member down, but each check stands alone, so
		// the order has no effect. With EnemyCountH1 = 10, Enemy11H1–Enemy13H1 are activated.
		if (EnemyCountH1 < 13) {
			Enemy13H1.SetActive (true);
		}
		if (EnemyCountH1 < 12) {
			Enemy12H1.SetActive (true);
		}
		if (EnemyCountH1 < 11) {
			Enemy11H1.SetActive (true);
		}
		if (EnemyCountH1 < 10) {
			Enemy10H1.SetActive (true);
		}
		if (EnemyCountH1 < 9) {
			Enemy9H1.SetActive (true);
		}
		if (EnemyCountH1 < 8) {
			Enemy8H1.SetActive (true);
		}
		if (EnemyCountH1 < 7) {
			Enemy7H1.SetActive (true);
		}
		if (EnemyCountH1 < 6) {
			Enemy6H1.SetActive (true);
		}
		if (EnemyCountH1 < 5) {
			Enemy5H1.SetActive (true);
		}
		if (EnemyCountH1 < 4) {
			Enemy4H1.SetActive (true);
		}
		if (EnemyCountH1 < 3) {
			Enemy3H1.SetActive (true);
		}
		if (EnemyCountH1 < 2) {
			Enemy2H1.SetActive (true);
		}
		if (EnemyCountH1 < 1) {
			Enemy1H1.SetActive (true);
		}


		// EnemyCountH2 = 5 brings back only Enemy6H2.
		if (EnemyCountH2 < 6) {
			Enemy6H2.SetActive (true);
		}
		if (EnemyCountH2 < 5) {
			Enemy5H2.SetActive (true);
		}
		if (EnemyCountH2 < 4) {
			Enemy4H2.SetActive (true);
		}
		if (EnemyCountH2 < 3) {
			Enemy3H2.SetActive (true);
		}
		if (EnemyCountH2 < 2) {
			Enemy2H2.SetActive (true);
		}
		if (EnemyCountH2 < 1) {
			Enemy1H2.SetActive (true);
		}

		// EnemyCountH3 = 0 brings back all six H3 enemies.
		if (EnemyCountH3 < 6) {
			Enemy6H3.SetActive (true);
		}
		if (EnemyCountH3 < 5) {
			Enemy5H3.SetActive (true);
		}
		if (EnemyCountH3 < 4) {
			Enemy4H3.SetActive (true);
		}
		if (EnemyCountH3 < 3) {
			Enemy3H3.SetActive (true);
		}
		if (EnemyCountH3 < 2) {
			Enemy2H3.SetActive (true);
		}
		if (EnemyCountH3 < 1) {
			Enemy1H3.SetActive (true);
		}


		// With EnemyCountH4 = 9, Enemy10H4 and Enemy11H4 return.
		if (EnemyCountH4 < 11) {
			Enemy11H4.SetActive (true);
		}
		if (EnemyCountH4 < 10) {
			Enemy10H4.SetActive (true);
		}
		if (EnemyCountH4 < 9) {
			Enemy9H4.SetActive (true);
		}
		if (EnemyCountH4 < 8) {
			Enemy8H4.SetActive (true);
		}
		if (EnemyCountH4 < 7) {
			Enemy7H4.SetActive (true);
		}
		if (EnemyCountH4 < 6) {
			Enemy6H4.SetActive (true);
		}
		if (EnemyCountH4 < 5) {
			Enemy5H4.SetActive (true);
		}
		if (EnemyCountH4 < 4) {
			Enemy4H4.SetActive (true);
		}
		if (EnemyCountH4 < 3) {
			Enemy3H4.SetActive (true);
		}
		if (EnemyCountH4 < 2) {
			Enemy2H4.SetActive (true);
		}
		if (EnemyCountH4 < 1) {
			Enemy1H4.SetActive (true);
		}




		// The same countdown over 70 members: EnemyCountHXL = 68 passes only the checks for
		// EnemyHXL69 and EnemyHXL70.
		if (EnemyCountHXL < 70) {
			EnemyHXL70.SetActive (true);
		}
		if (EnemyCountHXL < 69) {
			EnemyHXL69.SetActive (true);
		}
		if (EnemyCountHXL < 68) {
			EnemyHXL68.SetActive (true);
		}
		if (EnemyCountHXL < 67) {
			EnemyHXL67.SetActive (true);
		}
		if (EnemyCountHXL < 66) {
			EnemyHXL66.SetActive (true);
		}
		if (EnemyCountHXL < 65) {
			EnemyHXL65.SetActive (true);
		}
		if (EnemyCountHXL < 64) {
			EnemyHXL64.SetActive (true);
		}
		if (EnemyCountHXL < 63) {
			EnemyHXL63.SetActive (true);
		}
		if (EnemyCountHXL < 62) {
			EnemyHXL62.SetActive (true);
		}
		if (EnemyCountHXL < 61) {
			EnemyHXL61.SetActive (true);
		}
		if (EnemyCountHXL < 60) {
			EnemyHXL60.SetActive (true);
		}
		if (EnemyCountHXL < 59) {
			EnemyHXL59.SetActive (true);
		}
		if (EnemyCountHXL < 58) {
			EnemyHXL58.SetActive (true);
		}
		if (EnemyCountHXL < 57) {
			EnemyHXL57.SetActive (true);
		}
		if (EnemyCountHXL < 56) {
			EnemyHXL56.SetActive (true);
		}
		if (EnemyCountHXL < 55) {
			EnemyHXL55.SetActive (true);
		}
		if (EnemyCountHXL < 54) {
			EnemyHXL54.SetActive (true);
		}
		if (EnemyCountHXL < 53) {
			EnemyHXL53.SetActive (true);
		}
		if (EnemyCountHXL < 52) {
			EnemyHXL52.SetActive (true);
		}
		if (EnemyCountHXL < 51) {
			EnemyHXL51.SetActive (true);
		}
		if (EnemyCountHXL < 50) {
			EnemyHXL50.SetActive (true);
		}
		if (EnemyCountHXL < 49) {
			EnemyHXL49.SetActive (true);
		}
		if (EnemyCountHXL < 48) {
			EnemyHXL48.SetActive (true);
		}
		if (EnemyCountHXL < 47) {
			EnemyHXL47.SetActive (true);
		}
		if (EnemyCountHXL < 46) {
			EnemyHXL46.SetActive (true);
		}
		if (EnemyCountHXL < 45) {
			EnemyHXL45.SetActive (true);
		}
		if (EnemyCountHXL < 44) {
			EnemyHXL44.SetActive (true);
		}
		if (EnemyCountHXL < 43) {
			EnemyHXL43.SetActive (true);
		}
		if (EnemyCountHXL < 42) {
			EnemyHXL42.SetActive (true);
		}
		if (EnemyCountHXL < 41) {
			EnemyHXL41.SetActive (true);
		}
		if (EnemyCountHXL < 40) {
			EnemyHXL40.SetActive (true);
		}
		if (EnemyCountHXL < 39) {
			EnemyHXL39.SetActive (true);
		}
		if (EnemyCountHXL < 38) {
			EnemyHXL38.SetActive (true);
		}
		if (EnemyCountHXL < 37) {
			EnemyHXL37.SetActive (true);
		}
		if (EnemyCountHXL < 36) {
			EnemyHXL36.SetActive (true);
		}
		if (EnemyCountHXL < 35) {
			EnemyHXL35.SetActive (true);
		}
		if (EnemyCountHXL < 34) {
			EnemyHXL34.SetActive (true);
		}
		if (EnemyCountHXL < 33) {
			EnemyHXL33.SetActive (true);
		}
		if (EnemyCountHXL < 32) {
			EnemyHXL32.SetActive (true);
		}
		if (EnemyCountHXL < 31) {
			EnemyHXL31.SetActive (true);
		}
		if (EnemyCountHXL < 30) {
			EnemyHXL30.SetActive (true);
		}
		if (EnemyCountHXL < 29) {
			EnemyHXL29.SetActive (true);
		}
		if (EnemyCountHXL < 28) {
			EnemyHXL28.SetActive (true);
		}
		if (EnemyCountHXL < 27) {
			EnemyHXL27.SetActive (true);
		}
		if (EnemyCountHXL < 26) {
			EnemyHXL26.SetActive (true);
		}
		if (EnemyCountHXL < 25) {
			EnemyHXL25.SetActive (true);
		}
		if (EnemyCountHXL < 24) {
			EnemyHXL24.SetActive (true);
		}
		if (EnemyCountHXL < 23) {
			EnemyHXL23.SetActive (true);
		}
		if (EnemyCountHXL < 22) {
			EnemyHXL22.SetActive (true);
		}
		if (EnemyCountHXL < 21) {
			EnemyHXL21.SetActive (true);
		}
		if (EnemyCountHXL < 20) {
			EnemyHXL20.SetActive (true);
		}
		if (EnemyCountHXL < 19) {
			EnemyHXL19.SetActive (true);
		}
		if (EnemyCountHXL < 18) {
			EnemyHXL18.SetActive (true);
		}
		if (EnemyCountHXL < 17) {
			EnemyHXL17.SetActive (true);
		}
		if (EnemyCountHXL < 16) {
			EnemyHXL16.SetActive (true);
		}
		if (EnemyCountHXL < 15) {
			EnemyHXL15.SetActive (true);
		}
		if (EnemyCountHXL < 14) {
			EnemyHXL14.SetActive (true);
		}
		if (EnemyCountHXL < 13) {
			EnemyHXL13.SetActive (true);
		}
		if (EnemyCountHXL < 12) {
			EnemyHXL12.SetActive (true);
		}
		if (EnemyCountHXL < 11) {
			EnemyHXL11.SetActive (true);
		}
		if (EnemyCountHXL < 10) {
			EnemyHXL10.SetActive (true);
		}
		if (EnemyCountHXL < 9) {
			EnemyHXL9.SetActive (true);
		}
		if (EnemyCountHXL < 8) {
			EnemyHXL8.SetActive (true);
		}
		if (EnemyCountHXL < 7) {
			EnemyHXL7.SetActive (true);
		}
		if (EnemyCountHXL < 6) {
			EnemyHXL6.SetActive (true);
		}
		if (EnemyCountHXL < 5) {
			EnemyHXL5.SetActive (true);
		}
		if (EnemyCountHXL < 4) {
			EnemyHXL4.SetActive (true);
		}
		if (EnemyCountHXL < 3) {
			EnemyHXL3.SetActive (true);
		}
		if (EnemyCountHXL < 2) {
			EnemyHXL2.SetActive (true);
		}
		if (EnemyCountHXL < 1) {
			EnemyHXL1.SetActive (true);
		}


		// This separate counter covers the last two: a value of 1 brings back EnemyHXL72 alone,
		// and 0 brings back both.
		if (EnemyCountHXL2 < 2) {
			EnemyHXL72.SetActive (true);
		}
		if (EnemyCountHXL2 < 1) {
			EnemyHXL71.SetActive (true);
		}


		// The check runs on every load, so these groups appear whenever the quest value is 40 or
		// more. When it is lower they keep their scene state.
		if (QuestManager.MainQuest >= 40) {
			PostGroup.SetActive (true);
			PostEnemyGroup.SetActive (true);
		}


		// The integer overload of Random.Range excludes its maximum, so the roll is 1, 2 or 3,
		// each equally likely, and exactly one of the branches below runs.
		animalGen = UnityEngine.Random.Range (1, 4);

		if (animalGen == 1) {
			Animal1.SetActive (true);
		}
		if (animalGen == 2) {
			Animal2.SetActive (true);
		}
		if (animalGen == 3) {
			Animal3.SetActive (true);
		}


		if (WUP1 == 1) {
			TheWUP1.SetActive (false);
		}



	}


	/// <summary>
	/// Runs every frame. The thresholds match the full sizes of groups 1, 2, 3 and P, so Vanquished
	/// is set once all 26 of those counted enemies are reached. The Post, SK, H and HXL counters
	/// play no part in it.
	/// </summary>
	void Update () {

		// The Vanquished == false test makes the assignment happen once; later frames skip the
		// block even while the counts stay high.
		if (EnemyCount1 >= 5 && EnemyCount2 >= 5 && EnemyCount3 >= 6 && EnemyCountP >= 10 && Vanquished == false) {
			Vanquished = true;
			return;
		}
	}
}
