// Stand-in for the third-person camera script: the game only turns it on and off.
using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour
{
}
