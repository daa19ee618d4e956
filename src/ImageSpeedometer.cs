using UnityEngine;
using UnityEngine.UI;

public class ImageSpeedometer : MonoBehaviour {

    public Image pointer;

    private float angle;

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        // Multiplying by 3.6 converts m/s to km/h. The needle then turns 3° per km/h, so 100 km/h
        // gives 300° clockwise. Abs makes reverse read like forward.
        float vehicleSpeed = GameController.Instance.VehicleController.speed * 3.6f;
        angle = Mathf.Abs(vehicleSpeed * 3.0f);
        pointer.rectTransform.localRotation = Quaternion.Euler(0f, 0f, -angle);
    }
}
