using UnityEngine;

public class LoadingGame : MonoBehaviour {

	public static string levelNameLoad;		// Scene the loading screen opens

	// Use this for initialization
	void Start () {
		Application.LoadLevel(levelNameLoad);
	}
}
