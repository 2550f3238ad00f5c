/*
 * xUnit tests that drive the game through Example's host. Each test builds a fresh scene with
 * Example.Build, feeds taps, button presses and slider values through Example.Command, and checks
 * rectangles, GUI.drawn lines, Config fields and PlayerPrefs. Command runs one frame after its
 * input, and a tap only counts in that frame's OnGUI. A test that needs the screen as drawn after
 * a tap's effect therefore sends "run 0": its loop runs no frames, then Command adds exactly one.
 * The constructor resets the static state that Build leaves alone.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Each test starts the game afresh, as a new run of the program would.
	public GameTests()
	{
		// Build clears the scene but none of these statics. Config's fields read PlayerPrefs only
		// once per process, so PadMode and Quality are set here by hand. A new GUISkin drops any
		// style values that an earlier test left.
		PlayerPrefs.values.Clear();
		Time.timeScale = 1.0F;
		AudioListener.pause = false;
		Application.loadedLevelName = null;
		QualitySettings.SetQualityLevel(1);
		Store.answerPaid = false;
		Config.guiskin = new GUISkin();
		Config.Step = 1;
		Config.MissionStep = 0;
		Config.PadMode = 1;
		Config.Quality = 0;
		Config.leftHand = false;
		Config.muteAll = false;
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so this throws for a pad that the control mode
	/// hides.
	/// </summary>
	private static string Inset(string name)
	{
		return GameObject.Find(name).GetComponent<GUITexture>().pixelInset.ToString();
	}

	/// <summary>
	/// GetComponent&lt;GuiPad&gt; matches each subclass, so one helper reads the zone of every pad
	/// kind.
	/// </summary>
	private static string Zone(string name)
	{
		return GameObject.Find(name).GetComponent<GuiPad>().zone.ToString();
	}

	/// <summary>
	/// Looked up anew on each use, because every Build makes new objects.
	/// </summary>
	private static ManageGUI Gui
	{
		get { return GameObject.Find("GuiControl").GetComponent<ManageGUI>(); }
	}

	private static ToolBoard Board
	{
		get { return GameObject.Find("GuiControl").GetComponent<ToolBoard>(); }
	}

	private static CameraMove Camera
	{
		get { return GameObject.Find("Main Camera").GetComponent<CameraMove>(); }
	}

	/// <summary>
	/// Paused means Step 3, time stopped, sound paused, the controls hidden and the pause panel
	/// shown.
	/// </summary>
	private static void AssertPaused(bool paused)
	{
		Assert.Equal(paused ? 3 : 1, Config.Step);
		Assert.Equal(paused ? 0.0F : 1.0F, Time.timeScale);
		Assert.Equal(paused, AudioListener.pause);
		Assert.Equal(paused, GameObject.Find("AllControls") == null);
		Assert.Equal(paused, GameObject.Find("PausePanel") != null);
		// Write's label at 1280x720: 640 - 100 = 540 and 360 - 25 = 335. Font size 0 is what a
		// fresh GUIStyle holds.
		Assert.Equal(paused, GUI.drawn.Contains("Label PauseLabel 0 \"Pause\" (540, 335, 200, 50)"));
	}

	[Fact]
	public void LaysOutThePhoneControlsOnTheirFinalRectangles()
	{
		// 1280x720 at 320 dpi gives a diagonal of about 1468.6 px, or 4.59 inches: neither Mini
		// (under 4) nor either tablet size.
		Example.Build(1280, 720, 320);
		Assert.Equal("(50, 40, 115.5, 316.8)", Inset("LeftPad"));
		Assert.Equal("(893.5, 50, 346.5, 115.5)", Inset("RightPad"));
		Assert.Equal("(967.75, 40, 272.25, 272.25)", Inset("SteerPad"));
		Assert.Equal("(205.5, 40, 120, 120)", Inset("BreakButton"));
		Assert.Equal("(332.25, 252, 615.5, 360)", Inset("CenterPad"));
		foreach (string pad in new[] { "LeftPad", "RightPad", "SteerPad", "BreakButton", "CenterPad" })
		{
			Assert.Equal(Inset(pad), Zone(pad));
		}
		// 1106.75 + 173.25 = 1280 and 546.75 + 173.25 = 720, so the map rectangle ends at x 1280
		// and y 720.
		Assert.Equal("(1106.75, 546.75, 173.25, 173.25)", GameObject.Find("MapButton").GetComponent<GuiButtonRect>().zone.ToString());
		Assert.Equal("(1106.75, 546.75, 173.25, 173.25)", GameObject.Find("MapButton").GetComponent<MapGui>().mapRect.ToString());
		// The double space is the null background name of the PauseBT style.
		Assert.Contains("Button PauseBT  (0, 0, 75, 75)", GUI.drawn);
		Assert.Contains("Button CamBT cam1 (90, 0, 75, 75)", GUI.drawn);
		Assert.Contains("Button CarIAP9  (855, 0, 120, 80)", GUI.drawn);
		// SteerPad's alpha differs from the 0.5 that a GUITexture starts with; CenterPad keeps
		// that 0.5.
		Assert.Equal("RGBA(0.5, 0.5, 0.5, 0.39)", GameObject.Find("SteerPad").GetComponent<GUITexture>().color.ToString());
		Assert.Equal("RGBA(0.5, 0.5, 0.5, 0.5)", GameObject.Find("CenterPad").GetComponent<GUITexture>().color.ToString());
	}

	/// <summary>
	/// The diagonals are 2560 / 264 = 9.7 in (Tablette), 1509.4 / 213 = 7.1 in (MiniTablette) and
	/// 933 / 320 = 2.9 in (Mini). The last row is the phone mirrored: each x becomes 1280 minus x
	/// minus width, e.g. LeftPad 1280 - 50 - 115.5 = 1114.5.
	/// </summary>
	[Theory]
	[InlineData(2048, 1536, 264, false, "(80, 64, 180.29, 494.52)", "(1443.12, 80, 540.88, 180.29)", "(1559.02, 64, 424.98, 424.98)", "(324.29, 64, 192, 192)")]
	[InlineData(1280, 800, 213, false, "(44.55, 35.64, 99.79, 273.71)", "(944.99, 44.55, 299.37, 99.79)", "(1009.14, 35.64, 235.22, 235.22)", "(179.98, 35.64, 106.92, 106.92)")]
	[InlineData(800, 480, 320, false, "(21.88, 15.63, 74.38, 204)", "(561.25, 21.88, 223.13, 74.38)", "(609.06, 15.63, 175.31, 175.31)", "(111.88, 15.63, 75, 75)")]
	[InlineData(1280, 720, 320, true, "(1114.5, 40, 115.5, 316.8)", "(40, 50, 346.5, 115.5)", "(40, 40, 272.25, 272.25)", "(954.5, 40, 120, 120)")]
	public void CapsTabletsSizesMinisAndMirrorsForTheLeftHand(int width, int height, float dpi, bool leftHand, string left, string right, string steer, string brake)
	{
		Config.leftHand = leftHand;
		Example.Build(width, height, dpi);
		Assert.Equal(left, Inset("LeftPad"));
		Assert.Equal(right, Inset("RightPad"));
		Assert.Equal(steer, Inset("SteerPad"));
		Assert.Equal(brake, Inset("BreakButton"));
	}

	[Fact]
	public void BrakeImageIsOffAtStartAndFollowsTheBrake()
	{
		Example.Build(1280, 720, 320);
		Assert.Equal("break0", Gui.guiBreak.texture.name);
		// The brake image is expected to follow each flag passed in.
		Gui.RefreshBreakTexture(true);
		Assert.Equal("break1", Gui.guiBreak.texture.name);
		Gui.RefreshBreakTexture(false);
		Assert.Equal("break0", Gui.guiBreak.texture.name);
	}

	[Fact]
	public void PauseButtonPausesAndResumeOrTheButtonAgainGoesBack()
	{
		Example.Build(1280, 720, 320);
		// The point (10, 10) falls inside PauseBT at (0, 0, 75, 75).
		Example.Command("tap 10 10");
		Example.Command("run 0");
		AssertPaused(true);
		Assert.Contains("Button PauseBT  (0, 0, 75, 75)", GUI.drawn);
		Assert.Contains("Button CarIAP4  (187.5, 0, 120, 80)", GUI.drawn);
		Assert.DoesNotContain(GUI.drawn, line => line.StartsWith("Button CamBT"));
		// While paused, CamBT is not drawn and CarIAP4 starts at 187.5, so x 100 hits no button.
		Example.Command("tap 100 10");
		Assert.Equal(0, Camera.angleCam);
		// Calls PauseGui.onClick_Resume by reflection.
		Example.Command("press Resume");
		AssertPaused(false);
		// PauseBT stays drawn while paused, so the first of these taps pauses and the second
		// resumes.
		Example.Command("tap 10 10");
		Example.Command("tap 10 10");
		AssertPaused(false);
	}

	[Fact]
	public void PauseFollowsTheSteps()
	{
		Example.Build(1280, 720, 320);
		foreach (int step in new[] { 2, 6 })
		{
			// Steps 2 and 6 are expected only to pause the sound, leaving Step and timeScale as
			// they were.
			Config.Step = step;
			AudioListener.pause = false;
			Example.pause.askForPause();
			Assert.Equal(step, Config.Step);
			Assert.True(AudioListener.pause);
			Assert.Equal(1.0F, Time.timeScale);
		}
		AudioListener.pause = false;
		// Steps 8 to 10 are expected to change neither Step nor the sound.
		foreach (int step in new[] { 8, 9, 10 })
		{
			Config.Step = step;
			Example.pause.askForPause();
			Assert.Equal(step, Config.Step);
			Assert.False(AudioListener.pause);
		}
		// From step 7, one call pauses to 3; the next is expected to give 0.
		Config.Step = 7;
		Example.pause.askForPause();
		Assert.Equal(3, Config.Step);
		Example.pause.askForPause();
		Assert.Equal(0, Config.Step);
		// With muteAll set, the sound stays paused after two more calls.
		Config.muteAll = true;
		Example.pause.askForPause();
		Example.pause.askForPause();
		Assert.True(AudioListener.pause);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CarButtonUnlocksTheCarOnlyWhenPaid(bool paid)
	{
		Example.Build(1280, 720, 320);
		Store.answerPaid = paid;
		// The x 860 lies in CarIAP9 at (855, 0, 120, 80). Store.answerPaid decides whether
		// Iap.Launch saves car9 as 1.
		Example.Command("tap 860 10");
		// GetInt defaults to 0, so an unpaid tap must leave car9 unset or at 0.
		Assert.Equal(paid ? 1 : 0, PlayerPrefs.GetInt("car9"));
		Assert.Equal(0, PlayerPrefs.GetInt("car4"));
	}

	[Fact]
	public void CameraButtonCyclesTheViewsWithTheirImages()
	{
		Example.Build(1280, 720, 320);
		Example.Command("tap 100 10");
		// The tap's own frame ran LateUpdate before OnGUI handled the tap. One more frame is
		// needed to move the camera and redraw the button.
		Example.Command("run 0");
		Assert.Equal(1, Camera.angleCam);
		// The player at (0, 0, 0) plus views[1], which is (0, 8, -12).
		Assert.Equal("(0, 8, -12)", Camera.transform.position.ToString());
		Assert.Contains("Button CamBT cam2 (90, 0, 75, 75)", GUI.drawn);
		// The click plays once for the one tap.
		Assert.Equal(1, GameObject.Find("ClicButton").audio.timesPlayed);
		Example.Command("tap 100 10");
		Assert.Equal(2, Camera.angleCam);
		// A third tap wraps from view 2 back to 0.
		Example.Command("tap 100 10");
		Example.Command("run 0");
		Assert.Equal(0, Camera.angleCam);
		Assert.Contains("Button CamBT cam1 (90, 0, 75, 75)", GUI.drawn);
	}

	[Fact]
	public void PauseMenuShowsTheSavedModeQualityAndRespawn()
	{
		// Set before Build, as if saved by an earlier run.
		Config.PadMode = 2;
		Config.Quality = 1;
		Example.Build(1280, 720, 320);
		Example.Command("tap 10 10");
		Assert.Contains("Pause panel: Control : Wheel | Quality : High | Respawn", Example.Show());
		// High quality is expected to put the slider at its top, 1.
		Assert.Equal(1.0F, Example.pause.sliderQuality.value);
		Assert.Equal("ctrlWheel1", Example.pause.imgCtrlWheel.sprite.name);
	}

	[Fact]
	public void EachControlModeShowsItsPadsAndIsSaved()
	{
		Example.Build(1280, 720, 320);
		// Each press calls onClick_ plus the word. A hidden pad is not found, because Find needs
		// it active.
		Example.Command("press ControlButton");
		Assert.Null(GameObject.Find("SteerPad"));
		Assert.NotNull(GameObject.Find("RightPad"));
		Assert.Equal(1, PlayerPrefs.GetInt("pad"));
		Example.Command("press ControlWheel");
		Assert.NotNull(GameObject.Find("SteerPad"));
		Assert.Null(GameObject.Find("RightPad"));
		Assert.Equal(2, PlayerPrefs.GetInt("pad"));
		Example.Command("press ControlGyro");
		Assert.Null(GameObject.Find("SteerPad"));
		Assert.Null(GameObject.Find("RightPad"));
		Assert.NotNull(GameObject.Find("LeftPad"));
		// The default of 9 keeps a missing key from passing for the saved 0.
		Assert.Equal(0, PlayerPrefs.GetInt("pad", 9));
		Assert.Equal("Control : Gyro", Example.pause.textControl.text);
	}

	/// <summary>
	/// The values sit just either side of 1/3 and 2/3. The saved quality runs -1, 0, 1, as Config
	/// describes.
	/// </summary>
	[Theory]
	[InlineData("0.333", -1, "Low")]
	[InlineData("0.334", 0, "Normal")]
	[InlineData("0.666", 0, "Normal")]
	[InlineData("0.667", 1, "High")]
	public void QualitySliderThirdsGiveLowNormalHigh(string value, int quality, string level)
	{
		Example.Build(1280, 720, 320);
		Example.Command("slide " + value);
		Assert.Equal(level, QualitySettings.names[QualitySettings.GetQualityLevel()]);
		// The default of 9 keeps a missing key from passing for 0.
		Assert.Equal(quality, PlayerPrefs.GetInt("quality", 9));
		Assert.Equal("Quality : " + level, Example.pause.textQuality.text);
	}

	[Fact]
	public void RetryRespawnsThePlayer()
	{
		Example.Build(1280, 720, 320);
		// The car is moved and sped up, so that the respawn shows in both fields.
		Example.car.Speed = 80.0F;
		Example.car.transform.position = new Vector3(10.0F, 0.0F, 10.0F);
		Example.Command("tap 10 10");
		Example.Command("press Retry");
		AssertPaused(false);
		Assert.Equal(0.0F, Example.car.Speed);
		// (0, 0, 0) is where ManageMission.Awake found the player during Build.
		Assert.Equal("(0, 0, 0)", Example.car.transform.position.ToString());
	}

	[Theory]
	[InlineData("Garage", "Garage")]
	[InlineData("Home", "Menu")]
	public void LeavesForTheGarageOrHomeWithTimeAndSoundRunning(string button, string level)
	{
		Example.Build(1280, 720, 320);
		Example.Command("tap 10 10");
		// Leaving from the paused menu must still restore time and sound.
		Example.Command("press " + button);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(1.0F, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void DashboardBurnsFuelAndCountsDistanceWhileDriving()
	{
		// A stored distance of 5 km before Build. "run 2" is 60 frames: 59 in the loop and one
		// after, each 1/30 s at timeScale 1.
		PlayerPrefs.SetFloat("distancekm", 5.0F);
		Example.Build(1280, 720, 320);
		Example.car.Speed = 100.0F;
		Example.Command("run 2");
		Assert.Equal(0.95F, Board.FillFuelCL, 3);
		Assert.Equal(5.6F, Config.DistanceKM, 3);
		Assert.Contains("Label GameLabelSpeed 25 \"100 km/h\" (42.75, 72.5, 120, 28.13)", GUI.drawn);
		Assert.Contains("Texture JaugeFill (32.63, 105.63, 99.93, 28.13)", GUI.drawn);
		Assert.Contains("Label GameLabelDist 16 \"5.6 km\" (42.75, 138.75, 120, 28.13)", GUI.drawn);
	}

	[Fact]
	public void DashboardRefillsAnEmptyTankAndRespawns()
	{
		Example.Build(1280, 720, 320);
		// A nearly empty tank. "run 0.1" rounds to 3 frames: two in the loop and one after.
		Board.FillFuelCL = 0.001F;
		Example.car.Speed = 100.0F;
		Example.car.transform.position = new Vector3(10.0F, 0.0F, 10.0F);
		Example.Command("run 0.1");
		Assert.Equal(1.0F, Board.FillFuelCL);
		Assert.Equal(1.0F, PlayerPrefs.GetFloat("fuel"));
		Assert.Equal(0.0F, Example.car.Speed);
		Assert.Equal("(0, 0, 0)", Example.car.transform.position.ToString());
	}

	[Fact]
	public void AStoredEmptyTankStartsFullAndDuringAMissionOnlySpeedShowsAndRetryAborts()
	{
		// A running mission and a stored empty tank, both in place before Build.
		Config.MissionStep = 2;
		PlayerPrefs.SetFloat("fuel", 0.0F);
		Example.Build(1280, 720, 320);
		Assert.Equal(1.0F, PlayerPrefs.GetFloat("fuel"));
		Example.car.Speed = 100.0F;
		Example.Command("run 1");
		Assert.Equal(1.0F, Board.FillFuelCL);
		Assert.Equal(0.0F, Config.DistanceKM);
		Assert.Contains("Texture SpeedTxt (0, 72.5, 144, 28.13)", GUI.drawn);
		// While a mission runs, neither the fuel gauge nor the distance is drawn.
		Assert.DoesNotContain(GUI.drawn, line => line.Contains("Jauge") || line.Contains("Dist"));
		Example.Command("tap 10 10");
		Assert.Equal("Abort Mission", Example.pause.textRespawn.text);
		// Here Retry only ends the mission: MissionStep goes to 0 and the speed of 100 stays.
		Example.Command("press Retry");
		Assert.Equal(0, Config.MissionStep);
		Assert.Equal(100.0F, Example.car.Speed);
	}

	[Fact]
	public void SpeedReadoutSitsAtTheBottomCentre()
	{
		Example.Build(1280, 720, 320);
		Example.car.Speed = 100.0F;
		Example.Command("run 0");
		// 515 + 250 / 2 = 640, the middle of 1280.
		Assert.Contains("Label GameLabelSpeed 25 \"100.0\" (515, 687.5, 250, 25)", GUI.drawn);
	}
}
