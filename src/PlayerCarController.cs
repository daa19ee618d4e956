/*
 * This car component publishes the most recently awakened instance through a static. It switches
 * the controlEnbale flag and all four touch controls together; VehicleMobileInput reads that flag
 * to lock the car.
 */
using UnityEngine;
 
/// <summary>
/// 挂载到汽车上，汽车控制器
/// </summary>
public class PlayerCarController : MonoBehaviour
{
    public MyCarWheel carWheel;

    /// <summary>
    /// 刹车螺旋控制
    /// </summary>
    public MyCarBrake carBrake; 

    /// <summary>
    /// 油门踏板
    /// </summary>
    public MyPadelDrag padelDrag;

    /// <summary>
    /// 档位控制
    /// </summary>
    public MyCarGear carGear;

	private static	PlayerCarController _instance;

	public	bool controlEnbale = true;

	public static PlayerCarController GetInstance()
	{
		return _instance;
	}

    void Awake()
    {
		_instance = this;
		// All four control references must be assigned before Awake, or SetControlEnable throws.
		SetControlEnable(true);
    }


	public void SetControlEnable(bool b)
	{
		controlEnbale = b;
 

		carWheel.IsEnable = b;
		carBrake.IsEnable = b;
		padelDrag.IsEnable = b;
		carGear.IsEnable = b;
 
	}
}
