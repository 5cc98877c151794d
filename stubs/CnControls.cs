// Stand-in for CnControls, the on-screen joystick and button package: the fire button the player holds.
using UnityEngine;

namespace CnControls
{
    public class SimpleButton : MonoBehaviour { }
}
