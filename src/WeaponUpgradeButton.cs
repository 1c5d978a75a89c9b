/*
 * On UI selection, writes this button's inspector number into WeaponUpgradeUI.UpgradeButtonDesc,
 * which picks the description shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WeaponUpgradeButton : MonoBehaviour, ISelectHandler
{
    [SerializeField] private int WEButtonNumberInput;
    public void OnSelect(BaseEventData eventData)
    {
        WeaponUpgradeUI.UpgradeButtonDesc = WEButtonNumberInput;
    }
}
