/*
 * This holds the latest driver input with range-limited setters: throttle and brake stay in 0..1,
 * steering in -1..1, and the target gear is stored as given. Reset, called by the constructor,
 * sets a light brake of 0.05 and forward gear.
 */
using UnityEngine;

public class PlayerInput
{
	private float throttleInput;
	private float brakeInput;
	private float steerInput;

	private AutoMaticState targetGear = AutoMaticState.NULL;

	/// <summary>
	/// The throttle input.
	/// </summary>
	public float ThrottleInput
	{
		get
		{
			return throttleInput;
		}

		set
		{
			// Out-of-range values are clamped, not rejected: 1.4 stores 1 and -0.2 stores 0. NaN
			// fails both tests and is stored unchanged.
			if (value > 1)
			{
				throttleInput = 1;
				return;
			}

			if (value < 0)
			{
				throttleInput = 0;
				return;
			}

			throttleInput = value;
 		}
	}

	/// <summary>
	/// The brake input.
	/// </summary>
	public float BrakeInput
	{
		get
		{
			return brakeInput;
		}

		set
		{
			if (value > 1)
			{
				brakeInput = 1;
				return;
			}

			if (value < 0)
			{
				brakeInput = 0;
				return;
			}

			brakeInput = value;
 		}
	}

	/// <summary>
	/// The steer input.
	/// </summary>
	public float SteerInput
	{
		get
		{
			return steerInput;
		}

		set
		{
			// Steering is clamped on both sides, so -1.3 becomes -1.
			if (value > 1)
			{
				steerInput = 1;
				return;
			}

			if (value < -1)
			{
				steerInput = -1;
				return;
			}

			steerInput = value;
 		}
	}

	/// <summary>
	/// The gear index.
	/// </summary>
	public AutoMaticState TargetGear
	{
		get
		{
			return this.targetGear;
		}

		set
		{
			this.targetGear = value;
		}
	}
 
 

	public PlayerInput()
	{
		Reset();
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void Reset()
	{
		// These assignments go through the setters, so the same range limits apply.
		ThrottleInput = 0;
		BrakeInput = 0.05f;
		SteerInput = 0;
		this.targetGear = AutoMaticState.Forword;
    }
}
