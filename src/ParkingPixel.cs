/*
 * Acts as a hidden probe point on the car. Each instance counts itself into ProgressNum when it
 * starts. It raises or lowers CurrentProgress as it enters or leaves a ParkingPlace-layer trigger,
 * and hides the parking marker while any probe is inside.
 */
using UnityEngine;

public class ParkingPixel : MonoBehaviour
{
    void Start()
    {
        GetComponent<Renderer>().enabled = false;
        PlayerCarTriggers.ProgressNum++;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("ParkingPlace"))
        {
            PlayerCarTriggers.CurrentProgress++;
            if (ParkingPlace.instance)
            {
                ParkingPlace.instance.setParkingHereEnable(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("ParkingPlace"))
        {
            PlayerCarTriggers.CurrentProgress--;
            // The marker comes back only once the count falls to zero, meaning the last probe has
            // left.
            if (PlayerCarTriggers.CurrentProgress <= 0)
            {
                if (ParkingPlace.instance)
                {
                    ParkingPlace.instance.setParkingHereEnable(true);
                }
            }
        }
    }
}
