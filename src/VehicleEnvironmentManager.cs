/*
 * This switches the car's Rigidbody between normal and water settings. Entering or staying in a
 * trigger on the Water layer sets drag to 3 and angular drag to 1. Leaving it restores drag 0 and
 * angular drag 0.05; mass is 2200 in both cases. Start applies the normal values first.
 */
using UnityEngine;
 
/// <summary>
/// 车辆进入特殊区域
/// </summary>
public class VehicleEnvironmentManager : MonoBehaviour 
{
	private Rigidbody m_rigidbody ;
	private bool isInWater = false;
	// Use this for initialization
	void Start () 
	{
		m_rigidbody = GetComponent<Rigidbody>();
		InNormalVehicleRigidbody();
	}
	//正常参数
	public void InNormalVehicleRigidbody()
	{
		m_rigidbody.mass  = 2200f;
		m_rigidbody.drag = 0f;
		m_rigidbody.angularDrag = 0.05f;
 
		m_rigidbody.AddForce(new Vector3(0,0,0));
	}
    //进入水中参数
    void InWaterVehicleRigidbody()
	{
		m_rigidbody.mass  = 2200f;
		m_rigidbody.drag = 3f;
		m_rigidbody.angularDrag = 1f;
 
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer("Water"))
		{ 
			isInWater=true;
			InWaterVehicleRigidbody();
		}	
	}

	void OnTriggerStay(Collider other)
	{
		// Stay reapplies the water values every physics step while inside a Water trigger.
		if (other.gameObject.layer == LayerMask.NameToLayer("Water"))
		{
			isInWater=true;
			InWaterVehicleRigidbody();
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Leaving any single Water trigger restores normal values, even if another Water trigger
		// still overlaps, until the next Stay call.
		if (other.gameObject.layer == LayerMask.NameToLayer("Water"))
		{
			isInWater=false;
			InNormalVehicleRigidbody();
		}
	}
}
