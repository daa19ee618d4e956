/*
 * Switches the choose-car screen on and off by toggling its own object, the background image, and
 * the orbit camera's script and Camera component. Its Lost and Next buttons step the car models
 * and then refresh the stats panel from the saved selection. The ad success callback is passed
 * straight on to the info panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseCarUIManager : MonoBehaviour {
    public GameObject RawImage_BG;
    public CarManagerToChoose carManagerToChoose;
    public ChoiseCarCamera choiseCarCamera;
    public Button Return;
    public Button Lost;
    public Button Next;
    public ChooseCarInformation chooseCarInfomation;

    // Use this for initialization
    void Start() {
        Lost.onClick.AddListener(ShowLost);
        Next.onClick.AddListener(ShowNext);
        ShowCarInfo();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Both the camera script and its Camera component are turned on, so the view renders and
    /// orbits only while this screen is shown.
    /// </summary>
    public void ShowChooseCarUI() {
        this.gameObject.SetActive(true);
        RawImage_BG.SetActive(false);
        choiseCarCamera.enabled = true;
        choiseCarCamera.gameObject.GetComponent<Camera>().enabled = true;
        ShowCarInfo();
    }

    public void HideChooseCarUI() {
        RawImage_BG.SetActive(true);
        choiseCarCamera.gameObject.GetComponent<Camera>().enabled = false;
        choiseCarCamera.enabled = false;
        this.gameObject.SetActive(false);
    }

    public void ShowLost() {
        carManagerToChoose.ShowLost();
        ShowCarInfo();
    }

    /// <summary>
    /// The order matters because ShowNext saves the new useCar first, and ShowCarInfo then reads it
    /// from the save.
    /// </summary>
    public void ShowNext() {
        carManagerToChoose.ShowNext();
        ShowCarInfo();
    }

    void ShowCarInfo() {
        UseCar currentCar = GameSave.GetInstance()._gameInfo.useCar;
        CarInformation car = GameSave.GetInstance()._carInfo.GetInfoByIndex(currentCar);
        chooseCarInfomation.ShowInfo(car);
    }

    /// <summary>
    /// vedio sdk callback
    /// </summary>
    public void OnBuySuccessedCallBack() {
        chooseCarInfomation.OnBuySuccessedCallBack();
    }

}
