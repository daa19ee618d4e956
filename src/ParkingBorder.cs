/*
 * Scrolls the main texture vertically at offsetShiftY units per second while IsEnable is true,
 * keeping the offset between 0 and 1.
 */
using UnityEngine;

public class ParkingBorder : MonoBehaviour {
	
	public float offsetY = 1;
	
	/// <summary>
	/// This value is static, so changing it changes the speed of every border at once.
	/// </summary>
	public static float offsetShiftY = 0.1f;
	
	
	
	private bool isEnable = true;

	public bool IsEnable {
		get {
			return isEnable;
		}
		set {
			isEnable = value;
		}
	}
	
	void Update ()
	{
		if(IsEnable)
		{
            offsetY = offsetY-offsetShiftY*Time.deltaTime;
            if (offsetY < 0) {

                // Example: 0.02 − 0.1 × 0.5 = −0.03, which wraps to 0.97.
                offsetY += 1;
            }
            SetTextureOffset(offsetY);
		}
	}
	
	public void SetTextureOffset(float offset)
	{
		this.offsetY = offset;
		transform.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, offsetY));
	}
}
