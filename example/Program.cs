// The start: plays the Unity player's part. It builds the scene once, sends Start, then takes one
// physics step for each line of standard input and prints what the scripts did (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		// Invariant culture makes float.Parse and the printed floats use a dot, whatever the
		// machine's locale. Tests compare exact text such as "0.2".
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.platform = args.Contains ("android") ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		// Touch buttons and click coordinates are in this 960 by 640 pixel space.
		Screen.width = 960;
		Screen.height = 640;
		// Input is static, so values left over from an earlier call of Main would otherwise carry
		// into this run.
		Input.axes.Clear ();
		Input.acceleration = Vector3.zero;

		var car = new GameObject ();
		var vp = car.AddComponent<VehicleParent> ();
		var input = car.AddComponent<GetMobileInput> ();
		input.isButtons = !args.Contains ("tilt");
		// Buttons sit along the bottom edge, each 120 wide. For example, x 900 falls in the
		// throttle button (840 to 960) and x 780 in the brake button (720 to 840).
		input.leftButton = Button (0);
		input.rightButton = Button (120);
		input.handbrakeButton = Button (420);
		input.brakeButton = Button (720);
		input.throttleButton = Button (840);
		var body = car.AddComponent<Collider> ();
		var collide = car.AddComponent<JCollide> ();
		collide.handleMe = body;
		// Instantiate clones each component of the prefab, so every dust copy carries its own
		// emitter, which the loop below reads.
		collide.prefab = new GameObject ();
		collide.prefab.AddComponent<ParticleEmitter> ();
		var wheel = new GameObject ();
		var wheelCollider = wheel.AddComponent<WheelCollider> ();
		var slip = wheel.AddComponent<wheelSlip> ();
		slip.CorrespondingCollider = wheelCollider;
		slip.SlipPrefab = new GameObject ();
		// Smoke is the prefab's own emitter, not a copy, and its maxSize is printed on each step.
		var smoke = slip.SlipPrefab.AddComponent<ParticleEmitter> ();
		var menu = new GameObject ();
		menu.AddComponent<Link> ();
		// Start goes out once, after every field above is assigned: first to the car, then to the
		// wheel. The menu gets none.
		car.SendMessage ("Start");
		wheel.SendMessage ("Start");

		string line;
		while ((line = Console.ReadLine ()) != null) {
			var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Touches and the click last a single step. Axes, acceleration and the start and over
			// flags persist until another line changes them.
			Input.touches.Clear ();
			GUI.click = null;
			Collision hit = null;
			switch (w[0]) {
			case "keys": Input.axes["Horizontal"] = float.Parse (w[1]); Input.axes["Accel"] = float.Parse (w[2]); break;
			case "tilt": Input.acceleration = new Vector3 (float.Parse (w[1]), 0, 0); break;
			case "touch": Input.touches.Add (new Touch { position = new Vector2 (float.Parse (w[1]), float.Parse (w[2])), phase = Enum.Parse<TouchPhase> (w[3]) }); break;
			case "start": input.isGameStart = true; break;
			case "over": input.isGameOver = true; break;
			case "slip": wheelCollider.groundHit = new WheelHit { sidewaysSlip = float.Parse (w[1]), forwardSlip = float.Parse (w[2]) }; break;
			case "click": GUI.click = new Vector2 (float.Parse (w[1]), float.Parse (w[2])); break;
			case "hit":
				// One contact a letter: b on the body (handleMe), w on the wheel.
				var contacts = w[2].Select ((c, i) => new ContactPoint { point = new Vector3 (i, 0, 0), thisCollider = c == 'b' ? body : wheelCollider });
				// For example, "hit 4 wb" gives a wheel contact at x 0 and a body contact at x 1,
				// with relative velocity 4 along x.
				hit = new Collision { contacts = contacts.ToArray (), relativeVelocity = new Vector3 (float.Parse (w[1]), 0, 0) };
				break;
			}
			// Each step runs FixedUpdate on the car and then the wheel, then the collision, then
			// the GUI pass.
			car.SendMessage ("FixedUpdate");
			wheel.SendMessage ("FixedUpdate");
			if (hit != null) car.SendMessage ("OnCollisionEnter", hit);
			// GUI.matrix is static. Resetting it here stops a matrix set during one frame's OnGUI
			// from carrying into the next frame.
			GUI.matrix = Matrix4x4.identity;
			menu.SendMessage ("OnGUI");
			Console.WriteLine ($"accel {vp.accelInput} steer {vp.steerInput} ebrake {vp.ebrakeInput} brake {vp.brakeInput} alphas {input.throttleButton.color.a} {input.brakeButton.color.a} smoke {smoke.maxSize}");
			foreach (var dust in UnityEngine.Object.instantiated) {
				var pe = dust.GetComponent<ParticleEmitter> ();
				Console.WriteLine ($"dust {dust.position.x} {dust.position.y} {dust.position.z} emission {pe.minEmission} {pe.maxEmission} scale {pe.emitterVelocityScale}");
			}
			// Clearing the list means each dust object is printed only in the step that made it.
			UnityEngine.Object.instantiated.Clear ();
		}
	}

	// A touch button 120 pixels square on the screen's bottom edge.
	static GUITexture Button (float x)
	{
		// Contains includes the left and bottom edges but not the right and top, so x 120 belongs
		// to the right button, not the left.
		return new GUITexture { pixelInset = new Rect (x, 0, 120, 120) };
	}
}
