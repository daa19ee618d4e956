/*
 * This is static tuning and shared state for the touch controls: alpha and scale ranges, layout
 * mode and side, a minimum brake value, and the single PlayerInput that VehicleMobileInput reads.
 */
using UnityEngine;


public class PlayerControlConfig
{ 
	public static float minAlpha = 0.6f;
	public static float maxAlpha = 1;

	public static float minScale = 0.8f;
	public static float maxScale = 1;

	public static float NotActivatedAlpha = 0;

	public static PlayerControlMode playerControlMode = PlayerControlMode.BUTTONS;

	public static PlayerControlDirection playerControlDirection = PlayerControlDirection.LEFT;

	// 设置最小的刹车力度
	public static float MinBrakeValue = 0.3f;

	// 玩家的Input信息
	public static PlayerInput playerInput = new PlayerInput();
}
