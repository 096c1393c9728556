using UnityEngine;

public class TimerControl : MonoBehaviour {

	public static float missionTimer;		// Seconds the level has run plus the penalty seconds
	float runTime;

	// Use this for initialization
	void Start () {
		runTime = 0;
		missionTimer = 0;
		StaticVariables._penaltyTime = 0;
	}

	// Update is called once per frame
	void Update () {
		runTime += Time.deltaTime;
		missionTimer = runTime + StaticVariables._penaltyTime;
	}
}
