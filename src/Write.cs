/*
 * Draws a centred "Pause" label in each OnGUI while ecrirePause's flag is set.
 */
using UnityEngine;

public class Write : MonoBehaviour
{
	private bool pause;

	public void ecrirePause()
	{
		pause = true;
	}

	public void clearPause()
	{
		pause = false;
	}

	void OnGUI()
	{
		if(pause)
		{
			GUI.skin = Config.guiskin;
			// At 1280x720 this is (540, 335, 200, 50).
			GUI.Label(new Rect(Screen.width/2.0F-100.0F, Screen.height/2.0F-25.0F, 200.0F, 50.0F), "Pause", "PauseLabel");
		}
	}
}
