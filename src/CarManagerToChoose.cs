/*
 * Shows one car model from Cars at a time and steps through them with wraparound, starting from
 * the car held in the save. Every change of selection is written to the saved game info and saved
 * at once.
 */
using UnityEngine;

public class CarManagerToChoose : MonoBehaviour {
    public Transform[] Cars;
    private int showIndex = 0;

    // Use this for initialization
    void Start() {
        showIndex = (int)GameSave.GetInstance()._gameInfo.useCar;
        ShowIndexCar(showIndex);
    }

    // Update is called once per frame
    void Update() {

    }

    public void ShowLost() {
        // Stepping back from 0 wraps to the last entry; with 3 cars, index 0 becomes 2.
        showIndex--;
        if (showIndex < 0) {
            showIndex = Cars.Length - 1;
        }
        ShowIndexCar(showIndex);
    }

    public void ShowNext() {
        showIndex++;
        if (showIndex > Cars.Length - 1) {
            showIndex = 0;
        }
        ShowIndexCar(showIndex);
    }

    private void ShowIndexCar(int index) {
        for (int i = 0; i < Cars.Length; i++) {
            if (i == index) {
                Cars[i].gameObject.SetActive(true);
            } else {
                Cars[i].gameObject.SetActive(false);
            }
        }

        // Index i is saved as UseCar value i, so the order of Cars decides which car is stored.
        GameSave.GetInstance()._gameInfo.useCar = (UseCar)index;
        GameSave.GetInstance().SaveGameInfo();
    }
}
