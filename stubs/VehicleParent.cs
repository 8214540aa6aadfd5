// Stand-in for the vehicle physics package's VehicleParent, which this project doesn't hold:
// it only keeps the inputs that GetMobileInput sends, clamped to their ranges.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
	public float accelInput;
	public float steerInput;
	public float ebrakeInput;
	public float brakeInput;

	public void SetAccel (float f) { accelInput = Mathf.Clamp (f, 0, 1); }
	public void SetSteer (float f) { steerInput = Mathf.Clamp (f, -1, 1); }
	public void SetEbrake (float f) { ebrakeInput = Mathf.Clamp (f, 0, 1); }
	// Gets the combined accel axis: -1 is full brake, 0 or more is none.
	public void SetBrake (float f) { brakeInput = f < 0 ? Mathf.Clamp (-f, 0, 1) : 0; }
}
