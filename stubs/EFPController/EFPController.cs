// Stand-in for the EFPController first-person controller package: the movement and mouse-look
// behaviours that the scripts switch on and off. They move and turn nothing here.
using UnityEngine;

namespace EFPController
{
    public class PlayerMovement : MonoBehaviour { }

    public class SmoothLook : MonoBehaviour { }
}
