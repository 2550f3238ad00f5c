using UnityEngine;

public class GuiButtonRect : MonoBehaviour
{
	// Set by ManageGUI, top-left origin.
	public Rect myRect;
	public Rect zone;

	public void StartMe()
	{
		zone = myRect;
	}
}
