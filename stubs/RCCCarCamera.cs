// Stand-in for the car kit's follow camera: while enabled and given a car, it keeps its camera
// behind that car each frame.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour {
	public Transform playerCar;

	void Update () {
		if (playerCar != null) {
			transform.position = playerCar.position + new Vector3 (0, 4, -8);
			transform.rotation = playerCar.rotation;
		}
	}
}
