/*
 * Turns on or off the pause panel that Build hands it.
 */
using UnityEngine;

public class ManageDialog : MonoBehaviour
{
	public GameObject pausePanel;

	public void showPause(bool show)
	{
		pausePanel.SetActive(show);
	}
}
