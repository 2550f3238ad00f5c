using UnityEngine;

public class CarPhysics : MonoBehaviour
{
	// In km/h, set by the car's physics.
	public float Speed;
}
