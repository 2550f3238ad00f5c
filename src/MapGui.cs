using UnityEngine;

public class MapGui : MonoBehaviour
{
	// Where the map shows: the map button's rectangle.
	public Rect mapRect;

	public void StartMe()
	{
		mapRect = GetComponent<GuiButtonRect>().myRect;
	}
}
