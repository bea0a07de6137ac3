/*
 * A second chicken drop-off trigger that adds to the ChickenOneCounter it shares with
 * ChickenHouseOne. It stops counting at the capacity that class passes in through TakeCapacity.
 */
using UnityEngine;

public class ChickenHouseClone : MonoBehaviour {

	[HideInInspector]
	public int capacity;

	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Chicken") {
			if (PlayerPrefs.GetInt ("ChickenOneCounter") < capacity) {
				PlayerPrefs.SetInt ("ChickenOneCounter", PlayerPrefs.GetInt ("ChickenOneCounter") + 1);
			
			}

			Destroy (other.gameObject);
		}
		
	}

	public void TakeCapacity(int cap){
		capacity = cap;
	
	}
}
