using UnityEngine;

/// <summary>
/// Tracks whether the car's trigger touches anything; any collider counts as ground.
/// </summary>
public class GroundedCar : MonoBehaviour {
	public Vector3 OffsetPosition;
	public static GroundedCar GroundedVehicle;

	public bool isGrounded;

	void Start()
	{
		GroundedVehicle = this;
	}
	
		void Update()
		{
		}

	void OnTriggerEnter(Collider TrigGrounded)
	{
		isGrounded = true;
	}

	void OnTriggerStay(Collider TrigGrounded)
	{
		isGrounded = true;
	}

	void OnTriggerExit(Collider TrigAir)
	{
		// Leaving any single collider clears the flag, even if another is still overlapping.
		isGrounded = false;
	}
}
