/*
 * Runs once at startup to set up shared game data, defines and texts, then applies display
 * settings and makes sure an app folder exists. Desktop builds switch to the stored fullscreen
 * resolution, and mobile builds drop to the lowest quality level with antialiasing off.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;

public class Initializer : MonoBehaviour
{
	public void Awake( )
	{
		GameData.Instance.initialize();

		// Defines must be initialized before MOBILE and LINUX are read below.
		Defines.initialize();
		Texts.initialize();

		if (!Defines.MOBILE)
		{
			Vector2 kResolution = GameData.Instance.ScreenResolution;
			Vector2 kCurrentResolution = new Vector2(Screen.width, Screen.height);
			if (kCurrentResolution != kResolution)
			{
				Screen.SetResolution((int)kResolution.x, (int)kResolution.y, true);
			}
		}
		else
		{
			QualitySettings.SetQualityLevel(0);
			QualitySettings.antiAliasing = 0;
		}

		string sFileName = string.Empty;

		if (Defines.MOBILE)
		{
			sFileName = Application.persistentDataPath;
		}
		else
		{
			sFileName = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		}

		sFileName += ("/Game Tycoon 2");

		if (!File.Exists(sFileName) && !Defines.LINUX)
		{
			Directory.CreateDirectory(sFileName);
		}
	}
}
