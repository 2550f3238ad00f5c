using UnityEngine;

public class GuiPad : MonoBehaviour
{
	// The control's touch zone, in pixels from the screen's bottom-left corner.
	public Rect zone;

	public void StartMe()
	{
		zone = GetComponent<GUITexture>().pixelInset;
	}
}
