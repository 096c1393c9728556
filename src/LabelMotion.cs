using UnityEngine;

public class LabelMotion : MonoBehaviour {
	Vector3 topPosi;
	Vector2 initialPosi; 
	public float pingPongY;

	// Use this for initialization
	void Start () {
		initialPosi = gameObject.transform.position;
		topPosi = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		// The target height moves back and forth between 0 and 2 as time passes.
		pingPongY = Mathf.PingPong(Time.time, 2);
		Debug.Log(pingPongY);
		// The y eases toward pingPongY each frame; topPosi and initialPosi are never read.
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, Mathf.Lerp(gameObject.transform.position.y, pingPongY, Time.deltaTime), gameObject.transform.position.z);
	}
}
