// Stand-ins for the camera's touch controls; the game only switches them on and off.
using UnityEngine;

public class TouchCamera : MonoBehaviour {
}

public class TouchObjects : MonoBehaviour {
}
