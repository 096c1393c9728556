using UnityEngine;

public class LabelMotion : MonoBehaviour {
	Vector3 topPosi;
	Vector2 initialPosi; 
	public float pingPongY;

	// Use this for initialization
	void Start () {
		initialPosi =(Vector2) gameObject.transform.position;
		topPosi = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		// Mathf.PingPong takes the time as its first argument, so with 2 and Time.time the result
		// is 2 while Time.time is at least 2, and 2 wrapped back and forth between 0 and Time.time
		// before that.
		pingPongY = Mathf.PingPong(2, Time.time);
		Debug.Log(pingPongY);
		// The y eases toward pingPongY each frame; topPosi and initialPosi are never read.
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, Mathf.Lerp(gameObject.transform.position.y, pingPongY, Time.deltaTime), gameObject.transform.position.z);
	}
}
