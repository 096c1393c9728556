/*
 * Tracks whether the car's trigger is touching anything and stores the inverse in
 * StaticVariables._toppled, which GameManager.Crash reads.
 */
using UnityEngine;

public class GroundedCar : MonoBehaviour {
	public Vector3 OffsetPosition;
	public static GroundedCar GroundedVehicle;

	public bool isGrounded;

	void Start()
	{
		GroundedVehicle = this;
		StaticVariables._toppled = false;
	}
	
		void Update()
		{
		}

	void OnTriggerEnter(Collider TrigGrounded)
	{
		isGrounded = true;
		StaticVariables._toppled = !isGrounded;
	}

	void OnTriggerStay(Collider TrigGrounded)
	{
		// Sets grounded again on every physics step while the overlap lasts.
		isGrounded = true;
		StaticVariables._toppled = !isGrounded;
	}

	void OnTriggerExit(Collider TrigAir)
	{
		isGrounded = false;
		StaticVariables._toppled = !isGrounded;
	}
}
