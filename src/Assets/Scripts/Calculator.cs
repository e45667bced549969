using UnityEngine;

public static class Calculator
{
	// maps fValue from [fFromLow, fFromHigh] onto [fToLow, fToHigh]
	public static float Map(float fValue, float fFromLow, float fFromHigh, float fToLow, float fToHigh)
	{
		return fToLow + (fValue - fFromLow) * (fToHigh - fToLow) / (fFromHigh - fFromLow);
	}

	// a rectangle given in HD (1920 x 1080) to the screen area the camera shows
	public static Rect HdRectToScreenRect(Rect kHdRect)
	{
		float fX = AspectRatioEnforcer.screenWidth / 1920.0f;
		float fY = AspectRatioEnforcer.screenHeight / 1080.0f;
		return new Rect(kHdRect.x * fX, kHdRect.y * fY, kHdRect.width * fX, kHdRect.height * fY);
	}

	// a screen position to HD (1920 x 1080)
	public static Vector2 ScreenToHd(Vector2 kPosition)
	{
		return new Vector2(kPosition.x * 1920.0f / AspectRatioEnforcer.screenWidth, kPosition.y * 1080.0f / AspectRatioEnforcer.screenHeight);
	}
}
