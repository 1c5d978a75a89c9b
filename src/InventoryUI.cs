using UnityEngine;

/// <summary>
/// The inventory pages of the pause screen. InventoryDescNo selects the item description shown.
/// </summary>
public class InventoryUI : MonoBehaviour
{
    public static int InventoryDescNo;
}
