/*
 * Main menu screen. On start it shows the saved egg counter, chicken counter and total score read
 * from PlayerPrefs, and hides the loading panel. Its button handlers start the game, open store
 * pages in the browser or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    public GameObject loading;
    public Text eggwali;
    public Text chickenwali;
    public Text totalScore;


	void Start () {

        eggwali.text = PlayerPrefs.GetInt("HenOneCounter").ToString();
        chickenwali.text = PlayerPrefs.GetInt("ChickenOneCounter").ToString();
        totalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
        loading.SetActive(false);

	}

    public void Play()
    {
        loading.SetActive(true);
        // The game scene must sit right after the menu in build order; UIScript.BackToMainMenu
        // returns here with -1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);

    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.eggfarm");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void Exit()
    {
        Application.Quit();
    }
}
