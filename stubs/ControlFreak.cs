// Stand-in for the Control Freak package's on-screen touch controller (an asset-store package, not
// here): the level only switches it on and off.
using UnityEngine;

public class TouchController : MonoBehaviour { }
