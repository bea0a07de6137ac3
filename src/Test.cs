using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	private Transform des;
	void Start () {

		des = GameObject.FindGameObjectWithTag ("Money").transform;
	}
	
	// Update is called once per frame
	void Update () {

		// Follows the "Money" tagged object at 50 units per second.
		transform.position = Vector3.MoveTowards (transform.position, des.position, Time.deltaTime * 50);
	}
}
