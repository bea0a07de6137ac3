/*
 * Keeps every object in arrow active exactly while this component is enabled, switching them on in
 * OnEnable and off in OnDisable.
 */
using UnityEngine;

public class OnWay : MonoBehaviour {

	// Use this for initialization
    public GameObject[] arrow;
	void OnEnable () {
        foreach (GameObject go in arrow)
        {
            go.SetActive(true);
        }
	}

    void OnDisable()
    {
        foreach (GameObject go in arrow)
        {
            go.SetActive(false);
        }
    }
}
