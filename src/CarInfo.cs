/*
 * Holds the stats and purchase flag of the three selectable cars, which the constructor fills with
 * fixed values. Callers fetch an entry by its UseCar value or mark it as bought. The choose-car
 * screen reaches this through GameSave and saves it after a purchase.
 */
using UnityEngine;

[System.Serializable]
public class CarInfo {
    public CarInformation Pickup;
    public CarInformation Hummer;
    public CarInformation SUV;

    public CarInfo() {
        // The stats are shown directly as scrollbar sizes on the info panel, so they stay between
        // 0 and 1.
        Pickup.speed = 0.7f;
        Pickup.power = 0.5f;
        Pickup.handling = 0.8f;
        Pickup.isBuied = true;
        Pickup.useCar = UseCar.Pickup;

        Hummer.speed = 0.5f;
        Hummer.power = 0.7f;
        Hummer.handling = 0.6f;
        Hummer.isBuied = false;
        Hummer.useCar = UseCar.Hummer;

        SUV.speed = 0.6f;
        SUV.power = 0.6f;
        SUV.handling = 0.7f;
        SUV.isBuied = true;
        SUV.useCar = UseCar.SUV;

    }

    public CarInformation GetInfoByIndex(UseCar useCar) {
        switch (useCar) {
            case UseCar.Hummer:
                return Hummer;
            case UseCar.Pickup:
                return Pickup;
            case UseCar.SUV:
                return SUV;
            // Any other UseCar value falls back to the Pickup entry.
            default:
                return Pickup;
        }
    }

    /// <summary>
    /// Sets only the purchase flag, and a value outside the three cases changes nothing. Saving is
    /// left to the caller.
    /// </summary>
    public void BuyCarByIndex(UseCar useCar) {
        switch (useCar) {
            case UseCar.Hummer:
                Hummer.isBuied = true;
                break;
            case UseCar.Pickup:
                Pickup.isBuied = true;
                break;
            case UseCar.SUV:
                SUV.isBuied = true;
                break;
        }
    }
}
