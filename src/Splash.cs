/*
 * Splash screen that stops the screen from sleeping and loads the next scene in build order after
 * three seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Invoke finds the method by this name string, so it must match LoadNextScene.
        Invoke("LoadNextScene", 3.0f);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

    private void LoadNextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
	
}
