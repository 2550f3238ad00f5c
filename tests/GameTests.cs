using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Each test starts the game afresh, as a new run of the program would.
	public GameTests()
	{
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

	private static string Inset(string name)
	{
		return GameObject.Find(name).GetComponent<GUITexture>().pixelInset.ToString();
	}

	private static string Zone(string name)
	{
		return GameObject.Find(name).GetComponent<GuiPad>().zone.ToString();
	}

	[Fact]
	public void LaysOutThePhoneControlsOnTheirFinalRectangles()
	{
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
		Assert.Equal("(1106.75, 546.75, 173.25, 173.25)", GameObject.Find("MapButton").GetComponent<GuiButtonRect>().zone.ToString());
		Assert.Equal("(1106.75, 546.75, 173.25, 173.25)", GameObject.Find("MapButton").GetComponent<MapGui>().mapRect.ToString());
		Assert.Contains("Button PauseBT  (0, 0, 75, 75)", GUI.drawn);
		Assert.Contains("Button CamBT cam1 (90, 0, 75, 75)", GUI.drawn);
		Assert.Contains("Button CarIAP9  (855, 0, 120, 80)", GUI.drawn);
		Assert.Equal("RGBA(0.5, 0.5, 0.5, 0.39)", GameObject.Find("SteerPad").GetComponent<GUITexture>().color.ToString());
		Assert.Equal("RGBA(0.5, 0.5, 0.5, 0.5)", GameObject.Find("CenterPad").GetComponent<GUITexture>().color.ToString());
	}
}
