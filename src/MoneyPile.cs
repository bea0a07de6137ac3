using UnityEngine;

public class MoneyPile : MonoBehaviour {

	// Use this for initialization
    private Transform des;

    private bool transferred;
	void Start () {

        des = GameObject.FindGameObjectWithTag("MoneyDes").transform;

        transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

        transferred = false;
	}
	
	// Update is called once per frame
	void Update () {


        // Moves toward the "MoneyDes" target at 400 units per second.
        transform.position = Vector3.MoveTowards(transform.position, des.position, Time.deltaTime * 400);

        // The transferred flag makes sure MoneyTransfered runs only once per pile before it is
        // destroyed.
        if (Vector3.Distance(transform.position, des.position) < 1.0f && !transferred)
        {

            GameObject.FindGameObjectWithTag("P2").GetComponent<CarPark>().MoneyTransfered();
            transferred = true;
            Destroy(gameObject);
        }

	}
}
