using UnityEngine;

public static class DebugDraw
{
	// outlines an HD rectangle with debug lines (seen in the editor only)
	public static void rectangle(Rect kRect, Color kColor)
	{
		Debug.DrawLine(new Vector3(kRect.xMin, kRect.yMin), new Vector3(kRect.xMax, kRect.yMin), kColor);
		Debug.DrawLine(new Vector3(kRect.xMax, kRect.yMin), new Vector3(kRect.xMax, kRect.yMax), kColor);
		Debug.DrawLine(new Vector3(kRect.xMax, kRect.yMax), new Vector3(kRect.xMin, kRect.yMax), kColor);
		Debug.DrawLine(new Vector3(kRect.xMin, kRect.yMax), new Vector3(kRect.xMin, kRect.yMin), kColor);
	}
}
