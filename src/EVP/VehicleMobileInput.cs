/*
 * Each physics step, this reads the shared PlayerControlConfig.playerInput, turns the
 * steering-wheel model and switches the brake-light and reversing-light objects. It then writes
 * steer, throttle and brake into the target VehicleController. In reverse gear the throttle is
 * forced negative, so one pedal drives both ways. When PlayerCarController reports the car locked,
 * the vehicle gets no steer, no throttle and full brake.
 */
using UnityEngine;

namespace EVP
{
	/// <summary>
	/// 手机端操作
	/// 
	/// </summary>
	public class VehicleMobileInput: MonoBehaviour{
		
		public VehicleController target;
		
		public float steerWheelAngle=0;
		
		public Transform wheelSteer;
		//制动器
		public Transform BrakeLights;
		//前大灯
		public Transform FromtLights;
		
		
		public bool continuousForwardAndReverse=true;
 
		
		void OnEnable(){
			if(target==null){
				target = GetComponent<VehicleController>();
			}
		}
 
		void FixedUpdate(){
			
			if(target==null)return;
			
			//获取输入值
			float steerInput =PlayerControlConfig.playerInput.SteerInput;
			float throttleInput =PlayerControlConfig.playerInput.ThrottleInput;
			float brakeInput =PlayerControlConfig.playerInput.BrakeInput;
			
			//方向操作
			steerWheelAngle=0;
			// The wheel model turns 340 degrees per unit of input; a steer input of -0.5 gives
			// -170, applied as a negated z rotation.
			steerWheelAngle=steerInput*340;
			
			//转向旋转
			wheelSteer.localRotation = Quaternion.Euler(wheelSteer.localRotation.eulerAngles.x, wheelSteer.localRotation.eulerAngles.y, -steerWheelAngle);
			
			//当前档
			AutoMaticState targetAMS = PlayerControlConfig.playerInput.TargetGear;
			
			// The lights and every write to the vehicle happen only inside this branch; with the
			// flag off, the vehicle keeps whatever inputs it last had.
			if(continuousForwardAndReverse){
				if(targetAMS==AutoMaticState.Back){
					throttleInput=-Mathf.Abs(throttleInput);
				}
				//踩踏刹车
				if(BrakeLights)
				{ 
					if(brakeInput>0.01f)
						BrakeLights.gameObject.SetActive(true);
					else
						BrakeLights.gameObject.SetActive(false);
				}
				//跟随倒档
				if(FromtLights)
				{
					if(targetAMS==AutoMaticState.Back)
						FromtLights.gameObject.SetActive(true);
					else
						FromtLights.gameObject.SetActive(false);
				}
 
				// With no throttle, the brake is raised to at least 0.03 so the car is held; for
				// example throttle 0.005 and brake 0 become brake 0.03.
				if(Mathf.Abs(throttleInput)<=0.01f &&brakeInput <0.03f)
				{
					brakeInput = 0.03f;
				}
				//判断是否解锁车辆
				if ( PlayerCarController.GetInstance().controlEnbale )
				{
					target.steerInput = steerInput;
					target.throttleInput = throttleInput;
					target.brakeInput = brakeInput;
				}
				else{
					target.steerInput = 0;
					target.throttleInput = 0;
					target.brakeInput = 1f;
				}
			}
		}
	}
}
