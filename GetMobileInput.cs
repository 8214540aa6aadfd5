/*
 * Turns touch buttons, device tilt and, off Android, keyboard axes into steering, throttle and
 * handbrake values for a VehicleParent on the same object. GetInput runs every physics step: it
 * resets steering, applies tilt, then keyboard axes, then each touch in order, so later sources
 * overwrite earlier ones. Pressed buttons are dimmed to alphaButtonDown, and the throttle and
 * brake buttons go back to alphaButtonReleased once throttleInput leaves their sign. The values
 * are sent to the vehicle only for a human player before game over.
 */
using UnityEngine;

public class GetMobileInput : MonoBehaviour
{

	public GUITexture throttleButton;
	public GUITexture brakeButton;
	public GUITexture leftButton;
	public GUITexture rightButton;
	public GUITexture handbrakeButton;
	public float alphaButtonDown = 0.2f;
	public float alphaButtonReleased = 0.3f;
	public bool isGameOver;
	public bool isGameStart;
	public float steerInput;
	public float throttleInput;
	public float brakeInput;
	public bool isButtons = true;
	public bool centerSteer;
	public bool human = true;
	public float handBrake;
	/// <summary>
	/// Set in Start and used by GetInput, so a VehicleParent must be on the same object whenever
	/// human is true.
	/// </summary>
	VehicleParent vp;

	void Start ()
	{
		vp = GetComponent<VehicleParent>();
	}

	void FixedUpdate ()
	{
		GetInput ();
	}

	public void GetInput ()
	{
		// Steering starts at zero each step, so it re-centres with no input. throttleInput is not
		// reset and keeps its value until a touch ends on the throttle or brake button, or the
		// keyboard overwrites it.
		steerInput = 0;
		if (!isButtons) {
			
			// Tilt is clamped, so an x reading of 1.3 steers at 1.
			steerInput = Mathf.Clamp (Input.acceleration.x, -1, 1);
		}
		// The handbrake stays at 1 until isGameStart is set.
		handBrake = 1;

		if(isGameStart){
		handBrake = 0;}

		if (Application.platform != RuntimePlatform.Android) {
			if(!isGameOver){
			steerInput = Input.GetAxisRaw ("Horizontal");
			throttleInput = Input.GetAxisRaw ("Accel");
			brakeInput = Input.GetAxisRaw ("Accel");
			}
			else{
				handBrake = 1;}
		}

		// When several touches hit steering buttons, the touch with the higher index sets
		// steerInput last.
		for (int i = 0; i < Input.touchCount; i++) {
			
			Touch t = Input.GetTouch (i);	
			if(!isGameOver){
			if ((t.phase != TouchPhase.Ended) && throttleButton != null && throttleButton.HitTest (t.position)) {
				throttleInput = 1;
				var alphaButton = throttleButton.color;
				alphaButton.a = alphaButtonDown;	
				throttleButton.color = alphaButton;
			
			} else if (t.phase == TouchPhase.Ended && throttleButton != null && throttleButton.HitTest (t.position)) {
				throttleInput = 0;
				
			}

			if ((t.phase != TouchPhase.Ended) && brakeButton != null && brakeButton.HitTest (t.position)) {
				// Braking is stored as a throttle of -1, and that same value is later passed to
				// both SetAccel and SetBrake.
				throttleInput = -1;
				var alphaButton = brakeButton.color;
				alphaButton.a = alphaButtonDown;
				brakeButton.color = alphaButton;
			
			} else if (t.phase == TouchPhase.Ended && brakeButton != null && brakeButton.HitTest (t.position)) {
				throttleInput = 0;
			
			}
			
			if ((t.phase != TouchPhase.Ended) && handbrakeButton != null && handbrakeButton.HitTest (t.position)) {
				handBrake = 1;
				var alphaButton = handbrakeButton.color;
				alphaButton.a = alphaButtonDown;	
				handbrakeButton.color = alphaButton;	
			}
			if (isButtons==true) {
						
				if ((t.phase != TouchPhase.Ended) && leftButton != null && leftButton.HitTest (t.position)) {
					steerInput = -1;
					centerSteer = false;
					var alphaButton = leftButton.color;
					alphaButton.a = alphaButtonDown;
					leftButton.color = alphaButton;
				} else if (t.phase == TouchPhase.Ended && leftButton != null && leftButton.HitTest (t.position)) {
					centerSteer = true;
				}
				if ((t.phase != TouchPhase.Ended) && rightButton != null && rightButton.HitTest (t.position)) {
					steerInput = 1;
					centerSteer = false;
					var alphaButton = rightButton.color;
					alphaButton.a = alphaButtonDown;
					rightButton.color = alphaButton;
				} else if (t.phase == TouchPhase.Ended && rightButton != null && rightButton.HitTest (t.position)) {
					centerSteer = true;
				}
			}
			}
			else{
				handBrake = 1;}
			
		}

		
		// The throttle button is released at or below zero, the brake button at zero or above.
		if (throttleButton != null && throttleInput < Mathf.Epsilon) {
			var alphaButton = throttleButton.color;
			alphaButton.a = alphaButtonReleased;	
			throttleButton.color = alphaButton;
		}
		if (brakeButton != null && throttleInput >= 0) {
			var alphaButton = brakeButton.color;
			alphaButton.a = alphaButtonReleased;	
			brakeButton.color = alphaButton;
		}
		if(human==true && isGameOver==false){
		vp.SetAccel(throttleInput);
		vp.SetSteer(steerInput);
		vp.SetEbrake(handBrake);
		vp.SetBrake(throttleInput);}
	}
	
}
