/*
 * Owns one PlayerInputActions instance and keeps it enabled only while this component is enabled.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
    PlayerInputActions obj_PlayerInputActions;

    private void Awake()
    {
        // Awake runs before OnEnable, so the instance exists when Enable is called.
        obj_PlayerInputActions = new PlayerInputActions();
    }

    private void OnEnable()
    {
        obj_PlayerInputActions.Enable();
    }

    private void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
}
