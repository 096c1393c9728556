using UnityEngine;

public class DropEffect : MonoBehaviour {
	
	public GameObject[] conePush;
	public GameObject shadow;
	public float delay;
	public GameObject DustEffect;
	// Use this for initialization
	void Awake () {
		// Dust starts hidden until something else activates it.
		DustEffect.SetActive(false);
	}
	
	// Update starts the shadow's fade once, then turns itself off
	void Update () {
		// The shadow fades in to full alpha over 2 seconds after the set delay.
		iTween.FadeTo(shadow.gameObject, iTween.Hash("alpha",1,"delay",delay,"time",2));
		enabled = false;
	}
}
