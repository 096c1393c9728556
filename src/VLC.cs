using UnityEngine;

public class VLC : MonoBehaviour {

	void OnCollisionEnter (Collision hit)
	{
		// The player's car hitting this obstacle plays the hit sound
		if (hit.gameObject.tag == "Player")
			AudioSource.PlayClipAtPoint(GameManager.gameManager.vlcSound, transform.position);
	}
}
