/*
 * Draws a full-screen styled box and a button that opens a web page, both only while window is 0,
 * with the button placed in a 480 by 320 layout scaled to the real screen.
 */
using UnityEngine;

[System.Serializable]
public class Link : MonoBehaviour {
	public int window = 0;
	public GUIStyle link;
	public GUIStyle style;
	public GUISkin skin;
	public virtual void OnGUI ()
	{
		GUI.skin = skin;
		if (window == 0) GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, style);
		if (window == 0)
		{
			AutoResize (480, 320);
			if (GUI.Button (new Rect (300, 3, 115, 29), string.Empty, link)) Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}
	}
	public static void  AutoResize ( int screenWidth  ,   int screenHeight  )
	{
		// For example, a 960 by 640 screen gives a ratio of 2 by 2, so the button's x of 300 lands
		// at 600.
		var resizeRatio = new Vector2 (Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
	}
	public virtual void  Main ()
	{
	}
}
