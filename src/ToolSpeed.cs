/*
 * Draws the car's speed, to one decimal place and with no unit, as a label centered at the bottom
 * of the screen, using a font size scaled by Config.WidthRatio. It reads ManageGUI.padY_8 after
 * ManageGUI's Awake has set it.
 */
using UnityEngine;

public class ToolSpeed : MonoBehaviour 
{
	private ManageGUI myGui;
	
	private CarPhysics myCar;
	private bool initFont;
	private Rect rectLabel;
	private int tailleTexte;
	
	void Awake()
	{
		myCar = (CarPhysics) GameObject.Find ("Player").GetComponent (typeof(CarPhysics));
		myGui = (ManageGUI) GameObject.Find ("GuiControl").GetComponent (typeof(ManageGUI));
		initFont=false;
	}
	
	void Start () 
	{
		tailleTexte = Mathf.RoundToInt(20.0F*Config.WidthRatio);
		
		// The label is ten font-sizes wide, centered horizontally, and sits padY_8 above the
		// bottom edge.
		float sizeLabelX = tailleTexte*10;

		rectLabel = new Rect(Screen.width/2.0F-sizeLabelX/2,Screen.height-tailleTexte-myGui.padY_8, sizeLabelX, tailleTexte);
	}
	
	void OnGUI () 
	{
		// GUI
		GUI.skin = Config.guiskin;
		if(!initFont)
		{
			initFont = true;
			// This sets the same GameLabelSpeed style that ToolBoard sizes differently, so the
			// last writer wins.
			GUI.skin.GetStyle("GameLabelSpeed").fontSize = tailleTexte;
		}

		GUI.Label(rectLabel,(myCar.Speed*Config.SpeedAdjust).ToString("F1"),"GameLabelSpeed");
	}
}
