/*
 * While character 8 has weapon 1 equipped, a trigger contact from a MagicBall-tagged object plays
 * ReflectFx and launches a new DalrevioMBPrefab from ReflectPoint along its forward axis at
 * MBRngSpeed.
 */
using UnityEngine;
using System.Collections;

public class DalrevioReflectShield : MonoBehaviour
{
	public float MBRngSpeed = 30f;
	public Transform ReflectPoint;
	public GameObject DalrevioMBPrefab;
	bool reflectOnce;
	public AudioSource ReflectFx;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "MagicBall" && CharacterConfig.CharacterInPlay == 8 && WeaponSwap.WeaponEquip == 1 && !reflectOnce)
		{
			StartCoroutine(DoReflect());
		}
	}

	IEnumerator DoReflect()
	{
		reflectOnce = true;
		ReflectFx.Play ();
		var magicShield = Instantiate(DalrevioMBPrefab, ReflectPoint.position, ReflectPoint.rotation);
		magicShield.GetComponent<Rigidbody>().velocity = ReflectPoint.forward * MBRngSpeed;
		// reflectOnce stays set for 0.1 s, so contacts in that window spawn nothing.
		yield return new WaitForSeconds(0.1f);
		reflectOnce = false;
	}
}
