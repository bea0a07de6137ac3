/*
 * Logs "Hen" whenever a collider tagged Chicken enters this trigger.
 */
using UnityEngine;

public class ChickenCounter : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Chicken") {
			Debug.Log("Hen");
		}

	}
}
