/*
 * A second hen drop-off trigger that counts into the HenOneCounter it shares with HenHouseOne. It
 * counts up to the capacity HenHouseOne passes in through TakeCapacity.
 */
using UnityEngine;

public class HenHouseClone : MonoBehaviour {
	[HideInInspector]
	public int capacity;

	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Hen") {
			if (PlayerPrefs.GetInt ("HenOneCounter") < capacity) {
				PlayerPrefs.SetInt ("HenOneCounter", PlayerPrefs.GetInt ("HenOneCounter") + 1);
			
			}

			Destroy (other.gameObject);
		}
		
	}

	public void TakeCapacity(int cap){
		capacity = cap;

	}
}
