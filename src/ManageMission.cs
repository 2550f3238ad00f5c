using UnityEngine;

public class ManageMission : MonoBehaviour
{
	private CarPhysics player;
	private Vector3 startPosition;

	void Awake()
	{
		player = GameObject.Find("Player").GetComponent<CarPhysics>();
		startPosition = player.transform.position;
	}

	// Ends the running mission, or respawns the player when none runs.
	public void onClickAbortMission()
	{
		if(Config.MissionStep != 0)
		{
			Config.MissionStep = 0;
		}
		else
		{
			Respawn();
		}
	}

	// Called once the empty tank has been refilled.
	public void LoadingRefuel()
	{
		Respawn();
	}

	void Respawn()
	{
		player.transform.position = startPosition;
		player.Speed = 0.0F;
	}
}
