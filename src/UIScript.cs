/*
 * Drives the farm scene's panels and actions. Popup panels are shown or hidden so one view is
 * visible at a time, and BackButton restores the production view. Drive methods reset a house's
 * saved counter, hide the main canvas, spawn a drivable car where the parked one stood and switch
 * the camera to car-following. PlayerPrefs keys such as TotalScore and ChickenActivated carry
 * money and unlock state across scenes. Leaving shows an ad if one is ready and returns to the
 * previous scene in build order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIScript : MonoBehaviour
{

    public GameObject productionButton;
    public GameObject henHouseOneUpgrade;
    public GameObject chickenHouseOneUpgrade;
    public GameObject insufficientCash;
    public GameObject SaleEggs;
    public GameObject featureLocked;
    public GameObject diaPause;

    public GameObject car;
    public GameObject car2;
    public GameObject staticCar;
    public GameObject staticCar2;

    public GameObject carCanvas;

    public GameObject moneyPile;

    public Transform moneyPileButton;

    /// <summary>
    /// Last money pile spawned by SaleTheEggs; each call overwrites it.
    /// </summary>
    private GameObject pile;

    public GameObject chickenLockButton;

    public GameObject loading;
    // Use this for initialization
    void Start()
    {
        // All popups start hidden, and the chicken lock button is removed if the farm was bought
        // in an earlier session.
        henHouseOneUpgrade.SetActive(false);
        chickenHouseOneUpgrade.SetActive(false);
        insufficientCash.SetActive(false);
        SaleEggs.SetActive(false);
        featureLocked.SetActive(false);

        ChickenActivated();

        loading.SetActive(false);

        diaPause.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each upgrade view hides the production buttons and the other upgrade panel.
    /// </summary>
    public void ShowHenHouseOneUpgrade()
    {
        productionButton.SetActive(false);
        henHouseOneUpgrade.SetActive(true);
        chickenHouseOneUpgrade.SetActive(false);
    }

    public void ShowChickenHouseOneUpgrade()
    {
        productionButton.SetActive(false);
        henHouseOneUpgrade.SetActive(false);
        chickenHouseOneUpgrade.SetActive(true);
    }

    /// <summary>
    /// Default view: production buttons on, every popup and the pause dialog off. ResumeGame and a
    /// successful purchase both end here.
    /// </summary>
    public void BackButton()
    {
        productionButton.SetActive(true);
        henHouseOneUpgrade.SetActive(false);
        chickenHouseOneUpgrade.SetActive(false);
        SaleEggs.SetActive(false);
        insufficientCash.SetActive(false);
        featureLocked.SetActive(false);

        diaPause.SetActive(false);
    }

    /// <summary>
    /// The parked car is hidden and a drivable copy spawns at its position and rotation. The saved
    /// hen counter is reset to 0 when the drive starts.
    /// </summary>
    public void DriveHenHouse()
    {
        staticCar.SetActive(false);

     

        carCanvas.SetActive(true);

        PlayerPrefs.SetInt("HenOneCounter", 0);

        // Hiding the main Canvas and disabling the touch camera and touch object scripts leaves
        // only the car canvas and car camera handling input.
        GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>().enabled = false;
        Instantiate(car, staticCar.transform.position, staticCar.transform.rotation);
        Camera.main.GetComponent<RCCCarCamera>().enabled = true;

        // The camera target is set shortly after the spawn, finding the car through its "Car" tag.
        Invoke("SetCameraTarget", 0.02f);
        Camera.main.GetComponent<TouchCamera>().enabled = false;
        Camera.main.GetComponent<TouchObjects>().enabled = false;
    }


    /// <summary>
    /// Same sequence as DriveHenHouse, using the second car and resetting ChickenOneCounter.
    /// </summary>
    public void DriveChickenHouse()
    {
        staticCar2.SetActive(false);

        carCanvas.SetActive(true);

       
     
        PlayerPrefs.SetInt("ChickenOneCounter", 0);

        GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>().enabled = false;

        Instantiate(car2, staticCar2.transform.position, staticCar2.transform.rotation);
        Camera.main.GetComponent<RCCCarCamera>().enabled = true;
        // The spawned car2 must also carry the Car tag for SetCameraTarget to find it.
        Invoke("SetCameraTarget", 0.02f);
        Camera.main.GetComponent<TouchCamera>().enabled = false;
        Camera.main.GetComponent<TouchObjects>().enabled = false;
    }

    /// <summary>
    /// If no object has the Car tag, FindGameObjectWithTag returns null and reading transform
    /// throws.
    /// </summary>
    private void SetCameraTarget()
    {

        Camera.main.GetComponent<RCCCarCamera>().playerCar = GameObject.FindGameObjectWithTag("Car").transform;

    }

    /// <summary>
    /// Opens the sale panel with the money pile button visible; SaleTheEggs hides that button
    /// again.
    /// </summary>
    public void ShowSaleEggs()
    {
        SaleEggs.SetActive(true);
        productionButton.SetActive(false);
        moneyPileButton.gameObject.SetActive(true);
    }

    public void SaleTheEggs()
    {
        // Hiding the button first stops a second tap from spawning another pile.
        moneyPileButton.gameObject.SetActive(false);

        pile = Instantiate(moneyPile, moneyPileButton.position, Quaternion.identity) as GameObject;
        // The pile is parented to the sale panel. MoneyPile then moves it to the MoneyDes object,
        // reports to CarPark and destroys itself.
        pile.transform.SetParent(SaleEggs.transform);
    }

    /// <summary>
    /// Shows the cash warning and hides the production buttons and every other popup except the
    /// pause dialog.
    /// </summary>
    public void ShowInsufficientCash()
    {
        insufficientCash.SetActive(true);

        productionButton.SetActive(false);
        henHouseOneUpgrade.SetActive(false);
        chickenHouseOneUpgrade.SetActive(false);
        SaleEggs.SetActive(false);
        featureLocked.SetActive(false);
    }

    /// <summary>
    /// Like ShowInsufficientCash, but shows the locked-feature panel and leaves the pause dialog as
    /// it is.
    /// </summary>
    public void FeatureLocked()
    {
        henHouseOneUpgrade.SetActive(false);
        chickenHouseOneUpgrade.SetActive(false);
        insufficientCash.SetActive(false);
        SaleEggs.SetActive(false);
        productionButton.SetActive(false);

        featureLocked.SetActive(true);

    }

    /// <summary>
    /// TotalScore must be strictly above 100000, so exactly 100000 shows the cash warning. Example:
    /// 150000 becomes 50000, ChickenActivated is saved as 1, the lock button disappears and the
    /// production view returns.
    /// </summary>
    public void BuyChickenFarm()
    {
        if (PlayerPrefs.GetInt("TotalScore") > 100000)
        {
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") - 100000);
            PlayerPrefs.SetInt("ChickenActivated", 1);
            ChickenActivated();
            BackButton();
        }
        else
        {
            ShowInsufficientCash();
        }
    }

    /// <summary>
    /// With ChickenActivated never saved, GetInt returns 0 and the lock button stays as placed in
    /// the scene.
    /// </summary>
    private void ChickenActivated()
    {
        if (PlayerPrefs.GetInt("ChickenActivated") > 0)
        {
            chickenLockButton.SetActive(false);
        }
    }


    

    /// <summary>
    /// Only panels change here; Time.timeScale is left untouched.
    /// </summary>
    public void PauseGame()
    {
        productionButton.SetActive(false);
        diaPause.SetActive(true);
    }

    /// <summary>
    /// BackButton also closes the pause dialog.
    /// </summary>
    public void ResumeGame()
    {
        BackButton();
    }

    /// <summary>
    /// The ad is shown only when ready. The previous scene in build order loads either way,
    /// matching MainMenu.Play's +1.
    /// </summary>
    public void BackToMainMenu()
    {
        loading.SetActive(true);

        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);

    }
}
