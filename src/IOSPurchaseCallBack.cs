/*
 * Handles purchase callbacks that carry a string argument through a static instance set in Awake.
 * A successful purchase refreshes the car selection window. A finished or failed purchase turns
 * the UI event system back on. If more than one of these components wakes, the instance holds
 * whichever woke last.
 */
using UnityEngine;
using DG.Tweening;

public class IOSPurchaseCallBack : MonoBehaviour
{
    private static IOSPurchaseCallBack instance;

    public static IOSPurchaseCallBack GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    /**
	 * OC回调Unity，传入数据
	 * */
    public void OnBuySuccessedCallBack(string str)
    {
        Debug.Log("Unity OnBuySuccessedCallBack");
        RestoredObj(str);
        RefreshUI();
    }

    private void RefreshUI()
    {
        // The window is looked up by its full hierarchy path, so the refresh is skipped when that
        // object or its ChooseCarInformation component is absent.
        GameObject obj = GameObject.Find("Canvas-MainScene/Window-ChooseCar/Image");

        if (obj)
        {
            ChooseCarInformation chooseInfo = obj.GetComponent<ChooseCarInformation>();

            if (chooseInfo)
            {
                chooseInfo.OnRefresh();
            }
        }
    }
    /// <summary>
    /// Finisheds the buy.
    /// </summary>
    /// <param name="str">String.</param>
    public void FinishedBuy(string str)
    {
        Debug.Log("Unity FinishedBuy！！");
        EnableEventSystem(true);
    }

    public void OnBuyFailedCallBack(string str)
    {
        EnableEventSystem(true);
    }


    void EnableEventSystem(bool b)
    {
        // This looks the event system up by object name each time, and it is only ever enabled
        // here.
        GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = b;
    }

    public void RestoredObj(string productID)
    {

    }

    public void RestoreProducts()
    {
    }

    
}
