/*
 * Runs the hen coop, whose capacity and upgrade level are kept in PlayerPrefs and whose count
 * grows as hens arrive. Start loads the capacity, grants a free 100 on a fresh save, and shares it
 * with the second hen trigger and the spawner, so all three gate on one limit. UpgradeCapacity
 * trades TotalScore for more capacity and refreshes the models and shop buttons. Update shows the
 * count and reveals the drive button when the coop is full. The HenOneUpgraded level written here
 * is also read for the coins per spawn and for the sale profit in CarPark.
 */
using UnityEngine;
using UnityEngine.UI;

public class HenHouseOne : MonoBehaviour {
	int capacity;
	int myHen;
	bool isUpgrated;
	public GameObject warning;
	public GameObject driveButton;
	public Text capacityText;
	public Text hensAlready;
	/// <summary>
	/// Each array needs four or more entries, because HouseUpgrade reads indexes 0 to 3.
	/// </summary>
	public GameObject[] Houses;
	public GameObject[] Houses2;
	public HenHouseClone hen2;
	public InstantiateAnimals insAnimal;
	/// <summary>
	/// b1 to b4 are disabled in order as HenButton1 rises from 1 to 4.
	/// </summary>
	public Button b1;
	public Button b2;
	public Button b3;
	public Button b4;


	// Use this for initialization
	void Start () {
		CheckCapacity ();
		// A fresh save reads 0, so the free 100 upgrade runs once: capacity becomes 100 and
		// HenOneUpgraded becomes 1.
		if (capacity < 1) {
			UpgradeCapacity (100);

		}

		// This runs even without an upgrade, so a loaded save shows the model for its stored
		// level.
		HouseUpgrade ();

		if (warning != null) {
			warning.SetActive (false);
		}
		ButtonsIntraction ();
	}

	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Hen") {
			// A hen past capacity is destroyed without being counted, so this trigger never pushes
			// the counter above capacity.
			if (PlayerPrefs.GetInt ("HenOneCounter") < capacity) {
				PlayerPrefs.SetInt ("HenOneCounter", PlayerPrefs.GetInt ("HenOneCounter") + 1);

			}

			Destroy (other.gameObject);
		}

	}

	void Update(){
		capacityText.text = capacity.ToString();
		hensAlready.text = PlayerPrefs.GetInt ("HenOneCounter").ToString ();
		myHen = PlayerPrefs.GetInt ("HenOneCounter");

		// If the count is above capacity, neither branch runs, and the warning and drive button
		// stay as they were.
		if (capacity > myHen) {
			warning.SetActive (false);
			driveButton.SetActive (false);

		} else if (myHen == capacity) {
			warning.SetActive (true);
			driveButton.SetActive (true);

		}


	}

	/// <summary>
	/// Reads the stored capacity and passes it to the clone trigger and the spawner. Start's zero
	/// check uses the value set here.
	/// </summary>
	void CheckCapacity(){
		capacity = PlayerPrefs.GetInt ("HenOneCapacity");
		hen2.TakeCapacity (capacity);
		insAnimal.TakeHenCapacity (capacity);

	}

	/// <summary>
	/// Packages cost 5000, 15000, 30000 and 50000 for 500, 1000, 2000 and 3000 capacity, and any
	/// other upCap does nothing. Every buy raises the level by one, whatever its size.
	/// </summary>
	public void UpgradeCapacity(int upCap){
		if (upCap == 100) {
			PlayerPrefs.SetInt ("HenOneCapacity", PlayerPrefs.GetInt ("HenOneCapacity") + upCap);
			capacity = PlayerPrefs.GetInt ("HenOneCapacity");
			PlayerPrefs.SetInt ("HenOneUpgraded", PlayerPrefs.GetInt ("HenOneUpgraded") + 1);
			HouseUpgrade ();
			hen2.TakeCapacity (capacity);
			insAnimal.TakeHenCapacity (capacity);

		} else if(upCap == 500){
			// The test is strict, so exactly 5000 fails. A score of 8000 buys 500 capacity and
			// leaves 3000.
			if (PlayerPrefs.GetInt ("TotalScore") > 5000) {
				PlayerPrefs.SetInt ("HenOneCapacity", PlayerPrefs.GetInt ("HenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("HenOneCapacity");
				PlayerPrefs.SetInt ("HenOneUpgraded", PlayerPrefs.GetInt ("HenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 5000);
				// HenButton1 stores the tier of the package bought, not a purchase count. Buying
				// the 3000 package first disables all four buttons.
				PlayerPrefs.SetInt ("HenButton1", 1);
				HouseUpgrade ();
				ButtonsIntraction ();
				hen2.TakeCapacity (capacity);
				insAnimal.TakeHenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}
		}else if(upCap == 1000){
			if (PlayerPrefs.GetInt ("TotalScore") > 15000) {
				PlayerPrefs.SetInt ("HenOneCapacity", PlayerPrefs.GetInt ("HenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("HenOneCapacity");
				PlayerPrefs.SetInt ("HenOneUpgraded", PlayerPrefs.GetInt ("HenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 15000);
				PlayerPrefs.SetInt ("HenButton1", 2);
				HouseUpgrade ();
				ButtonsIntraction ();
				hen2.TakeCapacity (capacity);
				insAnimal.TakeHenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}
		}else if(upCap == 2000){
			if (PlayerPrefs.GetInt ("TotalScore") > 30000) {
				PlayerPrefs.SetInt ("HenOneCapacity", PlayerPrefs.GetInt ("HenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("HenOneCapacity");
				PlayerPrefs.SetInt ("HenOneUpgraded", PlayerPrefs.GetInt ("HenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 30000);
				PlayerPrefs.SetInt ("HenButton1", 3);
				HouseUpgrade ();
				ButtonsIntraction ();
				hen2.TakeCapacity (capacity);
				insAnimal.TakeHenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}
		}else if(upCap == 3000){
			if (PlayerPrefs.GetInt ("TotalScore") > 50000) {
				PlayerPrefs.SetInt ("HenOneCapacity", PlayerPrefs.GetInt ("HenOneCapacity") + upCap);
				capacity = PlayerPrefs.GetInt ("HenOneCapacity");
				PlayerPrefs.SetInt ("HenOneUpgraded", PlayerPrefs.GetInt ("HenOneUpgraded") + 1);
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - 50000);
				PlayerPrefs.SetInt ("HenButton1", 4);
				HouseUpgrade ();
				ButtonsIntraction ();
				hen2.TakeCapacity (capacity);
				insAnimal.TakeHenCapacity (capacity);
			} else {
				GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().ShowInsufficientCash ();
			}

		}
	}

	void IsUpgraded(){
		if (PlayerPrefs.GetInt ("HenOneUpgraded") > 0) {
			isUpgrated = true;
		} else {
			isUpgrated = false;

		}


	}

	/// <summary>
	/// Level n from 1 to 4 shows index n-1 in both arrays, and higher levels keep index 3. At level
	/// 0 or below, every model is left as it is.
	/// </summary>
	void HouseUpgrade(){
		if (PlayerPrefs.GetInt ("HenOneUpgraded") == 1) {
			Houses [0].SetActive (true);
			Houses [1].SetActive (false);
			Houses [2].SetActive (false);
			Houses [3].SetActive (false);
			Houses2 [0].SetActive (true);
			Houses2 [1].SetActive (false);
			Houses2 [2].SetActive (false);
			Houses2 [3].SetActive (false);

		} else if (PlayerPrefs.GetInt ("HenOneUpgraded") == 2) {
			Houses [0].SetActive (false);
			Houses [1].SetActive (true);
			Houses [2].SetActive (false);
			Houses [3].SetActive (false);
			Houses2 [0].SetActive (false);
			Houses2 [1].SetActive (true);
			Houses2 [2].SetActive (false);
			Houses2 [3].SetActive (false);
		} else if (PlayerPrefs.GetInt ("HenOneUpgraded") == 3) {
			Houses [0].SetActive (false);
			Houses [1].SetActive (false);
			Houses [2].SetActive (true);
			Houses [3].SetActive (false);
			Houses2 [0].SetActive (false);
			Houses2 [1].SetActive (false);
			Houses2 [2].SetActive (true);
			Houses2 [3].SetActive (false);
		} else if (PlayerPrefs.GetInt ("HenOneUpgraded") == 4) {
			Houses [0].SetActive (false);
			Houses [1].SetActive (false);
			Houses [2].SetActive (false);
			Houses [3].SetActive (true);
			Houses2 [0].SetActive (false);
			Houses2 [1].SetActive (false);
			Houses2 [2].SetActive (false);
			Houses2 [3].SetActive (true);
		}else if (PlayerPrefs.GetInt ("HenOneUpgraded") > 4) {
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
	/// Tier n disables the first n buttons. At tier 0 the buttons keep their scene settings.
	/// </summary>
	void ButtonsIntraction(){
		int tier = PlayerPrefs.GetInt ("HenButton1");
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
