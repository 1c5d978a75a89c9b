/*
 * Picks which one of five flame objects is visible, once, when the component starts, and switches
 * the other four off. Inside a portal the fifth flame is shown at any difficulty; otherwise
 * difficulty levels 0 to 3 select flames 0 to 3.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class FlameChanger : MonoBehaviour
{
  public GameObject Flame0;
  public GameObject Flame1;
  public GameObject Flame2;
  public GameObject Flame3;
  public GameObject Flame4;

  void Start()
  {
    // Checked before the difficulty level, so the portal flame wins at every level.
    if (PortalManager.InsidePortal)
    {
      Flame0.SetActive(false);
      Flame1.SetActive(false);
      Flame2.SetActive(false);
      Flame3.SetActive(false);
      Flame4.SetActive(true);
    }
    else
    {
      //Easy
      if(GlobalStats.DifficultyLvl == 0)
      {
        // A level outside 0 to 3 matches none of these branches and leaves every flame as it was
        // set in the scene.
        Flame1.SetActive(false);
        Flame2.SetActive(false);
        Flame3.SetActive(false);
        Flame4.SetActive(false);
        Flame0.SetActive(true);
      }
      //Normal
      if(GlobalStats.DifficultyLvl == 1)
      {
        Flame0.SetActive(false);
        Flame2.SetActive(false);
        Flame3.SetActive(false);
        Flame4.SetActive(false);
        Flame1.SetActive(true);
      }
      //Hard
      if(GlobalStats.DifficultyLvl == 2)
      {
        Flame0.SetActive(false);
        Flame1.SetActive(false);
        Flame2.SetActive(true);
        Flame3.SetActive(false);
        Flame4.SetActive(false);
      }
      //Ultra Hard
      if(GlobalStats.DifficultyLvl == 3)
      {
        Flame0.SetActive(false);
        Flame1.SetActive(false);
        Flame2.SetActive(false);
        Flame3.SetActive(true);
        Flame4.SetActive(false);
      }
    }
  }
}
