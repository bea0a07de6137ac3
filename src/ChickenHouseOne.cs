/*
 * Runs the chicken coop, whose capacity and upgrade level are kept in PlayerPrefs and whose count
 * grows as chickens reach it. Start loads the capacity and grants a free first 100 on a fresh
 * save. It also pushes the capacity to the second coop trigger and to the spawner, so all three
 * gate on the same number. UpgradeCapacity trades TotalScore for more capacity, then refreshes the
 * coop model and the shop buttons. Update mirrors the count and shows the drive button once the
 * coop is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChickenHouseOne : MonoBehaviour {
	int capacity;
	int myChicken;
	bool isUpgrated;
	public GameObject warning;
	public GameObject driveButton;
	public Text capacityText;
	public Text hensAlready;
	/// <summary>
	/// Both arrays need at least four entries, one model per upgrade level, because HouseUpgrade
	/// indexes 0 to 3.
	/// </summary>
	public GameObject[] Houses;
	public GameObject[] Houses2;
	public ChickenHouseClone chicken2;
	public InstantiateAnimals insAnimal;
	/// <summary>
	/// b1 to b4 are disabled in that order as ChickenButton1 rises from 1 to 4.
	/// </summary>
	public Button b1;
	public Button b2;
	public Button b3;
	public Button b4;

	// Use this for initialization
	void Start () {
		CheckCapacity ();
		// A fresh save reads 0, so the free 100 upgrade runs once: capacity becomes 100 and
		// ChickenOneUpgraded becomes 1.
		if (capacity < 1) {
			UpgradeCapacity (100);
		
		}

		// This runs even when no upgrade happened, so a loaded save shows the model for its stored
		// level.
		HouseUpgrade ();

		if (warning != null) {
			warning.SetActive (false);
		}
		ButtonsIntraction ();
	}
	
	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Chicken") {
				// A chicken past capacity is still destroyed but not counted, so this trigger
				// never raises the counter above capacity.
				if (PlayerPrefs.GetInt ("ChickenOneCounter") < capacity) {
					PlayerPrefs.SetInt ("ChickenOneCounter", PlayerPrefs.GetInt ("ChickenOneCounter") + 1);
				
			}

			Destroy (other.gameObject);
		}
		
	}

	void Update(){
		capacityText.text = capacity.ToString();
		hensAlready.text = PlayerPrefs.GetInt ("ChickenOneCounter").ToString ();
		myChicken = PlayerPrefs.GetInt ("ChickenOneCounter");

		// If the count ever exceeds capacity, neither branch runs, and the warning and drive
		// button keep their last state.
		if (capacity > myChicken) {
			warning.SetActive (false);
			driveButton.SetActive (false);
		
		} else if (myChicken == capacity) {
			warning.SetActive (true);
			driveButton.SetActive (true);
		
		}
	}

	/// <summary>
	/// Reads the stored capacity and hands it to the clone trigger and the spawner. Start's zero
	/// check relies on the value set here.
	/// </summary>
	void CheckCapacity(){
		capacity = PlayerPrefs.GetInt ("ChickenOneCapacity");
		chicken2.TakeCapacity (capacity);
		insAnimal.TakeChickenCapacity (capacity);
	}

	/// <summary>
	/// Each upCap value is a package with its own price, and any other value does nothing. Every
	/// successful buy adds upCap to capacity and raises the upgrade level by exactly one, whatever
	/// the package size.
	/// </summary>
	public void UpgradeCapacity(int upCap){
		if (upCap == 100) {
			PlayerPrefs.SetInt ("ChickenOneCapacity", PlayerPrefs.GetInt ("ChickenOneCapacity") + upCap);
			capacity = PlayerPrefs.GetInt ("ChickenOneCapacity");
			PlayerPrefs.SetInt ("ChickenOneUpgraded", PlayerPrefs.GetInt ("ChickenOneUpgraded") + 1);
			HouseUpgrade ();
			chicken2.TakeCapacity (capacity);
			insAnimal.TakeChickenCapacity (capacity);

		} else if(upCap == 500){
			// The test is strict, so a score of exactly 60000 is not enough. With 70000 the buy
			// leaves 10000 and adds 500 capacity.
			if (PlayerPrefs.GetInt ("TotalScore") > 60000) {
				PlayerPrefs.SetInt ("ChickenOneCapacity", PlayerPrefs.GetInt ("ChickenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("ChickenOneCapacity");
				PlayerPrefs.SetInt ("ChickenOneUpgraded", PlayerPrefs.GetInt ("ChickenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 60000);
				// ChickenButton1 records the tier of the package just bought, not a count of
				// purchases. Buying the 2000 package first therefore disables b1 to b3 at once.
				PlayerPrefs.SetInt ("ChickenButton1", 1);
				HouseUpgrade ();
				ButtonsIntraction ();
				chicken2.TakeCapacity (capacity);
				insAnimal.TakeChickenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}
		}else if(upCap == 1000){
			if (PlayerPrefs.GetInt ("TotalScore") > 80000) {
				PlayerPrefs.SetInt ("ChickenOneCapacity", PlayerPrefs.GetInt ("ChickenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("ChickenOneCapacity");
				PlayerPrefs.SetInt ("ChickenOneUpgraded", PlayerPrefs.GetInt ("ChickenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 80000);
				PlayerPrefs.SetInt ("ChickenButton1", 2);
				HouseUpgrade ();
				ButtonsIntraction ();
				chicken2.TakeCapacity (capacity);
				insAnimal.TakeChickenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}
		}else if(upCap == 2000){
			if (PlayerPrefs.GetInt ("TotalScore") > 100000) {
				PlayerPrefs.SetInt ("ChickenOneCapacity", PlayerPrefs.GetInt ("ChickenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("ChickenOneCapacity");
				PlayerPrefs.SetInt ("ChickenOneUpgraded", PlayerPrefs.GetInt ("ChickenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 100000);
				PlayerPrefs.SetInt ("ChickenButton1", 3);
				HouseUpgrade ();
				ButtonsIntraction ();
				chicken2.TakeCapacity (capacity);
				insAnimal.TakeChickenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}
		}else if(upCap == 3000){
			if (PlayerPrefs.GetInt ("TotalScore") > 150000) {
				PlayerPrefs.SetInt ("ChickenOneCapacity", PlayerPrefs.GetInt ("ChickenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("ChickenOneCapacity");
				PlayerPrefs.SetInt ("ChickenOneUpgraded", PlayerPrefs.GetInt ("ChickenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 150000);
				PlayerPrefs.SetInt ("ChickenButton1", 4);
				HouseUpgrade ();
				ButtonsIntraction ();
				chicken2.TakeCapacity (capacity);
				insAnimal.TakeChickenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}

		}
	}

	void IsUpgraded(){
		if (PlayerPrefs.GetInt ("ChickenOneUpgraded") > 0) {
			isUpgrated = true;
		} else {
			isUpgrated = false;

		}


	}

	/// <summary>
	/// Level n from 1 to 4 shows index n-1 in both arrays, and levels above 4 stay on index 3. At
	/// level 0 or below, every model is left as it is.
	/// </summary>
	void HouseUpgrade(){
		if (PlayerPrefs.GetInt ("ChickenOneUpgraded") == 1) {
			Houses [0].SetActive (true);
			Houses [1].SetActive (false);
			Houses [2].SetActive (false);
			Houses [3].SetActive (false);
			Houses2 [0].SetActive (true);
			Houses2 [1].SetActive (false);
			Houses2 [2].SetActive (false);
			Houses2 [3].SetActive (false);

		} else if (PlayerPrefs.GetInt ("ChickenOneUpgraded") == 2) {
			Houses [0].SetActive (false);
			Houses [1].SetActive (true);
			Houses [2].SetActive (false);
			Houses [3].SetActive (false);
			Houses2 [0].SetActive (false);
			Houses2 [1].SetActive (true);
			Houses2 [2].SetActive (false);
			Houses2 [3].SetActive (false);
		} else if (PlayerPrefs.GetInt ("ChickenOneUpgraded") == 3) {
			Houses [0].SetActive (false);
			Houses [1].SetActive (false);
			Houses [2].SetActive (true);
			Houses [3].SetActive (false);
			Houses2 [0].SetActive (false);
			Houses2 [1].SetActive (false);
			Houses2 [2].SetActive (true);
			Houses2 [3].SetActive (false);
		} else if (PlayerPrefs.GetInt ("ChickenOneUpgraded") == 4) {
			Houses [0].SetActive (false);
			Houses [1].SetActive (false);
			Houses [2].SetActive (false);
			Houses [3].SetActive (true);
			Houses2 [0].SetActive (false);
			Houses2 [1].SetActive (false);
			Houses2 [2].SetActive (false);
			Houses2 [3].SetActive (true);
		}else if (PlayerPrefs.GetInt ("ChickenOneUpgraded") > 4) {
			Houses [0].SetActive (false);
			Houses [1].SetActive (false);
			Houses [2].SetActive (false);
			Houses [3].SetActive (true);
			Houses2 [0].SetActive (false);
			Houses2 [1].SetActive (false);
			Houses2 [2].SetActive (false);
			Houses2 [3].SetActive (true);
		}
	}

	/// <summary>
	/// Tier n disables the first n buttons and leaves the rest clickable. At tier 0 the buttons
	/// keep their scene settings.
	/// </summary>
	void ButtonsIntraction(){
		int tier = PlayerPrefs.GetInt ("ChickenButton1");
		if (tier == 1) {
			b1.interactable = false;
			b2.interactable = true;
			b3.interactable = true;
			b4.interactable = true;

		} else if (tier == 2) {
			b1.interactable = false;
			b2.interactable = false;
			b3.interactable = true;
			b4.interactable = true;

		} else if (tier == 3) {
			b1.interactable = false;
			b2.interactable = false;
			b3.interactable = false;
			b4.interactable = true;
		} else if (tier == 4) {
			b1.interactable = false;
			b2.interactable = false;
			b3.interactable = false;
			b4.interactable = false;

		}
	}
}
