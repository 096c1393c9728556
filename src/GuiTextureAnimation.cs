/*
 * Cycles the sprites' textures onto the target's GUITexture, one every delay seconds, and starts
 * again from the first frame after the last one, for as long as the object stays active.
 */
using UnityEngine;
using System.Collections;

public class GuiTextureAnimation : MonoBehaviour {

	public GameObject _target;						// Lod.gui (Background Image)
	public Sprite[] _loading;						// Loding Image "Loading_xxx"
	public float delay = 0.1f;						// Transition interval
	public bool calledCT;

	void OnEnable() {
		StartCoroutine("ChangeTexture");				// Start coroutine 
	}
	
	IEnumerator ChangeTexture() {
		int i = 0;
		while(i < _loading.Length) {
			_target.guiTexture.texture = _loading[i].texture;
			yield return new WaitForSeconds(delay);
			i++;
		}
		StartCoroutine("ChangeTexture");
	}
}
