/*
 * Runs the pause dialog. askForPause switches between gameplay and Step 3, saving the previous
 * step, freezing Time.timeScale, pausing audio and hiding AllControls, and it restores all of
 * these on the second call. On pausing, InitPauseDiag syncs the control, quality and respawn
 * widgets from Config. The control and quality handlers write Config and PlayerPrefs immediately,
 * and the control handlers also show or hide ManageGUI's steering and right pads, which must
 * already have been found by ManageGUI.Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGui : MonoBehaviour 
{
	private GameObject allControl;
	private Write myWrite;
	private ManageGUI myGui;
	private ManageQuality myQuality;

	public Text textQuality;
	public Text textControl;
	public Text textRespawn;
	
	public Image imgCtrlButton;
	public Image imgCtrlWheel;
	public Image imgCtrlGyro;
	
	public Sprite ctrlButton1;
	public Sprite ctrlButton2;
	public Sprite ctrlWheel1;
	public Sprite ctrlWheel2;
	public Sprite ctrlGyro1;
	public Sprite ctrlGyro2;

	public Slider sliderQuality;
	
	private ManageMission myMissions;
	
	void Awake () 
	{
		allControl = GameObject.Find("AllControls");
		myQuality = (ManageQuality) GameObject.Find("Fps").GetComponent(typeof(ManageQuality));
		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));
		myGui = (ManageGUI) GameObject.Find ("GuiControl").GetComponent (typeof(ManageGUI));

		myMissions  = GameObject.Find("Missions").GetComponent<ManageMission>();
	}
	
	void InitPauseDiag()
	{
		// PadMode 0 is gyro, 1 is buttons and 2 is wheel. Reusing the click handlers also re-saves
		// the pref and re-toggles the pads. Any other value leaves the control widgets unchanged.
		if(Config.PadMode == 0)
		{
			onClick_ControlGyro();
		}
		
		if(Config.PadMode == 1)
		{
			onClick_ControlButton();
		}
		
		if(Config.PadMode == 2)
		{
			onClick_ControlWheel();
		}
		
		// Quality values -1, 0 and 1 map to slider positions 0, 0.5 and 1. These sit inside the
		// thirds that onClick_Quality uses, so reopening the dialog does not change the setting.
		if(Config.Quality == -1)
		{
			sliderQuality.value=0.0f;
			textQuality.text = "Quality : Low";
		}
		
		if(Config.Quality == 0)
		{
			sliderQuality.value=0.5f;
			textQuality.text = "Quality : Normal";
		}
		
		if(Config.Quality == 1)
		{
			sliderQuality.value=1.0f;
			textQuality.text = "Quality : High";
		}
		
		if(Config.MissionStep != 0)
		{
			textRespawn.text = "Abort Mission";
		}
		else
		{
			textRespawn.text = "Respawn";
		}
	}
	
	public void onClick_ControlButton()
	{
		imgCtrlButton.sprite = ctrlButton1;
		imgCtrlWheel.sprite = ctrlWheel2;
		imgCtrlGyro.sprite = ctrlGyro2;
		
		textControl.text = "Control : Buttons";
		
		Config.PadMode = 1;
		
		// Button mode shows the right pad and hides the wheel, wheel mode does the opposite, and
		// gyro mode hides both. The left pad is never touched here.
		myGui.guiSteerPad.gameObject.SetActive(false);
		myGui.guiRightPad.gameObject.SetActive(true);
				
		PlayerPrefs.SetInt("pad",Config.PadMode);
		PlayerPrefs.Save();
	}
	
	public void onClick_ControlWheel()
	{
		imgCtrlButton.sprite = ctrlButton2;
		imgCtrlWheel.sprite = ctrlWheel1;
		imgCtrlGyro.sprite = ctrlGyro2;
		
		textControl.text = "Control : Wheel";
		
		Config.PadMode = 2;
		
		myGui.guiSteerPad.gameObject.SetActive(true);
		myGui.guiRightPad.gameObject.SetActive(false);
		
		PlayerPrefs.SetInt("pad",Config.PadMode);
		PlayerPrefs.Save();
	}
	
	public void onClick_ControlGyro()
	{
		imgCtrlButton.sprite = ctrlButton2;
		imgCtrlWheel.sprite = ctrlWheel2;
		imgCtrlGyro.sprite = ctrlGyro1;
		
		textControl.text = "Control : Gyro";
		
		Config.PadMode = 0;
		
		myGui.guiSteerPad.gameObject.SetActive(false);
		myGui.guiRightPad.gameObject.SetActive(false);
		
		PlayerPrefs.SetInt("pad",Config.PadMode);
		PlayerPrefs.Save();
	}
	
	public void onClick_Resume()
	{
		askForPause();
	}
	
	public void onClick_Retry()
	{
		// The game resumes first, so the step and timeScale are restored before the mission is
		// aborted.
		askForPause();
		myMissions.onClickAbortMission();	
	}
	
	public void onClick_Garage()
	{
		// Time.timeScale and AudioListener.pause are not reset when a scene loads, so they must go
		// back before leaving, or the next scene would stay frozen and silent. Audio stays paused
		// when the player has muted everything.
		Time.timeScale=1.0F;	
		AudioListener.pause=Config.muteAll;
		Application.LoadLevel("Garage");
	}
	
	public void onClick_Home()
	{
		Time.timeScale=1.0F;
		AudioListener.pause=Config.muteAll;
		
		Application.LoadLevel("Menu");
	}
	
	public void onClick_Quality()
	{
		// The slider is split into thirds. For example, 0.3 gives Low, 0.5 gives Normal and 0.7
		// gives High. Exactly 1/3 or 2/3 fall into Normal.
		float newQuality = sliderQuality.value;
		
		if(newQuality < 1.0F/3.0F)
		{
			Config.Quality = -1;
			myQuality.SetQuality(0.0F);
			PlayerPrefs.SetInt("quality", Config.Quality);
			PlayerPrefs.Save();
			textQuality.text = "Quality : Low";
		}
		else if(newQuality > 2.0F/3.0F)
		{
			Config.Quality = 1;
			myQuality.SetQuality(1.0F);
			PlayerPrefs.SetInt("quality", Config.Quality);
			PlayerPrefs.Save();
			textQuality.text = "Quality : High";
		}
		else
		{
			Config.Quality = 0;
			myQuality.SetQuality(0.5F);
			PlayerPrefs.SetInt("quality", Config.Quality);
			PlayerPrefs.Save();
			textQuality.text = "Quality : Normal";
		}
	}
	
	public void askForPause() 
	{	
		// In steps 2 and 6 the call only pauses audio, and in steps 8–10 it does nothing.
		if(Config.Step == 2 || Config.Step == 6)
		{
			AudioListener.pause=true;	
			return;
		}
		if (Config.Step == 8 || Config.Step == 9 || Config.Step == 10)
		{
			return;
		}
		
		if(Config.Step != 3)
		{
			// LastStep lets the resume branch return to the step that was interrupted.
			Config.LastStep=Config.Step;
			Config.Step=3;
			allControl.SetActive(false);
			Config.showGUI = false;
			myWrite.ecrirePause();
			
			Time.timeScale=0.0F;
			AudioListener.pause=true;			
			
			InitPauseDiag();
			
			GetComponentInParent<ManageDialog>().showPause(true);
			
		}
		else
		{
			allControl.SetActive(true);
			Config.showGUI = true;
			Time.timeScale=1.0F;
			
			// Audio stays paused on resume if the player has muted everything.
			if(!Config.muteAll)
			{
				AudioListener.pause=false;	
			}
			
			Config.Step= Config.LastStep;
			
			// An interrupted step 7 resumes as step 0 instead.
			if(Config.Step == 7)
			{
				Config.Step = 0;	
			}
			
			myWrite.clearPause();

			GetComponentInParent<ManageDialog>().showPause(false);
		}
	}
}
