/*
 * Shows the flame for the current difficulty level and switches it again whenever the level
 * changes during play. Start applies the level once and records it in switchFlames. Update
 * compares that record each frame and reapplies only when the global level differs. Level 1 shows
 * none of the four numbered flames and instead lights FlameEasy when DoEasyLight is set.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class FlameChangerTown : MonoBehaviour
{
  public bool DoEasyLight;

  public GameObject FlameEasy;
  public GameObject Flame1;
  public GameObject Flame2;
  public GameObject Flame3;
  public GameObject Flame4;

  /// <summary>
  /// Last difficulty level applied, so Update redoes the activation only on a change and not every
  /// frame.
  /// </summary>
  int switchFlames;

  void Start()
  {
    // FlameEasy is switched off first and turned back on only in the level 1 branch. When
    // DoEasyLight is false it is never touched.
    if(DoEasyLight == true)
    {
      FlameEasy.SetActive(false);
    }

    //Easy
    if(GlobalStats.DifficultyLvl == 0)
    {
      Flame1.SetActive(true);
      Flame2.SetActive(false);
      Flame3.SetActive(false);
      // Flame4 is switched off in every branch and never activated here.
      Flame4.SetActive(false);
    }
    //Normal
    if(GlobalStats.DifficultyLvl == 1)
    {
      Flame1.SetActive(false);
      Flame2.SetActive(false);
      Flame3.SetActive(false);
      Flame4.SetActive(false);
      
      if(DoEasyLight == true)
      {
        FlameEasy.SetActive(true);
      }
    }
    //Hard
    if(GlobalStats.DifficultyLvl == 2)
    {
      Flame1.SetActive(false);
      Flame2.SetActive(true);
      Flame3.SetActive(false);
      Flame4.SetActive(false);
    }
    //Ultra Hard
    if(GlobalStats.DifficultyLvl == 3)
    {
      Flame1.SetActive(false);
      Flame2.SetActive(false);
      Flame3.SetActive(true);
      Flame4.SetActive(false);
    }

    switchFlames = GlobalStats.DifficultyLvl;
  }

  void Update()
  {
    if(switchFlames != GlobalStats.DifficultyLvl)
    {
      // Example: going from level 1 to 2 turns FlameEasy off here, then the Hard branch shows
      // Flame2.
      if(DoEasyLight == true)
      {
        FlameEasy.SetActive(false);
      }

      //Easy
      if(GlobalStats.DifficultyLvl == 0)
      {
        Flame1.SetActive(true);
        Flame2.SetActive(false);
        Flame3.SetActive(false);
        Flame4.SetActive(false);
      }
      //Normal
      if(GlobalStats.DifficultyLvl == 1)
      {
        Flame1.SetActive(false);
        Flame2.SetActive(false);
        Flame3.SetActive(false);
        Flame4.SetActive(false);
        
        if(DoEasyLight == true)
        {
          FlameEasy.SetActive(true);
        }
      }
      //Hard
      if(GlobalStats.DifficultyLvl == 2)
      {
        Flame1.SetActive(false);
        Flame2.SetActive(true);
        Flame3.SetActive(false);
        Flame4.SetActive(false);
      }
      //Ultra Hard
      if(GlobalStats.DifficultyLvl == 3)
      {
        Flame1.SetActive(false);
        Flame2.SetActive(false);
        Flame3.SetActive(true);
        Flame4.SetActive(false);
      }

      switchFlames = GlobalStats.DifficultyLvl;
    }
  }
}
