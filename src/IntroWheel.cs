using UnityEngine;

public class IntroWheel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Wheels spin only while the title camera is active and until the menu is complete.
		if(StaticVariables.titleCam)
		{

			//When the camera is navigated to start Screen then executed this condition
			if(!StaticVariables.menuComplete) 
				gameObject.transform.Rotate(Vector3.right, Time.deltaTime * 1000);

			// Front wheels are additionally eased toward a 45 degree steer angle.
			if(gameObject.tag == "FrontWheel")
				if(!StaticVariables.menuComplete)
				gameObject.transform.localRotation = 
					Quaternion.Slerp(gameObject.transform.localRotation, 
					                 Quaternion.Euler(0, 45, 0), Time.deltaTime);	
			// Rotation for the front wheels until the menu is complete
		}
	}
}
