// Stand-in for the on-screen joystick asset: ControlMovimiento declares one and calls nothing on it.
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
