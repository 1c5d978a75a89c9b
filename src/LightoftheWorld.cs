/*
 * Sets the scene skybox and one of four light objects from the difficulty level, at start and
 * again whenever the level changes. UpdateLight holds the level last applied, and Update reapplies
 * only when GlobalStats.DifficultyLvl differs from it. The pairing is: level 0 uses Material1 with
 * NormalLight, level 1 uses Material4 with EasyLight, level 2 uses Material2 with HardLight, and
 * level 3 uses Material3 with UltraHardLight.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using TMPro;

public class LightoftheWorld : MonoBehaviour
{
  public GameObject EasyLight;
  public GameObject NormalLight;
  public GameObject HardLight;
  public GameObject UltraHardLight;

  public Material Material1;
  public Material Material2;
  public Material Material3;
  public Material Material4;

  int UpdateLight;

  void Start()
  {
    //Easy
    if(GlobalStats.DifficultyLvl == 0)
    {
      // RenderSettings.skybox is a scene-wide setting, not one owned by this object.
      RenderSettings.skybox = Material1;

      EasyLight.SetActive(false);
      HardLight.SetActive(false);
      UltraHardLight.SetActive(false);

      NormalLight.SetActive(true);
    }
    //Normal
    if(GlobalStats.DifficultyLvl == 1)
    {
      RenderSettings.skybox = Material4;

      NormalLight.SetActive(false);
      HardLight.SetActive(false);
      UltraHardLight.SetActive(false);

      EasyLight.SetActive(true);
    }
    //Hard
    if(GlobalStats.DifficultyLvl == 2)
    {
      RenderSettings.skybox = Material2;

      EasyLight.SetActive(false);
      NormalLight.SetActive(false);
      UltraHardLight.SetActive(false);

      HardLight.SetActive(true);
    }
    //Ultra Hard
    if(GlobalStats.DifficultyLvl == 3)
    {
      RenderSettings.skybox = Material3;

      EasyLight.SetActive(false);
      NormalLight.SetActive(false);
      HardLight.SetActive(false);

      UltraHardLight.SetActive(true);
    }

    // Recorded even for a level outside 0 to 3, which matches no branch. Such a level keeps the
    // current skybox and lights, and the work is not retried each frame.
    UpdateLight = GlobalStats.DifficultyLvl;
  }

  void Update()
  {
    if(UpdateLight != GlobalStats.DifficultyLvl)
    {
      //Easy
      if(GlobalStats.DifficultyLvl == 0)
      {
        // Same mapping as in Start, so a change to one level's skybox or light has to be made in
        // both places to keep start and runtime switching in step.
        RenderSettings.skybox = Material1;

        EasyLight.SetActive(false);
        HardLight.SetActive(false);
        UltraHardLight.SetActive(false);

        NormalLight.SetActive(true);
      }
      //Normal
      if(GlobalStats.DifficultyLvl == 1)
      {
        RenderSettings.skybox = Material4;

        NormalLight.SetActive(false);
        HardLight.SetActive(false);
        UltraHardLight.SetActive(false);

        EasyLight.SetActive(true);
      }
      //Hard
      if(GlobalStats.DifficultyLvl == 2)
      {
        RenderSettings.skybox = Material2;

        EasyLight.SetActive(false);
        NormalLight.SetActive(false);
        UltraHardLight.SetActive(false);

        HardLight.SetActive(true);
      }
      //Ultra Hard
      if(GlobalStats.DifficultyLvl == 3)
      {
        RenderSettings.skybox = Material3;

        EasyLight.SetActive(false);
        NormalLight.SetActive(false);
        HardLight.SetActive(false);
        
        UltraHardLight.SetActive(true);
      }

      UpdateLight = GlobalStats.DifficultyLvl;
    }
  }
}
