/*
 * Runs Program.Main with scripted standard input and arguments, then checks the printed lines step
 * by step. Run swaps the console's input and output for in-memory readers and writers before each
 * call, and Main resets the static input state it uses on entry, so tests can run one after
 * another in the same process. Output line i is normally the status line for input line i. Dust
 * lines follow their step's status line, and "open" lines come before it.
 */
using System;
using System.IO;
using Xunit;

// Each job run through the example's start, which joins the scripts as the player does.
public class JobTests
{
	/// <summary>
	/// Returns every printed line in order. Main returns once the reader runs out of lines.
	/// </summary>
	static string[] Run (string input, params string[] args)
	{
		var output = new StringWriter ();
		Console.SetIn (new StringReader (input));
		Console.SetOut (output);
		Program.Main (args);
		return output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void KeyboardDrivesFromStartUntilGameOver ()
	{
		// Step 0 comes before start and expects accel 1, steer -1 and ebrake 1. After start,
		// ebrake drops to 0. After "over", the keys 1 1 step must repeat step 2 exactly.
		var lines = Run ("keys -1 1\nstart\nkeys 0 -1\nover\nkeys 1 1\n");
		Assert.StartsWith ("accel 1 steer -1 ebrake 1 brake 0 ", lines[0]);
		Assert.StartsWith ("accel 1 steer -1 ebrake 0 brake 0 ", lines[1]);
		Assert.StartsWith ("accel 0 steer 0 ebrake 0 brake 1 ", lines[2]);
		Assert.Equal (lines[2], lines[4]);
	}

	[Fact]
	public void TouchButtonsSetInputsAndDim ()
	{
		var lines = Run ("start\ntouch 900 50 Began\ntouch 300 300 Moved\ntouch 900 50 Ended\ntouch 780 50 Stationary\ntouch 780 50 Ended\ntouch 50 50 Began\ntouch 170 50 Began\ntouch 470 50 Began\n", "android");
		Assert.StartsWith ("accel 1 steer 0 ebrake 0 brake 0 alphas 0.2 ", lines[1]);
		Assert.Equal (lines[1], lines[2]);
		Assert.StartsWith ("accel 0 steer 0 ebrake 0 brake 0 alphas 0.3 ", lines[3]);
		Assert.StartsWith ("accel 0 steer 0 ebrake 0 brake 1 alphas 0.3 0.2 ", lines[4]);
		Assert.StartsWith ("accel 0 steer 0 ebrake 0 brake 0 alphas 0.3 0.3 ", lines[5]);
		Assert.StartsWith ("accel 0 steer -1 ebrake 0 ", lines[6]);
		Assert.StartsWith ("accel 0 steer 1 ebrake 0 ", lines[7]);
		Assert.StartsWith ("accel 0 steer 0 ebrake 1 ", lines[8]);
	}

	[Fact]
	public void TiltSteersOnAndroidWithoutButtons ()
	{
		// With the tilt argument, an acceleration x of 0.5 steers 0.5, and -3 is clamped to -1.
		// Without that argument, steering stays 0.
		var lines = Run ("tilt 0.5\ntilt -3\n", "android", "tilt");
		Assert.StartsWith ("accel 0 steer 0.5 ", lines[0]);
		Assert.StartsWith ("accel 0 steer -1 ", lines[1]);
		Assert.StartsWith ("accel 0 steer 0 ", Run ("tilt 0.5\n", "android")[0]);
	}

	[Fact]
	public void CollisionLeavesDustWhereHandleMeIsTouched ()
	{
		// Contacts are w at x 0 and b at x 1, so exactly one dust line is expected, at x 1, after
		// the status line.
		var lines = Run ("hit 4 wb\n");
		Assert.Equal (2, lines.Length);
		Assert.Equal ("dust 1 0 0 emission 80 80 scale 0.02", lines[1]);
	}

	[Fact]
	public void WheelSlipOverOnePointFiveMakesSmoke ()
	{
		// Each step expects its own smoke size: 1.5, then 2, then 0 for slips of exactly 1.5.
		var lines = Run ("slip 3 0.5\nslip 3 4\nslip 1.5 -1.5\n");
		Assert.EndsWith (" smoke 1.5", lines[0]);
		Assert.EndsWith (" smoke 2", lines[1]);
		Assert.EndsWith (" smoke 0", lines[2]);

		// A wheel with no SlipPrefab assigned and no slip.
		var wheel = new UnityEngine.GameObject ();
		// SendMessage invokes by reflection, so an exception in FixedUpdate here would escape and
		// fail the test.
		wheel.AddComponent<wheelSlip> ().CorrespondingCollider = wheel.AddComponent<UnityEngine.WheelCollider> ();
		wheel.SendMessage ("FixedUpdate");
	}

	[Fact]
	public void MenuButtonScaledFrom480x320OpensTheStorePage ()
	{
		// Only the first click opens the page. The second is the same point at half the
		// coordinates and prints only its status line, which makes three lines in all.
		var lines = Run ("click 700 30\nclick 350 15\n");
		Assert.Equal ("open https://play.google.com/store/apps/developer?id=Sample+Studio", lines[0]);
		Assert.Equal (3, lines.Length);
	}
}
