// Stand-in for the platformer motor (not available here): an empty component; the motor is not rebuilt.
using UnityEngine;

public class PlatformerMotor2D : MonoBehaviour
{
}
