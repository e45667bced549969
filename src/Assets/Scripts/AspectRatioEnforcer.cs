using UnityEngine;

// keeps the picture at Defines.WantedAspectRatio: black bars where the screen is wider or higher
public static class AspectRatioEnforcer
{
	// width of the picture in pixels
	public static float screenWidth
	{
		get { return Mathf.Min(Screen.width, Screen.height * Defines.WantedAspectRatio); }
	}

	// height of the picture in pixels
	public static float screenHeight
	{
		get { return Mathf.Min(Screen.height, Screen.width / Defines.WantedAspectRatio); }
	}

	// mouse position inside the picture
	public static Vector2 mousePosition
	{
		get
		{
			return new Vector2(Input.mousePosition.x - (Screen.width - screenWidth) / 2.0f,
				Input.mousePosition.y - (Screen.height - screenHeight) / 2.0f);
		}
	}

	// fits the main camera's viewport to the picture (after a resolution change)
	public static void SetCamera()
	{
		Camera kCamera = Camera.main;
		if (kCamera == null)
			return;

		float fWidth = screenWidth / Screen.width;
		float fHeight = screenHeight / Screen.height;
		kCamera.rect = new Rect((1.0f - fWidth) / 2.0f, (1.0f - fHeight) / 2.0f, fWidth, fHeight);
	}
}
