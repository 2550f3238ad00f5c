using UnityEngine;

public static class Config
{
	// Screen ratios against the 1024x768 screen that the layout was drawn for.
	public static float WidthRatio
	{
		get { return Screen.width / 1024.0F; }
	}

	public static float HeightRatio
	{
		get { return Screen.height / 768.0F; }
	}

	public static float screenDPI
	{
		get { return Screen.dpi; }
	}

	// The device class from the screen's diagonal in inches.
	private static float Inches
	{
		get { return Mathf.Sqrt(Screen.width*Screen.width + Screen.height*Screen.height) / Screen.dpi; }
	}

	public static bool Tablette
	{
		get { return Inches >= 9.0F; }
	}

	public static bool MiniTablette
	{
		get { return Inches >= 6.5F && Inches < 9.0F; }
	}

	public static bool Mini
	{
		get { return Inches < 4.0F; }
	}

	public static bool leftHand = false;
	public static GUISkin guiskin = new GUISkin();

	// 1 is driving, 3 paused.
	public static int Step = 1;
	public static int LastStep;

	// The saved control mode (0 gyro, 1 buttons, 2 wheel) and quality (-1 low, 0 normal, 1 high).
	public static int PadMode = PlayerPrefs.GetInt("pad", 1);
	public static int Quality = PlayerPrefs.GetInt("quality", 0);

	// 0 while no mission runs.
	public static int MissionStep = 0;

	public static bool showGUI = true;
	public static bool muteAll = false;
	public static float DistanceKM;
	public static float MaxSpeed;

	// CarPhysics.Speed is already in km/h.
	public static float SpeedAdjust = 1.0F;
}
