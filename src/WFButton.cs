/*
 * On UI selection, writes this button's inspector-set number into the static
 * WeaponFindManager.ButtonSelected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WFButton : MonoBehaviour, ISelectHandler
{
    [SerializeField] private int ButtonNumberInput;
    public void OnSelect(BaseEventData eventData)
    {
        WeaponFindManager.ButtonSelected = ButtonNumberInput;
    }

}
