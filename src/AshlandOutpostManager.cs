/*
 * Places the player at one of three spawn points when the scene starts, with the static Location
 * value choosing the point. It then re-enables movement and camera look, and shows objects tied to
 * DialogueManager.StoryPoint and CharacterConfig.CharacterInPlay.
 */
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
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

using EFPController;
public class AshlandOutpostManager : MonoBehaviour
{
    public GameObject ThePlayer;
	public GameObject ThePlayerCam;
	public Transform FromAshlands;
	public Transform FromX;
	public Transform FromTeleport;
	/// <summary>
	/// This is static, so its value survives scene loads. A value of 0, 1 or 2 selects
	/// FromAshlands, FromX or FromTeleport, and any other value leaves the player's transform
	/// unchanged.
	/// </summary>
	public static int Location;
	public GameObject IGAnamus;
	public GameObject IGMysana;
	public GameObject IGKortakosh;
	public GameObject StoryPoint40Group;

	private void Start()
	{
        // These tag lookups overwrite any references assigned in the Inspector.
        ThePlayer = GameObject.FindGameObjectWithTag("PlayerMaster");
        ThePlayerCam = GameObject.FindGameObjectWithTag("CameraRoot");
        GlobalHealth.PlayerActive = true;
		UpgradeMenu.SoulStoneActive = false;
		if (AshlandOutpostManager.Location == 0)
		{
			this.ThePlayer.transform.position = this.FromAshlands.transform.position;
			this.ThePlayer.transform.eulerAngles = this.FromAshlands.transform.eulerAngles;
		}
		if (AshlandOutpostManager.Location == 1)
		{
			this.ThePlayer.transform.position = this.FromX.transform.position;
			this.ThePlayer.transform.eulerAngles = this.FromX.transform.eulerAngles;
		}
		if (AshlandOutpostManager.Location == 2)
		{
			this.ThePlayer.transform.position = this.FromTeleport.transform.position;
			this.ThePlayer.transform.eulerAngles = this.FromTeleport.transform.eulerAngles;
		}
		this.ThePlayer.GetComponent<PlayerMovement>().enabled = true;
        this.ThePlayerCam.GetComponent<SmoothLook>().enabled = true;
        // The group appears at StoryPoint 40 and stays shown at every later story point.
        if (DialogueManager.StoryPoint >= 40)
		{
			this.StoryPoint40Group.SetActive(true);
		}
		// Only at exactly 40 does each figure appear, and only when CharacterInPlay is not its
		// number (3, 6 or 7 respectively).
		if (DialogueManager.StoryPoint == 40)
		{
			if (CharacterConfig.CharacterInPlay != 3)
			{
				this.IGAnamus.SetActive(true);
			}
			if (CharacterConfig.CharacterInPlay != 6)
			{
				this.IGMysana.SetActive(true);
			}
			if (CharacterConfig.CharacterInPlay != 7)
			{
				this.IGKortakosh.SetActive(true);
			}
		}
	}
}
