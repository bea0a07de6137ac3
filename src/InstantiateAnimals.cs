/*
 * Spawns hens and chickens on demand and pays coins for each spawn. The coops push their
 * capacities in through TakeHenCapacity and TakeChickenCapacity. A spawn happens only while the
 * stored counter is below that capacity, and the payout grows with the matching coop's upgrade
 * level. Update keeps the score label in step with TotalScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstantiateAnimals : MonoBehaviour {
	public GameObject hen;
	public GameObject chicken;
	public Transform henInsPos;
	public Transform chickenInsPos;
	public int henCap;
	public int chickenCap;
	public Text totalScore;
	int coins;
	int coins2;
	int coopLevel;
	int coinMultiplierVal;

	public void InstantiateHen(){
		// The counter rises only when an animal reaches a coop, so several can be spawned while
		// others are still on the way. Those that arrive after the coop fills are destroyed
		// uncounted.
		if (PlayerPrefs.GetInt ("HenOneCounter") < henCap) {
			Instantiate (hen, henInsPos.position, Quaternion.identity);

			// At level 0 the multiplier is 0, so the spawn pays nothing.
			coopLevel = PlayerPrefs.GetInt("HenOneUpgraded");
			coinMultiplierVal = 0;
			if (coopLevel == 1) {
				coinMultiplierVal = 2;
			
			} else if (coopLevel == 2) {
				coinMultiplierVal = 4;
			
			
			} else if (coopLevel == 3) {
				coinMultiplierVal = 6;
			
			} else if (coopLevel >= 4) {
				coinMultiplierVal = 8;
			
			}
					
			CalculateScore ();

		}

	
	}

	void Update(){
		totalScore.text = PlayerPrefs.GetInt ("TotalScore").ToString ();
	
	}

	public void InstantiateChicken(){
		if (PlayerPrefs.GetInt ("ChickenOneCounter") < chickenCap) {
			Instantiate (chicken, chickenInsPos.position, Quaternion.identity);
			coopLevel = PlayerPrefs.GetInt("ChickenOneUpgraded");
			coinMultiplierVal = 0;
			if (coopLevel == 1) {
				coinMultiplierVal = 2;

			} else if (coopLevel == 2) {
				coinMultiplierVal = 4;


			} else if (coopLevel == 3) {
				coinMultiplierVal = 6;

			} else if (coopLevel >= 4) {
				coinMultiplierVal = 8;

			}

			CalculateScore ();

		}
	}

	public void TakeHenCapacity(int henC){
		henCap = henC;

	}

	public void TakeChickenCapacity(int chickenC){
		chickenCap = chickenC;
	}

	void CalculateScore(){
		// Pays five coins per multiplier step: level 1 gives 10, level 2 gives 20, and level 4 or
		// above gives 40.
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + (coinMultiplierVal * 5));

	}
	void ChickenIsLocked(){

	}
}
