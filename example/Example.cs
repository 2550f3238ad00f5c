// The start: a console program that does the Unity engine's part over its stand-in in stubs/. It
// builds the scene's objects, runs frames, takes taps and typed commands, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
	public static PauseGui pause;
	public static CarPhysics car;
	private static GameObject panel;
	private static CameraMove cam;

	// Arguments: the screen's width, height and dpi. Then one command a line on standard input.
	public static void Main(string[] args)
	{
		float[] screen = args.Length == 3 ? args.Select(float.Parse).ToArray() : new float[] { 1280, 720, 320 };
		Build((int)screen[0], (int)screen[1], screen[2]);
		for (string line; (line = Console.ReadLine()) != null; )
		{
			try
			{
				Console.Write(Command(line));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("unknown command: " + line);
			}
		}
	}

	// Builds the scene's objects under the names that the scripts look up, calls Awake on every
	// component, then Start, then runs the first frame.
	public static void Build(int width, int height, float dpi)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		GameObject.scene.Clear();
		Screen.width = width;
		Screen.height = height;
		Screen.dpi = dpi;
		GameObject gui = Make("GuiControl", null);
		gui.AddComponent<ManageGUI>().myIap = Make("Store", null).AddComponent<Iap>();
		Inspect(gui.AddComponent<ToolBoard>());
		gui.AddComponent<ToolSpeed>();
		Make("ClicButton", null).AddComponent<AudioSource>();
		GameObject controls = Make("AllControls", null);
		Pad<GuiPadVertical>("LeftPad", controls);
		Pad<GuiPadHorizontale>("RightPad", controls);
		Pad<GuiSteerWheel>("SteerPad", controls);
		Pad<GuiButton>("BreakButton", controls);
		Pad<GuiPad>("CenterPad", controls);
		GameObject map = Make("MapButton", controls);
		map.AddComponent<GuiButtonRect>();
		map.AddComponent<MapGui>();
		GameObject dialog = Make("Dialogs", null);
		panel = Make("PausePanel", dialog);
		panel.SetActive(false);
		dialog.AddComponent<ManageDialog>().pausePanel = panel;
		pause = Inspect(Make("PauseBox", dialog).AddComponent<PauseGui>());
		GameObject camera = Make("Main Camera", null);
		cam = camera.AddComponent<CameraMove>();
		camera.AddComponent<Write>();
		Make("Fps", null).AddComponent<ManageQuality>();
		Make("Missions", null).AddComponent<ManageMission>();
		GameObject player = Make("Player", null);
		car = player.AddComponent<CarPhysics>();
		player.AddComponent<PlayerMove>();
		Send("Awake");
		Send("Start");
		Frame();
	}

	// Runs the command, then a frame; returns what it prints.
	public static string Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string output = "";
		switch (word.FirstOrDefault())
		{
			case "tap":
				GUI.tap = (float.Parse(word[1]), float.Parse(word[2]));
				break;
			case "press":
				MethodInfo button = typeof(PauseGui).GetMethod("onClick_" + word[1]);
				if (button == null)
				{
					return "unknown button: " + word[1] + "\n";
				}
				button.Invoke(pause, null);
				break;
			case "slide":
				pause.sliderQuality.value = float.Parse(word[1]);
				pause.onClick_Quality();
				break;
			case "speed":
				car.Speed = float.Parse(word[1]);
				break;
			case "run":
				for (int frames = Mathf.RoundToInt(float.Parse(word[1]) * 30); frames > 1; frames--)
				{
					Frame();
				}
				break;
			case "show":
				output = Show();
				break;
			default:
				return "unknown command: " + line + "\n";
		}
		Frame();
		return output;
	}

	public static string Show()
	{
		List<string> lines = new List<string>();
		foreach (GameObject o in GameObject.scene)
		{
			if (o.activeInHierarchy && o.GetComponent<GUITexture>() is GUITexture t)
			{
				lines.Add($"{o.name} {t.pixelInset} {t.texture?.name} {t.color}");
			}
		}
		lines.AddRange(GUI.drawn);
		if (panel.activeInHierarchy)
		{
			lines.Add($"Pause panel: {pause.textControl.text} | {pause.textQuality.text} | {pause.textRespawn.text}");
		}
		lines.Add($"Step {Config.Step}, timeScale {Time.timeScale}, audio paused {AudioListener.pause}, level asked {Application.loadedLevelName}, quality {QualitySettings.names[QualitySettings.GetQualityLevel()]}");
		lines.Add($"Camera view {cam.angleCam} at {cam.transform.position}");
		lines.Add("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		return string.Join("\n", lines) + "\n";
	}

	// One frame of 1/30 s: Update, LateUpdate, then OnGUI with this frame's tap.
	private static void Frame()
	{
		Time.deltaTime = Time.timeScale / 30.0F;
		Send("Update");
		Send("LateUpdate");
		GUI.drawn.Clear();
		Send("OnGUI");
		GUI.tap = null;
	}

	// Calls the message on each component of the active objects that has it.
	private static void Send(string message)
	{
		foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy).ToList())
		{
			foreach (Component c in o.components)
			{
				c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
			}
		}
	}

	private static GameObject Make(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		return o;
	}

	private static void Pad<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject o = Make(name, parent);
		o.AddComponent<GUITexture>();
		o.AddComponent<T>();
	}

	// What a scene file would assign in the inspector: blank placeholders named after their fields.
	private static T Inspect<T>(T component)
	{
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Texture2D) || field.FieldType.Namespace == "UnityEngine.UI")
			{
				UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				placeholder.name = field.Name;
				field.SetValue(component, placeholder);
			}
		}
		return component;
	}
}
