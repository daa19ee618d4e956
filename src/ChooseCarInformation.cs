/*
 * Fills the car stats panel with the bars, the lock and the play or buy button for one car. Buying
 * plays a rewarded ad through XQVedio, and its success callback marks the car bought in GameSave,
 * saves, and redraws the panel. currentInfo remembers the shown car so the callback and OnRefresh
 * know which entry to use.
 */
using UnityEngine;
using UnityEngine.UI;
using XQPlugins;

public class ChooseCarInformation : MonoBehaviour {
    public Scrollbar speedBar;
    public Scrollbar powerBar;
    public Scrollbar handlingBar;
    public Button play;
    public Button buy;
    public Image Lock;
    private CarInformation currentInfo;

    public void ShowInfo(CarInformation info) {
        currentInfo = info;
        speedBar.size = info.speed;
        powerBar.size = info.power;
        handlingBar.size = info.handling;

        // The listeners are cleared before every redraw, so repeated calls never stack several buy
        // handlers.
        clearBuyButtonListener();
        if (info.isBuied) {
            Lock.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            buy.gameObject.SetActive(false);
        } else if (XQVedio.instance.haveAD()) {
            buy.gameObject.SetActive(true);
            AddBuyListener();
            Lock.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        } else {
            play.gameObject.SetActive(true);
            buy.gameObject.SetActive(false);
            Lock.gameObject.SetActive(false);
        }
    }

    void AddBuyListener() {
        buy.onClick.AddListener(BuyListener);
    }

    void clearBuyButtonListener() {
        buy.onClick.RemoveAllListeners();
    }

    void BuyListener() {
        XQPlugins.VedioSuccessFunDelegate vf=new VedioSuccessFunDelegate(OnBuySuccessedCallBack);

        XQPlugins.XQVedio.instance.playAD(vf,null,XQVedio.VedioType.unlockCar);
    }

    /// <summary>
    /// Reads the entry again from GameSave after marking it bought, so the redraw shows the updated
    /// flag.
    /// </summary>
    public void OnBuySuccessedCallBack() {
        GameSave.GetInstance()._carInfo.BuyCarByIndex(currentInfo.useCar);
        currentInfo = GameSave.GetInstance()._carInfo.GetInfoByIndex(currentInfo.useCar);
        GameSave.GetInstance().SaveCarInfo();
        ShowInfo(currentInfo);

        // Finds the EventSystem by object name, so renaming that scene object breaks this line.
        GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = true;
    }

    public void OnRefresh() {
        ShowInfo(currentInfo);
        GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = true;
    }
}
