using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as the engine generates them from the input-actions asset: the map
/// Actions (gameplay) and the map Menu. Each script creates its own instance; an action fires only
/// while it and its map are enabled.
/// </summary>
public class PlayerInputActions
{
    public ActionsActions Actions { get; } = new ActionsActions();
    public MenuActions Menu { get; } = new MenuActions();

    public void Enable()
    {
        Actions.Enable();
        Menu.Enable();
    }

    public void Disable()
    {
        Actions.Disable();
        Menu.Disable();
    }

    public class ActionsActions
    {
        readonly InputActionMap map = new InputActionMap("Actions");
        public InputAction Action { get; }
        public InputAction Attack { get; }
        public InputAction Attack2 { get; }
        public InputAction HoldAttack { get; }
        public InputAction Secondary { get; }
        public InputAction PauseMenu { get; }
        public InputAction JournalMenu { get; }
        public InputAction PassiveAbilities { get; }

        public ActionsActions()
        {
            Action = map.AddAction("Action");
            Attack = map.AddAction("Attack");
            Attack2 = map.AddAction("Attack2");
            HoldAttack = map.AddAction("HoldAttack");
            Secondary = map.AddAction("Secondary");
            PauseMenu = map.AddAction("PauseMenu");
            JournalMenu = map.AddAction("JournalMenu");
            PassiveAbilities = map.AddAction("PassiveAbilities");
        }

        public void Enable() => map.Enable();
        public void Disable() => map.Disable();
    }

    public class MenuActions
    {
        readonly InputActionMap map = new InputActionMap("Menu");
        public InputAction PauseMenu { get; }

        public MenuActions()
        {
            PauseMenu = map.AddAction("PauseMenu");
        }

        public void Enable() => map.Enable();
        public void Disable() => map.Disable();
    }
}
