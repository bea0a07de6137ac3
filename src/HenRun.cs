/*
 * Walks a spawned hen over the navmesh to one of two hen coops, chosen at random, with a random
 * run animation.
 */
using UnityEngine;

public class HenRun : MonoBehaviour {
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
		// Random.Range on ints excludes the maximum, so this returns 0 or 1: HenHouse1 or
		// HenHouse2 with equal odds.
		randomNum = Random.Range (0, 2);
		if (randomNum == 0) {
			des = GameObject.FindGameObjectWithTag ("HenHouse1").transform;


		} else if (randomNum == 1) {

			des = GameObject.FindGameObjectWithTag ("HenHouse2").transform;

		} else {
			des = GameObject.FindGameObjectWithTag ("HenHouse1").transform;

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
			// The destination is re-issued each frame to follow the coop's current position.
			agent.SetDestination (des.position);

		}
	}
}
