/*
 * Regenerates mana toward MaxMana by 0.1 plus ManaRegenBonus per second, uses ManaRegen to keep
 * only one coroutine running, and clamps any overshoot on the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlobalMana : MonoBehaviour
{

bool ManaRegen;


public static float MaxMana = 1;
public static float CurrentMana = 1;

void Update()
{
if(CurrentMana > MaxMana)
{
CurrentMana = MaxMana;
}

if(CurrentMana < MaxMana)
{
if(ManaRegen == false)
{
StartCoroutine(ManaRegenX());
}
}
}

IEnumerator ManaRegenX()
{
ManaRegen = true;

CurrentMana = CurrentMana + 0.1f;
CurrentMana = CurrentMana + GlobalStats.ManaRegenBonus;

yield return new WaitForSeconds(1f);

ManaRegen = false;
}



}
