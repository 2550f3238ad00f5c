/*
 * Draws the speed, fuel gauge and distance readouts stacked just below ManageGUI's pause button.
 * During free driving (Step 1 with no mission), each frame adds distance and burns fuel in
 * proportion to the car's absolute speed. Fuel runs from 0 to 1 and is loaded from PlayerPrefs.
 * When it reaches zero it resets to full and ManageMission.LoadingRefuel is called. Start relies
 * on ManageGUI.rectPause having been set in ManageGUI's Awake.
 */
using UnityEngine;

public class ToolBoard : MonoBehaviour {
	
	private ManageGUI myGui;
	
	private Rect rectLabelSpeed;
	private Rect rectImgSpeed;
	
	private CarPhysics myCar;
	private bool initFont;
	private int tailleTexte;
	
	// Water
	public Texture2D JaugeWater;
	public Texture2D JaugeFill;
	public Texture2D SpeedTxt; 
	public Texture2D DistTxt; 
	
	
	
	private Rect rectTexture;
	private Rect rectTextureFill;

	private Rect rectLabelKm;

	private Rect rectImgDist;
	
	private float fillFuelMax;
	private float fillFuelMin;
	
	public float FillFuelCL;
	
	private ManageMission manageMission;
	
		
	void Awake()
	{
		manageMission  = GameObject.Find("Missions").GetComponent<ManageMission>();
		initFont=false;
		myGui = (ManageGUI) GameObject.Find ("GuiControl").GetComponent (typeof(ManageGUI));
		myCar = (CarPhysics) GameObject.Find ("Player").GetComponent (typeof(CarPhysics));
		
		
		FillFuelCL  = PlayerPrefs.GetFloat("fuel",1.0F);
		
		// A stored fuel value of zero or less starts the run with a full tank.
		if(FillFuelCL <= 0)	
		{
			FillFuelCL = 1.0F;
			PlayerPrefs.SetFloat("fuel",1.0F);
		}
		
		Config.DistanceKM = PlayerPrefs.GetFloat("distancekm",0.0F);
		Config.MaxSpeed = PlayerPrefs.GetFloat("maxspeed",0.0F);
	}
	
	void Start () 
	{
		float posY = (myGui.rectPause.y + myGui.rectPause.height) - 2.0F*Config.WidthRatio;
		
		float sizeImgX = 256.0F * Config.WidthRatio * 0.45F;
		float sizeImgY = 50.0F * Config.WidthRatio * 0.45F;
		
		// Label and gauge offsets are fixed fractions of sizeImgX, so they scale with it. For
		// example, at WidthRatio 1, sizeImgX is 115.2, decDistX 34.2, fillFuelMin 26.1 and
		// fillFuelMax 110.25.
		float decDistX =  sizeImgX*0.296875F;
		
		rectImgSpeed = new Rect(0,posY,sizeImgX,sizeImgY);
		
		tailleTexte =  Mathf.RoundToInt(16.0F*Config.WidthRatio);
		float sizeLabelX = tailleTexte*6;
		rectLabelSpeed = new Rect(decDistX,rectImgSpeed.y, sizeLabelX,sizeImgY);
		
		fillFuelMax = sizeImgX*0.95703125F;
		fillFuelMin = sizeImgX*0.2265625F;
		
		rectTexture = new Rect(0,rectImgSpeed.y+rectImgSpeed.height+4.0F*Config.WidthRatio,sizeImgX,sizeImgY);
		rectTextureFill = new Rect(rectTexture.x+fillFuelMin,rectTexture.y,0,sizeImgY);
		
		rectImgDist = new Rect(0,rectTexture.y+rectTexture.height+4.0F*Config.WidthRatio,sizeImgX,sizeImgY);
		rectLabelKm = new Rect(decDistX,rectImgDist.y,sizeLabelX,sizeImgY);
	}
	
	void Update () 
	{
		if(Config.Step != 1 || Config.MissionStep != 0) return;
		
		// For example, a speed of 100 held for one second adds 0.3 km and burns 0.025 fuel, so a
		// full tank lasts 40 seconds at that speed.
		Config.DistanceKM+= Mathf.Abs(myCar.Speed) * Time.deltaTime * 0.003F;
		
		FillFuelCL -= Mathf.Abs(myCar.Speed) * Time.deltaTime * 0.00025F;
		if(FillFuelCL <= 0)
		{
			// Fuel is written to PlayerPrefs only on this reset within this class.
			FillFuelCL = 1.0F;
			PlayerPrefs.SetFloat("fuel",1.0F);
			manageMission.LoadingRefuel();
		}
	}
	
	void OnGUI () 
	{
		GUI.depth = 2;
		GUI.skin = Config.guiskin;
		
		if(!initFont)
		{
			initFont = true;
			GUI.skin.GetStyle("GameLabelSpeed").fontSize = tailleTexte;
			GUI.skin.GetStyle("GameLabelDist").fontSize = Mathf.RoundToInt(tailleTexte*0.8F);
		}
		
		
		GUI.DrawTexture(rectImgSpeed, SpeedTxt);
		// The speed readout shows in every step, but the fuel gauge and distance are hidden while
		// a mission is running.
		GUI.Label(rectLabelSpeed,(myCar.Speed*Config.SpeedAdjust).ToString("F0")+" km/h","GameLabelSpeed");
		
		if(Config.MissionStep != 0)return;
		
		// The bar width scales from 0 at empty to the full inner width (fillFuelMax -
		// fillFuelMin) at 1.0. The fill is drawn first so the gauge frame overlays it.
		rectTextureFill.width = (fillFuelMax-fillFuelMin)*FillFuelCL;
		GUI.DrawTexture(rectTextureFill, JaugeFill);
		GUI.DrawTexture(rectTexture, JaugeWater);
		
		
		GUI.DrawTexture(rectImgDist,DistTxt);
		GUI.Label(rectLabelKm,Config.DistanceKM.ToString("F1")+" km","GameLabelDist");
	}
}
