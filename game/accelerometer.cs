/*
 * Low-pass filters device acceleration each frame into AccelerometerAxis, stepping lowPassValue
 * toward this frame's averaged acceleration events or the raw Input.acceleration.
 */
using System;
using UnityEngine;

[System.Serializable]
public class accelerometer : MonoBehaviour
{
	public Vector3 AccelerometerAxis = Vector3.zero;
	public float Sensitive = 1f;
	public float ToleranceThreshhold = 0.01f;
	public bool UseAcceleroMeterEvents = true;
	public float LowPassKernelWidthInSeconds = 0.1f;

	float AccelerometerUpdateInterval = (1.0f / 60.0f);
	float LowPassFilterFactor = 1f;
	Vector3 lowPassValue = Vector3.zero;

	public virtual void Start()
	{
		this.lowPassValue = Input.acceleration;
	}

	public virtual Vector3 LowPassFilterAccelerometer()
	{
		if ((LowPassKernelWidthInSeconds > 0))
		{
			// The defaults give (1/60)/0.1 ≈ 0.167, a sixth of the gap per update; a width of zero
			// or less gives 1, which means no smoothing.
			this.LowPassFilterFactor = (this.AccelerometerUpdateInterval / LowPassKernelWidthInSeconds);
		}
		else
		{
			this.LowPassFilterFactor = 1f;
		}
		if (this.UseAcceleroMeterEvents)
		{
			this.lowPassValue = Vector3.Lerp(lowPassValue, GetEventAcceleration(), (LowPassFilterFactor));
		}
		else
		{
			this.lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, (LowPassFilterFactor));
		}
		return this.lowPassValue;
	}

	public virtual Vector3 GetEventAcceleration()
	{
		float period = 0;
		Vector3 acceleration = Vector3.zero;
		foreach (AccelerationEvent evnt in Input.accelerationEvents)
		{
			acceleration += (evnt.acceleration * evnt.deltaTime);
			period += evnt.deltaTime;
		}
		// Events are weighted by their deltaTime; with none, period stays 0 and the zero vector is
		// returned, pulling the filter toward zero.
		if (period > 0)
		{
			acceleration *= (1.0f / period);
		}
		return acceleration;
	}

	public virtual void Update()
	{
		AccelerometerAxis = LowPassFilterAccelerometer();
	}

	public virtual void Main()
	{
	}
}
