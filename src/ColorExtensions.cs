using UnityEngine;

public static class ColorExtensions {
	
	/// <summary>
	/// The same colour with its alpha replaced.
	/// </summary>
	public static Color ReplaceA(this Color color, float alpha) {
		color.a = alpha;
		return color;
	}
}
