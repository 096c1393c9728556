using UnityEngine;

public class FullScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Sized once at start to the screen in pixels. Zeroing the local x and y anchors the inset
		// at the bottom-left corner.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
