/*
 * Sends a spawned chicken over the navmesh to one of two coops, playing a randomly chosen run
 * animation on the way.
 */
using UnityEngine;

public class ChickenRun : MonoBehaviour {
	int randomNum;
	Transform des;
	Transform des1;
	Transform des2;
	bool check;
	NavMeshAgent agent;
	Animation anim;
	int animInt;


	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the upper bound, so this yields 0 or 1: an
		// even pick between ChickenHouse1 and ChickenHouse2.
		randomNum = Random.Range (0, 2);
		if (randomNum == 0) {
			des = GameObject.FindGameObjectWithTag ("ChickenHouse1").transform;


		} else if (randomNum == 1) {

			des = GameObject.FindGameObjectWithTag ("ChickenHouse2").transform;

		} else {
			des = GameObject.FindGameObjectWithTag ("ChickenHouse2").transform;

		}
		agent = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animation> ();
		// Yields 0, 1 or 2, so runAngry plays one time in three.
		animInt = Random.Range (0, 3);
		if (animInt < 1) {
			anim.Play ("runAngry");
				
		} else {
			anim.Play ("run");

		}
		check = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (check) {
			// The destination is set again every frame, so the agent keeps heading to the coop's
			// current position.
			agent.SetDestination (des.position);
		
		}
	}
}
