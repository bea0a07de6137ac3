/*
 * Sells the delivery car's cargo when it drives into this trigger, then restores the idle scene.
 * OnTriggerEnter parks and freezes the car and opens the sale UI. MoneyTransfered is called from
 * elsewhere: it shows the congratulation text, and two seconds later FinishSale credits
 * TotalScore, destroys the car and puts back the camera pose saved in Start.
 */
using UnityEngine;

public class CarPark : MonoBehaviour {
	public Transform camTrans;
	public GameObject staticCar;
	private Vector3 pos;
	private Quaternion rot;
	public GameObject carCanvas;
	public Transform parkPosition;
	public GameObject uiCanvas;
	public GameObject congText;
	private int profit;
	// Use this for initialization
	void Start () {
		// The camera pose is captured once here so FinishSale can put the camera back after a drive.
		camTrans = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		pos = camTrans.position;
		rot = camTrans.rotation;
		congText.SetActive (false);

	}

	void OnTriggerEnter(Collider other){
		// Testing the root lets a hit on any child collider of the car count.
		if (other.transform.root.tag == "Car") {
			other.transform.root.transform.position = parkPosition.position;
			other.transform.root.transform.rotation = parkPosition.rotation;
			// Making the car kinematic keeps physics from pushing it off the park spot.
			other.transform.root.GetComponent<Rigidbody> ().isKinematic = true;
			carCanvas.SetActive (false);
			uiCanvas.GetComponent<Canvas> ().enabled = true;
			uiCanvas.GetComponent<UIScript> ().ShowSaleEggs ();
		}

	}

	public void MoneyTransfered(){
		congText.SetActive (true);
		// Invoke finds the method by its name string, so renaming FinishSale would stop the sale
		// from ever finishing.
		Invoke ("FinishSale", 2);

	}

	void FinishSale(){
		congText.SetActive (false);
		// Profit follows the hen coop level: levels 1, 2 and 3 give 1000, 2000 and 3000, and any
		// level above 3 gives 5000. Below level 1 no branch matches, so profit keeps its last
		// value, which is zero on the first sale.
		if (PlayerPrefs.GetInt ("HenOneUpgraded") == 1) {
			profit = 1000;



		} else if (PlayerPrefs.GetInt ("HenOneUpgraded") == 2) {
			profit = 2000;



		} else if (PlayerPrefs.GetInt ("HenOneUpgraded") == 3) {
			profit = 3000;

		} else if (PlayerPrefs.GetInt ("HenOneUpgraded") > 3) {
			profit = 5000;
		}

		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + profit);


		GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript> ().BackButton ();
		Camera.main.GetComponent<RCCCarCamera> ().playerCar = null;
		Camera.main.GetComponent<RCCCarCamera> ().enabled = false;
		Destroy (GameObject.FindGameObjectWithTag ("Car"));
		Camera.main.GetComponent<TouchObjects> ().enabled = true;
		Camera.main.GetComponent<TouchCamera> ().enabled = true;
		staticCar.SetActive (true);
		Camera.main.transform.position = pos;
		Camera.main.transform.rotation = rot;
		GameObject.FindGameObjectWithTag ("Canvas").GetComponent<Canvas> ().enabled = true;
		carCanvas.SetActive (false);
	
	}
}
