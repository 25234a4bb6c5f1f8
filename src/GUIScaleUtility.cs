using UnityEngine;

/// <summary>
/// Turns rects given in percent of the screen into pixels, and tells when the screen size changes.
/// </summary>
public static class GUIScaleUtility {
	
	private static int lastWidth, lastHeight;
	
	/// <summary>
	/// True on the GUI pass where the screen size differs from the previous pass.
	/// </summary>
	public static bool ScreenChanged { get; private set; }
	
	public static void Update() {
		ScreenChanged = (Screen.width != lastWidth || Screen.height != lastHeight);
		lastWidth = Screen.width;
		lastHeight = Screen.height;
	}
	
	public static Rect GetRectFromPercentage(Rect rect) {
		return new Rect(rect.x*Screen.width/100f, rect.y*Screen.height/100f,
			rect.width*Screen.width/100f, rect.height*Screen.height/100f);
	}
	
	/// <summary>
	/// The mouse in GUI coordinates (origin top-left); Input.mousePosition has its origin bottom-left.
	/// </summary>
	public static Vector2 GetMousePosition() {
		return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}
}
