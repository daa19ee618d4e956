/*
 * Decides whether the car is parked correctly, using five child border pieces found by name. Each
 * enter or exit on a piece calls SetIsTrigged. Parking passes only when the centre is touched, no
 * edge is touched, and the car faces within 90° of the centre's forward. Every other case cancels
 * the pass.
 */
using UnityEngine;

/// <summary>
/// 精确停车位
/// </summary>
public class PreciseParkingSpace : MonoBehaviour
{

    public ParkingSpaceBorder psb_center;
    public ParkingSpaceBorder psb_left;
    public ParkingSpaceBorder psb_right;
    public ParkingSpaceBorder psb_forward;
    public ParkingSpaceBorder psb_rear;

    void Start()
    {
        // The children must be named exactly like this, or Find returns null and GetComponent
        // throws.
        psb_center = transform.Find("center").GetComponent<ParkingSpaceBorder>();
        psb_left = transform.Find("left").GetComponent<ParkingSpaceBorder>();
        psb_right = transform.Find("right").GetComponent<ParkingSpaceBorder>();
        psb_forward = transform.Find("forward").GetComponent<ParkingSpaceBorder>();
        psb_rear = transform.Find("rear").GetComponent<ParkingSpaceBorder>();
    }

    public void SetIsTrigged(GameObject n_Car)
    {
        if (psb_center.isTrigged && !psb_left.isTrigged && !psb_right.isTrigged && !psb_forward.isTrigged && !psb_rear.isTrigged)
        {
            Debug.Log("111111");
            // Vector3.Angle is unsigned, from 0 to 180. A car driven in backwards gives about 180
            // and cancels the pass.
            float angle = Vector3.Angle(n_Car.transform.forward, psb_center.transform.forward);
            if (angle < 90)
            {
                GameSceneManager.GetInstance().LevelPass();
            }
            else
            {
                GameSceneManager.GetInstance().CancleLevelPass();
            }
        }
        else
        {
			Debug.Log("000000");
			GameSceneManager.GetInstance().CancleLevelPass();
        }
    }
}
