using UnityEngine;

public class CameraMove : MonoBehaviour
{
	// The camera's offset from the player in each view: behind, high behind, and at the driver's seat.
	public Vector3[] views = { new Vector3(0.0F, 3.0F, -6.0F), new Vector3(0.0F, 8.0F, -12.0F), new Vector3(0.0F, 1.2F, 0.3F) };
	public int angleCam;

	private Transform player;

	void Awake()
	{
		player = GameObject.Find("Player").transform;
	}

	public void ChangeAngleCam(int angle)
	{
		angleCam = angle;
	}

	void LateUpdate()
	{
		transform.position = player.position + views[angleCam];
	}
}
