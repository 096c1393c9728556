using UnityEngine;

public class Crash : MonoBehaviour {
	
	bool explosionDamage;
	bool parked;
	void Awake (){
		explosionDamage=false;
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.relativeVelocity.magnitude >15){
		}
		if (collision.gameObject.tag == "obstacle") 
		{
			print("Smoke");
			// explosionDamage is never reset, so obstacle hits after an explosion also report
			// explosive damage.
			GameManager.gameManager.Crash(explosionDamage);
		}
		
		if (collision.gameObject.tag == "ExplosionArea") 
		{
			print("Explosion");
			explosionDamage=true;
			GameManager.gameManager.Crash(explosionDamage);
		}


	}

	// Entering the parking spot wins the level once, unless the car has crashed
	void OnTriggerEnter(Collider spot)
	{
		// parked blocks repeat wins if the trigger is entered again.
		if (spot.gameObject.tag == "Finish" && !parked && !GameManager.gameManager.crashedCar)
		{
			parked = true;
			GameManager.gameManager.LevelWin();
		}
	}
}
