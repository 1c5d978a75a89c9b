using UnityEngine;

/// <summary>
/// The soul-stone upgrade menu of the game's interface. SoulStoneActive is true while it is open;
/// the player's scripts hold their input while it is.
/// </summary>
public class UpgradeMenu : MonoBehaviour
{
    public static bool SoulStoneActive;
}
