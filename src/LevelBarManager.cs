using UnityEngine;

/// <summary>
/// The experience bar of the game's interface. DoLevelUpAnim is set when the player levels up.
/// </summary>
public class LevelBarManager : MonoBehaviour
{
    public static bool DoLevelUpAnim;
}
