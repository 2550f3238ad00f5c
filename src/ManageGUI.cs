/*
 * Lays out the on-screen driving controls once at startup and draws the top row of buttons every
 * frame. Awake scales every size and margin from Config.WidthRatio and Config.HeightRatio,
 * optionally caps them for tablet profiles, and then finds each control's GameObject by name. It
 * sets the control's pixel inset, mirrored when Config.leftHand is set, and calls StartMe on its
 * script. OnGUI, gated on Config.Step, draws the pause button, the car purchase buttons and a
 * camera button that cycles angleCam and passes it to CameraMove. PauseGui, ToolBoard and
 * ToolSpeed read the public textures, rects and margins, so they depend on Awake having run first.
 */
using UnityEngine;
public class ManageGUI : MonoBehaviour 
{
	public GUITexture guiSteerPad;
	public GuiSteerWheel padSteerPad;
	
	public GUITexture guiLeftPad;
	public GuiPadVertical padLeftPad;

	public GUITexture guiRightPad;
	public GuiPadHorizontale padRightPad;

	public GUITexture guiCenterPad;
	public GuiPad padCenterPad;

	public Rect rectPause;
	public Rect rectCam;
	public Rect rectcar1, rectcar2, rectcar3, rectcar4, rectcar5, rectcar6, rectcar7, rectcar8, rectcar9;

	public GuiButton buttonBreak;
	public GUITexture guiBreak;

	public GuiButtonRect buttonMap;
	public MapGui myMap;
	
	public Iap myIap;

	private Texture2D Break0;
	private Texture2D Break1;

	private Texture2D Cam3;
	private Texture2D Cam1;
	private Texture2D Cam2;
	
	// Tools
	public float size_Pad=208.0F;
	public float size_OneBTX=80.0F;
	public float size_CameraX=48.0F;
	public float size_FireX=150.0F;
	public float size_FireY=70.0F;

	public float posXTool;
	public float posYTool;
	public float size_ToolX;
	public float size_GearY;

	public float pad_8 = 8.0F;
	public float padY_8 = 8.0F;
	public float pad_16=16.0F;
	public float pad_20=20.0F;
	public float pad_32=32.0F;
	public float pad_40=40.0F;


	private PauseGui pauseMenu;
	private PlayerMove myMove;
	/// <summary>
	/// Camera view index, cycled 0 → 1 → 2 → 0 by the camera button; it starts at 0 to match the
	/// Cam1 icon set on the first OnGUI.
	/// </summary>
	private int angleCam;

	private AudioSource audioClic;

	private CameraMove myCam;
	/// <summary>
	/// Makes the first OnGUI call set the CamBT style to Cam1 once, so later calls keep whatever
	/// icon the camera button has chosen since.
	/// </summary>
	private bool initGui=false;
	
	void Awake() 
	{
		audioClic = GameObject.Find ("ClicButton").audio;

		PlayerPrefs.SetInt("ingame",1);


		Break0 = Resources.Load("img/break1") as Texture2D;
		Break1 = Resources.Load("img/break0") as Texture2D;
		
		Cam1 = Resources.Load("img/cam1") as Texture2D;
		Cam2 = Resources.Load("img/cam2") as Texture2D;
		Cam3 = Resources.Load("img/cam3") as Texture2D;
		
		// tools size
		float pX = Config.WidthRatio;
		float pY = Config.HeightRatio;
		
		// Base sizes scale with the screen ratios; most follow the width ratio, while size_FireY,
		// padY_8, pad_16 and pad_20 follow the height ratio. For example, a WidthRatio of 1.5
		// gives size_Pad 297.
		size_Pad = 198.0F * pX;
		size_OneBTX = 80.0F * pX;
		size_CameraX = 60.0F*pX;
		size_FireX = 150.0F * pX;
		size_FireY = 70.0F * pY;
		
		pad_8 = 8.0F * pX;
		padY_8 = 8.0F * pY;
		pad_16= 16.0F * pY;
		pad_20= 20.0F * pY;
		pad_32= 32.0F * pX;
		pad_40= 40.0F * pX;
		
		// Tablet profiles rescale from screen DPI and keep whichever size is smaller. For example,
		// screenDPI 328 gives pX 3.2, so size_Pad is capped at 480.
		if(Config.Tablette)
		{
			pX = 1.6F * Config.screenDPI / 164.0F;
			pY = 1.6F * Config.screenDPI / 164.0F;
			
			size_Pad = Mathf.Min (size_Pad, 150.0F * pX);
			size_OneBTX = Mathf.Min (size_OneBTX, 71.0F * pX);
			size_CameraX = Mathf.Min (size_CameraX, 50.0F*pX);
			size_FireX = Mathf.Min (size_FireX, 130.0F * pX);
			size_FireY = Mathf.Min (size_FireY, 61.0F * pY);
			
			pad_8 = Mathf.Min (pad_8, 8.0F * pX);
			pad_16= Mathf.Min (pad_16, 16.0F * pY);
			pad_20= Mathf.Min (pad_20, 20.0F * pY);
			pad_32= Mathf.Min (pad_32, 32.0F * pX);
			pad_40= Mathf.Min (pad_40, 40.0F * pX);
		}
		
		// If both tablet flags are set, both caps apply and the lower one wins, and pX and pY keep
		// the values from this second branch.
		if(Config.MiniTablette)
		{
			pX = 1.6F * Config.screenDPI / 306.0F;
			pY = 1.6F * Config.screenDPI / 306.0F;
			
			size_Pad = Mathf.Min (size_Pad, 192.0F * pX);
			size_OneBTX = Mathf.Min (size_OneBTX, 80.0F * pX);
			size_CameraX = Mathf.Min (size_CameraX, 60.0F*pX);
			size_FireX = Mathf.Min (size_FireX, 150.0F * pX);
			size_FireY = Mathf.Min (size_FireY, 70.0F * pY);
			
			pad_8 = Mathf.Min (pad_8, 8.0F * pX);
			padY_8 = Mathf.Min (padY_8, 8.0F * pY);
			pad_16= Mathf.Min (pad_16, 16.0F * pY);
			pad_20= Mathf.Min (pad_20, 20.0F * pY);
			pad_32= Mathf.Min (pad_32, 32.0F *pX);
			pad_40= Mathf.Min (pad_40, 40.0F * pX);
		}
		
		// Mini overrides the sizes outright instead of clamping, with pX and pY as the tablet
		// branches or the ratios left them.
		if(Config.Mini)
		{
			size_Pad = 204.0F * pX;
			size_OneBTX = 80.0F * pX;
			size_CameraX = 60.0F*pX;
			size_FireX = 165.0F * pX;
			size_FireY = 77.0F * pY;
			pad_8 = 8.0F * pX;
			pad_16= 15.0F * pY;
			pad_20= 18.0F * pY;
			pad_32= 20.0F * pX;
			pad_40= 38.0F*pX;
		}

		// left right pad
		float padLength =size_Pad * 1.4F;
		float padThickness = padLength/3;

		guiLeftPad = (GUITexture)GameObject.Find("LeftPad").GetComponent(typeof(GUITexture));
		padLeftPad = (GuiPadVertical)GameObject.Find("LeftPad").GetComponent(typeof(GuiPadVertical));
		float pos = pad_32+pad_8;
		
		if(Config.leftHand)
		{
			// Left-handed mode mirrors the left pad to the same margin from the right edge.
			pos = Screen.width - padThickness - (pad_32+pad_8);
		}
		
		guiLeftPad.pixelInset = new Rect(pos, pad_32, padThickness, size_Pad*1.28F);
		padLeftPad.StartMe();
		
		guiRightPad = (GUITexture)GameObject.Find("RightPad").GetComponent(typeof(GUITexture));
		padRightPad = (GuiPadHorizontale)GameObject.Find("RightPad").GetComponent(typeof(GuiPadHorizontale));
		pos = Screen.width - padLength - pad_32;
		if(Config.leftHand)
		{
			pos = pad_32;
		}

		guiRightPad.pixelInset = new Rect(pos, pad_32+pad_8, padLength, padThickness);
		padRightPad.StartMe();
		
		// steering
		guiSteerPad = (GUITexture)GameObject.Find("SteerPad").GetComponent(typeof(GUITexture));
		padSteerPad = (GuiSteerWheel)GameObject.Find("SteerPad").GetComponent(typeof(GuiSteerWheel));
		pos = Screen.width - size_Pad*1.1F - pad_32;
		if(Config.leftHand)
		{
			pos = pad_32;
		}
		
		guiSteerPad.pixelInset = new Rect(pos, pad_32, size_Pad*1.1F, size_Pad*1.1F);
		padSteerPad.StartMe();
		
		// Button Break
		guiBreak = (GUITexture)GameObject.Find("BreakButton").GetComponent(typeof(GUITexture));
		buttonBreak = (GuiButton)GameObject.Find("BreakButton").GetComponent(typeof(GuiButton));
		// The brake button sits one pad_32 gap to the right of the left pad. The mirrored position
		// also subtracts its own width, size_OneBTX*1.2.
		pos = pad_32+ pad_8 + padThickness+pad_32;
		if(Config.leftHand)
		{
			pos = Screen.width - padThickness - (pad_32+pad_8) -pad_32-size_OneBTX*1.2F;
		}
		guiBreak.pixelInset = new Rect(pos, pad_32, size_OneBTX*1.2F, size_OneBTX*1.2F);
		buttonBreak.StartMe();

		// Button Map
		float newSz = size_Pad*0.7F;

		buttonMap = (GuiButtonRect)GameObject.Find("MapButton").GetComponent(typeof(GuiButtonRect));
		myMap = (MapGui)GameObject.Find("MapButton").GetComponent(typeof(MapGui));
		// The map button is a square 0.7 × size_Pad on a side, placed so its far edges meet
		// Screen.width and Screen.height.
		buttonMap.myRect = new Rect (Screen.width-(newSz), Screen.height-(newSz), newSz, newSz);
		
		buttonMap.StartMe();
		myMap.StartMe();
		
		// center pad
		guiCenterPad = (GUITexture)GameObject.Find("CenterPad").GetComponent(typeof(GUITexture));
		padCenterPad = (GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad));
		// The center pad keeps equal margins of size_Pad*1.1 + pad_32*1.5 on both sides. For
		// example, on a 1280-wide screen with size_Pad 198 and pad_32 32, x is 265.8 and the width
		// is 748.4. It starts at 35% of the screen height and is half the screen tall.
		guiCenterPad.pixelInset = new Rect(size_Pad*1.1F+pad_32*1.5F, Screen.height*0.35F, (Screen.width-((size_Pad*1.1F)+pad_32*1.5F)*2), Screen.height/2.0F);
		padCenterPad.StartMe();
		
		
		// Button Manager
		pauseMenu= (PauseGui) GameObject.Find("PauseBox").GetComponent(typeof(PauseGui));

		rectPause = new Rect(0,0, size_CameraX, size_CameraX);
		// The camera button is the same square as the pause button, offset by 1.2 of its width.
		rectCam = new Rect(size_CameraX*1.2F,0,size_CameraX, size_CameraX);
		// Car rects keep a fixed, unscaled 120 × 80 size, and only their x offset follows
		// size_CameraX. For example, with size_CameraX 60, rectcar4 starts at 150 and rectcar5 at
		// 258.
		rectcar4 = new Rect(size_CameraX*2.5F,0,120F,80F);
		rectcar5 = new Rect(size_CameraX*4.3F,0,120F,80F);
		rectcar6 = new Rect(size_CameraX*6F,0,120F,80F);
		rectcar7 = new Rect(size_CameraX*7.8F,0,120F,80F);
		rectcar8 = new Rect(size_CameraX*9.6F,0,120F,80F);
		rectcar9 = new Rect(size_CameraX*11.4F,0,120F,80F);
		
		
		myCam = (CameraMove) GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
		
		// The left, right, steering and brake controls get a mid-grey tint at 100/255 alpha. The
		// center pad is not tinted.
		Color alpha = new Color(0.5f,0.5f,0.5f,100f / 255f);
		guiLeftPad.color = alpha;
		guiRightPad.color = alpha;
		guiSteerPad.color = alpha;
		guiBreak.color = alpha;
		
		posXTool = 0.0F;
		size_ToolX = size_OneBTX;
		
		// posYTool uses Config.HeightRatio directly, not the tablet-adjusted pY.
		posYTool = 5.0F * Config.HeightRatio;
	}
	
	
	void Start ()
	{
		RefreshBreakTexture(false);
	}
	

	/// <summary>
	/// true shows Break0, which is loaded from img/break1, and false shows Break1, which is loaded
	/// from img/break0. Start calls this with false.
	/// </summary>
	public void RefreshBreakTexture(bool onoff)
	{
		if(onoff == true)
		{
			guiBreak.texture=Break0;
		}
		else
		{
			guiBreak.texture=Break1;
		}
	}
	
	void OnGUI ()
	{
		GUI.skin = Config.guiskin;
		
		if(!initGui)
		{
			initGui = true;
			GUI.skin.GetStyle("CamBT").normal.background= Cam1;
			GUI.skin.GetStyle("CamBT").active.background= Cam1;
		}
		
		// The buttons appear only in steps 0, 1, 3 and 5. Step 3 is the paused state set by
		// PauseGui.askForPause, so a pressed pause button there resumes the game.
		if(Config.Step == 1 || Config.Step == 5 || Config.Step == 0 ||Config.Step == 3)
		{
			if (GUI.Button(rectPause,"", "PauseBT" ) )
			{
				pauseMenu.askForPause();
			}
				
			if (GUI.Button(rectcar4,"", "CarIAP4" ) )
			{
				myIap.Launch("car4");
			}

			if (GUI.Button(rectcar5,"", "CarIAP5" ) )
			{
				myIap.Launch("car5");
			}

			if (GUI.Button(rectcar6,"", "CarIAP6" ) )
			{
				myIap.Launch("car6");
			}

			if (GUI.Button(rectcar7,"", "CarIAP7" ) )
			{
				myIap.Launch("car7");
			}

			if (GUI.Button(rectcar8,"", "CarIAP8" ) )
			{
				myIap.Launch("car8");
			}

			if (GUI.Button(rectcar9,"", "CarIAP9" ) )
			{
				myIap.Launch("car9");
			}

			

			// While paused, the pause and car buttons stay available, but the early return hides
			// the camera button.
			if(Config.Step == 3)
			{
				return;
			}
			
			if (GUI.Button(rectCam,"", "CamBT" ) )
			{
				audioClic.Play();		

				// Each press advances the icon and angleCam together, so the icon always shows the
				// angle just chosen. From 2 it wraps back to 0 and Cam1.
				if(angleCam == 0)
				{
					GUI.skin.GetStyle("CamBT").normal.background= Cam2;
					GUI.skin.GetStyle("CamBT").active.background= Cam2;
					angleCam=1;
				}
				else if(angleCam == 1)
				{
					GUI.skin.GetStyle("CamBT").normal.background= Cam3;
					GUI.skin.GetStyle("CamBT").active.background= Cam3;
					angleCam=2;
				}
				else
				{
					GUI.skin.GetStyle("CamBT").normal.background= Cam1;
					GUI.skin.GetStyle("CamBT").active.background= Cam1;
					angleCam=0;
				}

				myCam.ChangeAngleCam(angleCam);
			}
		}
	}
}
